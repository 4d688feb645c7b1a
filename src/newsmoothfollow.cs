/*
 * Drives the level camera and the countdown display. Awake starts the timer, spawns the chosen
 * vehicle prefab at the Playerpos marker and finds the Player transform that every view follows.
 * Update picks one camera mode per frame from camviewvalue, changecamera and
 * JControlledCar.stopvehicle: an offset look-at view, a waypoint fly-through, a view from in
 * front, the damped chase view in Cam, or blending into the vehicle's gun camera. OnGUI turns the
 * static startTime into a minutes:seconds readout.
 */
using UnityEngine;
using System.Collections;
using System;

public class newsmoothfollow : MonoBehaviour
{
		public static int totalLoadCount;
		public static bool showbtns;

		public float waypointRadius = 0.1f;
		public float speed = 2.0f;
		public bool loop = false;

		Vector3 currentHeading;
		Vector3 targetHeading;

		private int targetwaypoint;
		public Transform[] waypoints;
	
		GameObject guncamera;
		Texture2D cambackground;
		private float distance = 5.0f;
		private float height = 1.5f;
		public  float heightDamping = 4.0f;
		public  float rotationDamping = 3.0f;

		public Transform Player1;

		public Vector3 relCameraPos;
		Vector3 camview1;
		Vector3 driverposition;
		Quaternion driverot;

		private	float relCameraPosMag; 
		private Vector3 newPos;

		public float smooth1 = 6.0f;	
		int camviewvalue;
		GUITexture drivertex;
		GameObject truck;
		string selectedtruck;
		GameObject playerpos;

		GUITexture camerapatch;
		bool timerstart;
		bool timerstop;

		bool changecamera;		

		public TextMesh timerset;


		float caltime;

		public string[] loads;
		public static float startTime;
		public static float restSeconds;
		public static int roundedRestSeconds;

		private int displaySeconds, displayMinutes;
		private int countDownSeconds;
		public static bool isnotReset = true;
		/// <summary>
		/// Yaw offset that Cam subtracts from the player's heading; at 0 the camera sits straight
		/// behind.
		/// </summary>
		public static float angle;

		private GUIStyle myStyle = new GUIStyle ();

		string text;

		float waittime;
		Font myFont;
		float width;
		 
		void Awake ()
		{

				cambackground = Resources.Load ("cambackground") as Texture2D;
		  
				guncamera = GameObject.Find ("guncamera");

				targetwaypoint = 0;
				camviewvalue = 0;

				timerstart = true;

				ResetTimer ();


				playerpos = GameObject.Find ("Playerpos");			
				selectedtruck=selectedBikeData.selectedbike;				

				if(selectedtruck==null)
				selectedtruck="vehicle6";

				truck = Instantiate (Resources.Load (selectedtruck)) as GameObject;
				truck.transform.position = playerpos.transform.position;
				truck.transform.rotation = playerpos.transform.rotation;

				// The lookup runs after Instantiate, so it can also match an object created from
				// the spawned prefab.
				Player1 = GameObject.Find ("Player").transform;

				myFont=Resources.Load("CONTB") as Font;
		}
			
		IEnumerator wait (float sec)
		{	
				yield return new WaitForSeconds (sec);

		}
		
		IEnumerator waitToRemoveHelp ()
		{
				yield return new WaitForSeconds (3.0f);
		}

		IEnumerator wait1 (float sec)
		{
				yield return new WaitForSeconds (sec);
				showbtns = true;
		}

		IEnumerator wait1 ()
		{
				yield return new WaitForSeconds (5.0f);
				changecamera = false; 
		}

		void Update ()
		{
 
				if (guncamera != null) {
				}

				caltime = Time.fixedTime;


				if (camviewvalue == 1) {				
						camview1 = new Vector3 (100 * Time.deltaTime, 10, -60);

						relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);	
			
						SmoothLookAt ();
						drivertex.gameObject.SetActive(false);
						camera.fieldOfView = 60;
				} else if (changecamera == true) {

						// The index advances before the move, so waypoints needs at least two
						// entries. Reaching index 1 sets camviewvalue to 3, which falls through to
						// the default chase branch.
						if (Vector3.Distance (transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {
								targetwaypoint++;
						}
						transform.position = Vector3.Slerp (transform.position, waypoints [targetwaypoint].position, Time.deltaTime * smooth1 / 4);
						SmoothLookAt ();
					
						if (targetwaypoint == 1) {
								changecamera = false;
								camviewvalue = 3;
						}
					

				} else if (camviewvalue == 4) {
					
						// angle is reset here before each Cam call, so the yaw stays 176 degrees
						// off the player's heading. That puts the camera about distance units in
						// front of the player, looking back. The increment leaves the static at
						// 177 afterwards.
						angle = 176;
						height = 1.5f;
						Cam ();	
						angle++;
					
				} else {


						if (!JControlledCar.stopvehicle) {
								height = 3f;
								Cam ();
								transform.parent = null;
								camera.fieldOfView = 60;
						}

						if (JControlledCar.stopvehicle) {
								// Each frame closes a deltaTime-scaled share of the gap to the gun
								// camera, and parenting then carries the camera along with it.
								transform.position = Vector3.Lerp (transform.position, JControlledCar.guncamera.transform.position, 1 * Time.deltaTime);
								transform.localRotation = Quaternion.Lerp (transform.localRotation, JControlledCar.guncamera.transform.localRotation, 1 * Time.deltaTime);
								transform.parent = JControlledCar.guncamera.transform;

								if (shoot.iszoom) {
										// The fixed 0.5 factor halves the remaining gap every
										// frame, whatever the frame time; zooming from 60 toward
										// 20 gives 40, 30, 25 and so on.
										gameObject.camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 20f, 0.5f);
								} else {
										gameObject.camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 60f, 0.5f);
									
								}
							
								
						}
				}	
			
