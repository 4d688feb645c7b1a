using UnityEngine;

/// <summary>
/// The gun. While enabled (only while the car is stopped) its buttons under Hidecontrols fire the
/// vehicle's bullet, fire a missile while any are left, and toggle the zoom.
/// </summary>
public class shoot : MonoBehaviour {
	public static GameObject bulletshot;
	public static GameObject missileshot;
	public static bool iszoom;
	public GameObject bullet;
	public GameObject missile;
	public float speed = 80f;
	GUITexture firebtn;
	GUITexture missilebtn;
	GUITexture zoombtn;

	void Start () {
		iszoom=false;
		firebtn=GameObject.Find("fire").guiTexture;
		missilebtn=GameObject.Find("rocket").guiTexture;
		zoombtn=GameObject.Find("zoom").guiTexture;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			if(firebtn.GetScreenRect().Contains(Input.mousePosition)){
				bulletshot=fire(bullet);
			}
			if(missilebtn.GetScreenRect().Contains(Input.mousePosition) && JControlledCar.missiles>0){
				JControlledCar.missiles--;
				missileshot=fire(missile);
			}
			if(zoombtn.GetScreenRect().Contains(Input.mousePosition)){
				iszoom=!iszoom;
			}
		}
	}

	GameObject fire(GameObject prefab){
		GameObject shot=Instantiate(prefab,transform.position+transform.forward,transform.rotation) as GameObject;
		shot.rigidbody.velocity=transform.forward*speed;
		Destroy(shot,3f);
		return shot;
	}
}
