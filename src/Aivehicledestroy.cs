/*
 * Breaks a vehicle apart on trigger hits: the thirtieth hit from "Sphere(Clone)" or any hit from
 * "missile(Clone)" gives each child a Rigidbody and an explosion push, disables this script and
 * destroys the "point" child after one second. Start hides "point", and Update shows it while the
 * rigidbody is kinematic.
 */
using UnityEngine;

public class Aivehicledestroy : MonoBehaviour {
	
	public GameObject point;
	int i;
	bool isexist;
	
	// Use this for initialization
	void Start() 
	{
		i=0;
		
		point.gameObject.SetActive(false);
	
		isexist=false;
	}
	
	
	void Update()
	{
		if(rigidbody.isKinematic==true)
		{
			
			point.gameObject.SetActive(true);
			
		}
	}	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="Sphere(Clone)")
		{
						print("hitting");
			i=i+1;

			// Exact equality runs the break-up on the thirtieth hit only.
			if(i==30)
			{
				foreach(Transform child in transform)
				{
					child.gameObject.AddComponent<Rigidbody>();
		
					child.rigidbody.AddExplosionForce(500,transform.position,10);				
					
					if(child.transform.name=="point")
					{	
					
						GetComponent<Aivehicledestroy>().enabled=false;
					
						Destroy(child.gameObject,1);
					
					}
				}
			
			}
		}
		
		
		if(col.gameObject.name=="missile(Clone)")
		{
			
			Destroy(shoot.missileshot);
			
			foreach(Transform child in transform)
			{
					child.gameObject.AddComponent<Rigidbody>();
					
					child.rigidbody.AddExplosionForce(500,transform.position,10);
			
				
				
				if(child.transform.name=="point")
				{	
					
					GetComponent<Aivehicledestroy>().enabled=false;
					
					
					
					
					Destroy(child.gameObject,1);
					
				}
			}
		}
	}
}