				Vector3 startPos = Player1.position + relCameraPos;  
				Vector3 aboveTarget = Player1.position + Vector3.up * relCameraPosMag;  
				// Five points run from the offset position toward the point above the player, at
				// 0, 25, 50, 75 and 100 percent. ViewingPosCheck accepts every point, so the loop
				// stops at checkPts[0].
				Vector3[] checkPts = new Vector3[5];
				checkPts [0] = startPos;  
				checkPts [1] = Vector3.Lerp (startPos, aboveTarget, 0.25f);  
				checkPts [2] = Vector3.Lerp (startPos, aboveTarget, 0.5f);  
				checkPts [3] = Vector3.Lerp (startPos, aboveTarget, 0.75f);  
				checkPts [4] = aboveTarget;  
			
				for (int i = 0; i < checkPts.Length; i++) {  
						if (ViewingPosCheck (checkPts [i])) {
								break;
						}  
				} 
			
		}
		
		bool ViewingPosCheck (Vector3 checkPos)  
		{
				newPos = checkPos;
				return true;

		}

		void SmoothLookAt ()  
		{
				Vector3 relPlayerPos = Player1.position - transform.position;
				Quaternion lookAt = Quaternion.LookRotation (relPlayerPos, Vector3.up);  
				// The fraction smooth1 * deltaTime is 0.1 at 6 and 60 frames per second, so each
				// frame turns the camera that share of the remaining angle.
				transform.rotation = Quaternion.Lerp (transform.rotation, lookAt, smooth1 * Time.deltaTime);  
		}  
 	
		void OnGUI ()
		{

		
	 		// The readout is drawn whenever the gametheme object is inactive in the hierarchy,
	 		// whatever the current level.
	 		if(!JControlledCar.gametheme.gameObject.activeInHierarchy&&JControlledCar.currentlevel==1 ||!JControlledCar.gametheme.gameObject.activeInHierarchy) {
						myStyle.font = myFont;
						myStyle.normal.textColor =Color.yellow;
						myStyle.fontSize = Screen.height / 20;
			
						float t = Time.time - startTime;
						restSeconds = (countDownSeconds) - t;
			
						if (restSeconds == 60) {
								print ("One Minute Left");
						}
						if (restSeconds == 0) {
						}
						// Rounding up keeps a partial second on the display, so 74.2 seconds left
						// shows 01:15. Once time runs out the value goes negative and Math.Abs
						// drops the sign, so -5 shows as 00:05.
						roundedRestSeconds = Mathf.CeilToInt (restSeconds);

						displaySeconds = Math.Abs (roundedRestSeconds % 60);
						displayMinutes = Math.Abs (roundedRestSeconds / 60);
				
						timerset.text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);

			
			
						text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
			
						GUI.Label (new Rect (Screen.width / width, Screen.height / 1, Screen.width / 3, Screen.height / 3), text, myStyle);

						print ("time.........");
			 }
		}

		/// <summary>
		/// Static, so any caller restarts the countdown for every instance; Awake calls it so the
		/// count begins at scene load.
		/// </summary>
		public static void ResetTimer ()
		{
				print ("...");
				startTime = Time.time;
		  
		}
		
		
		void Cam ()
		{
				if (!Player1) {
						return;
				}
		
		
				// Yaw and height each move a deltaTime-scaled share toward their targets;
				// rotationDamping 3 at 0.02 s moves 6 percent of the way. The camera is then
				// placed distance units back along the damped yaw, at the damped height, and aimed
				// at the player.
				float wantedRotationAngle = Player1.eulerAngles.y-angle;
				float wantedHeight = Player1.position.y + height;
		
				float currentRotationAngle = transform.eulerAngles.y;
				
				float currentHeight = transform.position.y;
		
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
				transform.position = Player1.position;
				transform.position -= currentRotation * Vector3.forward * distance;
		
		
				transform.position = new Vector3 (transform.position.x,
				                                 currentHeight,
				                                 transform.position.z);
				transform.LookAt (Player1);
		}
}
