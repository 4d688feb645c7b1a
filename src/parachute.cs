/*
 * On contact with an object named FLOOR or mountains, it disables itself, destroys the named rider
 * and canopy children at once and destroys the whole object five seconds later.
 */
using UnityEngine;

public class parachute : MonoBehaviour
{

	bool disable;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnCollisionEnter (Collision col)
	{	
		if (col.gameObject.name == "FLOOR" || col.gameObject.name == "mountains") {
			disable = true;
			print ("hit");
			transform.GetComponent<parachute> ().enabled = false;
			
			Destroy (gameObject, 5f);
			foreach (Transform child in transform) {
				if (child.transform.name == "female" || child.transform.name == "Parachute" || child.transform.name == "male_zomb_v1_Mecanim") {
					Destroy (child.gameObject);	
				}
			}
		}
	}
}
