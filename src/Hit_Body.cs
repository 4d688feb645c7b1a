using UnityEngine;

public class Hit_Body : AS_BulletHiter {

	public override void OnHit(RaycastHit hit,AS_Bullet bullet){
		if(RootObject.GetComponent<Status>()){
			RootObject.GetComponent<Status>().ApplyDamage(100,
				//Hits a direction.
				bullet.transform.forward*Random.Range(50,150),Random.Range(0,2));
		}
		AddAudio(hit.point);
		//Calls the bullethit's OnHit event method.
		base.OnHit(hit,bullet);
	}
}
