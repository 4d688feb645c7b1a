/*
 * Sizes a square circle area on the left of the screen in GUI coordinates and keeps its center in
 * screen coordinates.
 */
using UnityEngine;

public class bjoystick : MonoBehaviour {
	public Texture2D circle;
	Vector2 center;
	Rect circleposition;
	// Use this for initialization
	void Start () {
		circleposition = new Rect (Screen.width/16,Screen.height/2,Screen.width/4.5f,Screen.width/4.5f);
		// Subtracting from Screen.height flips the top-left GUI origin to the bottom-left origin
		// used by screen and touch positions.
		center = new Vector2(circleposition.x + circleposition.width * 0.5f, Screen.height - circleposition.y -  circleposition.height * 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase==TouchPhase.Began)
			{

			}
		}

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit,100.0f))
		{


		}
	}
}
