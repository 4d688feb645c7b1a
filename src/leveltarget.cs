using UnityEngine;

/// <summary>
/// Watches the stop the car is held at: once no live zombie is left the target is achieved and the
/// car drives on.
/// </summary>
public class leveltarget : MonoBehaviour {
	public static bool targetachieved;

	void Start () {
		targetachieved=false;
	}

	void Update () {
		if(!JControlledCar.stopvehicle)
			return;
		// A zombie's CharacterController is switched off as it dies.
		foreach(zombiehit zombie in FindObjectsOfType(typeof(zombiehit))){
			if(zombie.GetComponent<CharacterController>().enabled)
				return;
		}
		targetachieved=true;
		JControlledCar.stopvehicle=false;
		if(JControlledCar.currentlevel==1){
			JControlledCar.welldone.gameObject.SetActive(true);
		}
	}
}
