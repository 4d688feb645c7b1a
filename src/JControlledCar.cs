/*
 * Drives a player car that accelerates at a fixed rate, forward or backward while the reverse
 * button is held, and steers by device tilt, feeding JCar's gear and motor logic each frame. Awake
 * finds scene objects by name, scales the overlay textures to the screen, and hides the spawn
 * points and overlays. On level 1 it also starts a chain of coroutines that shows the theme and
 * then instruction images. Leaving a named trigger stops the car, shows an alert and activates a
 * spawn point, and the shoot component stays enabled only while the car is stopped. Health is kept
 * in static fields and drawn as a bar in OnGUI, and reaching zero loads the fail scene.
 */
using UnityEngine;
using System;
using System.Collections;
// Simple racing game UI driver

public class JControlledCar : JCar
{
	GUITexture reverse;
	bool isreverse;
	/// <summary>
	/// Shared through a static field; AddjustCurrentHealth clamps it to 0..maxhealth every frame,
	/// and obstacle hits lower it.
	/// </summary>
	public	static float health;
	public static int missiles;
	GUIText levelclear;
	GameObject spawn1;
	GameObject spawn2;
	GameObject spawn3;
	GameObject spawn4;
	GameObject spawn5;
	GUITexture targetcircle;
	/// <summary>
	/// Parsed from the scene name starting at character index 5, so a scene named Level3 gives 3.
	/// </summary>
	public static int currentlevel;
	public static GameObject guncamera;
	Texture2D pause;
	Texture2D healthbarimage;
	public static GUITexture pausebg;
	GUITexture alertimage;
	public static int zombieskilled;
	public static int totalzombieskilled;
	int maxhealth;
	/// <summary>
	/// Starts at Screen.height/5, but AddjustCurrentHealth recomputes it on every frame from the
	/// health fraction.
	/// </summary>
	float heathbarwidth;
	GameObject hidecontrols;
	GameObject gun;

	public bool    automatic = true;
	public float   shiftDownRPM = 1500;
	public float   shiftUpRPM = 2700;
	public GUIStyle Boxstyle=new GUIStyle();
	public static bool isstarted;
	public static GUITexture gametheme;
	GUITexture tiltcontrol;
	GUITexture tapshoot;
	GUITexture tapzoom;
	public static GUITexture welldone;
	public static GUITexture destoyproceed;
	GUITexture stopproceed;
	int Healthcount=200;
	GUITexture healthbar;
	GUIText healthtext;
	public static int amount;
	public static float timeseconds;
	GameObject playerwithgun;
	public static GUITexture hurteffect;
	float accel;
	GUIStyle pausestyle;
	Texture2D Healthrex;
	/// <summary>
	/// Set by a trigger exit; while true the car gets no throttle, its velocity is zeroed, and the
	/// gun can shoot. Awake resets it.
	/// </summary>
	public static bool stopvehicle;
	/// <summary>
	/// These four hold the intermediate results of buttoncalculations and are read by the caller
	/// right after it returns.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;

	void Awake(){
		hurteffect=GameObject.Find("hurteffect").guiTexture;
		hurteffect.guiTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hurteffect.gameObject.SetActive(false);
		playerwithgun=GameObject.Find("Sphere1");
		amount=0;
		// int.Parse throws if the part of the name from index 5 on is not an integer.
		currentlevel=int.Parse(Application.loadedLevelName.Substring(5));
		isstarted=false;
		//================the health bar==============//
		heathbarwidth=Screen.height/5;
		healthbar=GameObject.Find("Health").guiTexture;
		healthtext=GameObject.Find("Healthtext").guiText;
		healthtext.fontSize=Screen.height/21;
		
		//=============pause menu================//
		pausebg=GameObject.Find("pausescreen").guiTexture;
		// Scales the pause screen from its authored size against a 1280 reference width (see
		// buttoncalculations), so that it keeps its proportions on any screen width.
		buttoncalculations(pausebg.pixelInset.width,pausebg.pixelInset.height,1280f,720f);		
		pausebg.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		pausebg.gameObject.SetActive(false);
		alertimage=GameObject.Find("Alertimage").guiTexture;
		buttoncalculations(alertimage.pixelInset.width,alertimage.pixelInset.height,1280f,720f);
		alertimage.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		alertimage.gameObject.SetActive(false);
		pause=Resources.Load("playarea/pause")as Texture2D;
		healthbarimage=Resources.Load("health")as Texture2D;
		healthbar.gameObject.SetActive(false);
		guncamera=GameObject.Find("guncamera");
		targetcircle=GameObject.Find("targetcircle").guiTexture;
		targetcircle.gameObject.SetActive(false);	
		levelclear=GameObject.Find("levelcomplete").guiText;
		levelclear.gameObject.SetActive(false);
		isreverse=false;
		reverse=GameObject.Find("Reverse").guiTexture;
		// The reverse button covers half the screen width and is a third of the screen width tall,
		// anchored at the bottom-left corner.
		reverse.pixelInset=new Rect(0,0,Screen.width/2,Screen.width/3);
		spawn1=GameObject.Find("spawnpoint1");
		spawn1.SetActive(false);
		spawn2=GameObject.Find("spawnpoint2");
		spawn2.SetActive(false);
		spawn3=GameObject.Find("spawnpoint3");
		spawn3.SetActive(false);
		spawn4=GameObject.Find("spawnpoint4");
		spawn4.SetActive(false);
		spawn5=GameObject.Find("spawnpoint5");
		spawn5.SetActive(false);
		stopvehicle=false;

		// This is the same object as playerwithgun; its shoot component stays off until the car
		// stops.
		gun=GameObject.Find("Sphere1");
		gun.GetComponent<shoot>().enabled=false;
		hidecontrols=GameObject.Find("Hidecontrols");
		hidecontrols.gameObject.SetActive(false);
		
		zombieskilled=0;
		totalzombieskilled=0;
		health=100;
		maxhealth=100;
		missiles=1;


		// Only level 1 sizes and hides the tutorial overlays and starts the coroutine chain that
		// shows them.
		if(currentlevel==1){
			gametheme=GameObject.Find("gametheme").guiTexture;
			buttoncalculations(gametheme.pixelInset.width,gametheme.pixelInset.height,1280f,720f);		
			gametheme.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			gametheme.gameObject.SetActive(false);
			tiltcontrol=GameObject.Find("gamecontrols").guiTexture;
			buttoncalculations(tiltcontrol.pixelInset.width,tiltcontrol.pixelInset.height,1280f,720f);		
			tiltcontrol.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			tiltcontrol.gameObject.SetActive(false);
			tapzoom=GameObject.Find("tapzoom").guiTexture;
			buttoncalculations(tapzoom.pixelInset.width,tapzoom.pixelInset.height,1280f,720f);		
			tapzoom.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			tapzoom.gameObject.SetActive(false);
			tapshoot=GameObject.Find("tapshoot").guiTexture;
			buttoncalculations(tapshoot.pixelInset.width,tapshoot.pixelInset.height,1280f,720f);		
			tapshoot.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			tapshoot.gameObject.SetActive(false);
			welldone=GameObject.Find("welldone").guiTexture;
			buttoncalculations(welldone.pixelInset.width,welldone.pixelInset.height,1280f,720f);		
			welldone.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			welldone.gameObject.SetActive(false);
			destoyproceed=GameObject.Find("destroyit").guiTexture;
			buttoncalculations(destoyproceed.pixelInset.width,destoyproceed.pixelInset.height,1280f,720f);		
			destoyproceed.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			destoyproceed.gameObject.SetActive(false);
			stopproceed=GameObject.Find("shootnow").guiTexture;
			buttoncalculations(stopproceed.pixelInset.width,stopproceed.pixelInset.height,1280f,720f);		
			stopproceed.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			stopproceed.gameObject.SetActive(false);
			StartCoroutine(	waitfortheme());
		}else{
			// On the other levels the theme is hidden at once and no tutorial runs.
			gametheme=GameObject.Find("gametheme").guiTexture;
			gametheme.gameObject.SetActive(false);
		}
		if(currentlevel==7){
		
		}
	}
	/// <summary>
	/// The theme shows for 5 s of scaled time and fades out over 1 s; the level-1 car stays
	/// kinematic until it is deactivated. The follow timer is reset only after that.
	/// </summary>
	IEnumerator waitfortheme(){
		gametheme.gameObject.SetActive(true);
		yield return new WaitForSeconds(5f);
		iTween.FadeTo(gametheme.gameObject, iTween.Hash("alpha", 0,"time",1, "delay",0, "easetype", "easeincubic" ));
		yield return new WaitForSeconds(1f);
		gametheme.gameObject.SetActive(false);
		newsmoothfollow.ResetTimer();
		// When the theme is gone, the tilt-control hint follows.
		StartCoroutine(wairfortilt());
	}
	/// <summary>
	/// Fades the hint in to 0.8 alpha after a 2 s delay, then starts a fade-out that also has a 2 s
	/// delay, so it is gone about 6 s after the start. The object stays active until clickcontrol
	/// hides it on a tap.
	/// </summary>
	IEnumerator wairfortilt(){
		iTween.FadeTo(tiltcontrol.gameObject, iTween.Hash("alpha", 0.8,"time",1, "delay",2, "easetype", "easeincubic" ));
		tiltcontrol.gameObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		iTween.FadeTo(tiltcontrol.gameObject, iTween.Hash("alpha",0,"time",1, "delay",2, "easetype", "easeincubic"));
	}
	
	/// <summary>
	/// Started from the Trigger1 exit on level 1: the shootnow, tapshoot and tapzoom hints are
	/// shown for 3 s each, one after another.
	/// </summary>
	IEnumerator waitforstopandproceed(){
		stopproceed.gameObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		stopproceed.gameObject.SetActive(false);
		StartCoroutine(waitfortapshoot());
	}
	IEnumerator waitfortapshoot(){
		tapshoot.gameObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		// The next hint starts before this one is hidden, so there is no frame without a hint.
		StartCoroutine(waitfortapzoom());
		tapshoot.gameObject.SetActive(false);
		
	}
	IEnumerator waitfortapzoom(){
		tapzoom.gameObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		tapzoom.gameObject.SetActive(false);
	
	}
	
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt(gameEnum.Zombieskilled)!=1 && PlayerPrefs.GetInt(gameEnum.Zombieskilled)!=50 && PlayerPrefs.GetInt(gameEnum.Zombieskilled)!=100 && PlayerPrefs.GetInt(gameEnum.Zombieskilled)!=200 && PlayerPrefs.GetInt(gameEnum.Zombieskilled)==500){
		
		}

		timeseconds=-newsmoothfollow.roundedRestSeconds;
		// Screen.width/400 is integer division, so a 1280 px wide screen gives 3, which is then
		// multiplied by heathbarwidth.
		healthbar.pixelInset=new Rect(0,0,Screen.width/400*heathbarwidth,Screen.width/50);
		// On level 1 the car stays kinematic while the theme is visible, so it cannot move before
		// the theme ends.
		if(currentlevel==1){

			if(gametheme.gameObject.activeInHierarchy==false){
				rigidbody.isKinematic=false;
			}
			else
			rigidbody.isKinematic=true;
		}
		float t=0;
		//start engine
		if(!stopvehicle){
			if(!isreverse)
				accel=.7f;
			else 
				accel=-.7f;
			playerwithgun.transform.localEulerAngles=new Vector3(0,0,0);}
		else{
			// Zeroing the velocity every frame keeps the stopped car in place even if something
			// pushes it.
			accel=0f;
			rigidbody.velocity=Vector3.zero;
		}
		bool brake = false;
		
		// Steering comes from the device's x tilt times 8, so a tilt of 0.1 gives 0.8.
		t = Input.acceleration.x *8;
		if (checkForActive != null)
		if (checkForActive.active) {
		}

		// Negative throttle in gear 1 shifts down, and positive throttle in gear 0 shifts up.
		// Above that, the 2700 and 1500 RPM thresholds decide the shifts.
		if (automatic && CurrentGear == 1 && accel < 0)
			ShiftDown();
		else if (automatic && CurrentGear == 0 && accel > 0)
			ShiftUp();
		else if (automatic && MotorRPM > shiftUpRPM && accel > 0)
			ShiftUp(); 
		else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1)
			ShiftDown(); 
		
	
		
		// In gear 0 the throttle sign is flipped, so the -0.7 reverse input reaches HandleMotor as
		// +0.7.
		if (automatic && CurrentGear == 0)
			accel = -accel;
		// brake is never set above, so this branch does not run here.
		if (brake)
			accel = -1;
		
		
		HandleMotor(t, accel);
		

		if (Input.GetKeyDown("page up"))
			ShiftUp();
		if (Input.GetKeyDown("page down"))
			ShiftDown();

		if (Input.GetKeyDown("g"))
			automatic = !automatic;
		
		// The T key cycles the drive Front to All to Back and back to Front. It then clears every
		// wheel's motor and brake torque so that no wheel keeps the torque of the old mode.
		if (Input.GetKeyDown("t")) {
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
			}
			foreach (WheelData w in wheels) {
				WheelCollider c = w.col;
				c.motorTorque = 0;
				c.brakeTorque = 0;
			}
		}
		if(Input.GetKey(KeyCode.Space))
		       Healthcount-=1;
		
		if(leveltarget.targetachieved){
		}
		

		// A press inside the reverse button sets isreverse, and a release inside it clears it.
		if(Input.GetMouseButtonDown(0)){
			clickcontrol(Input.mousePosition);
		}
		if(Input.GetMouseButtonUp(0)){
			releasecontrol(Input.mousePosition);
		}
		// While stopped, the target circle shows unless the pause screen is open, the
		// hide-controls overlay shows and the reverse button is hidden; driving reverses all
		// three.
		if(stopvehicle==true){
			if(pausebg.gameObject.activeInHierarchy==false)
				targetcircle.gameObject.SetActive(true);
			else
				targetcircle.gameObject.SetActive(false);
			
			hidecontrols.gameObject.SetActive(true);
			reverse.gameObject.SetActive(false);
		}
		else{
			targetcircle.gameObject.SetActive(false);
			hidecontrols.gameObject.SetActive(false);
			reverse.gameObject.SetActive(true);
		}
		if(health<=0){
			Application.LoadLevel("Levelfail");
		}
		// Calling this with 0 every frame clamps health and refreshes the bar width without
		// changing health.
		AddjustCurrentHealth(0);
		// The gun shoots only while the car is stopped, and the hurt effect is cleared whenever it
		// drives.
		if(stopvehicle==true){
			gun.GetComponent<shoot>().enabled=true;
		}
		else{
			gun.GetComponent<shoot>().enabled=false;
			hurteffect.gameObject.SetActive(false);
		
		}
	}
	/// <summary>
	/// On level 1, a tap inside any tutorial overlay hides it.
	/// </summary>
	void clickcontrol(Vector2 pos){
		if(reverse.GetScreenRect().Contains(pos)){
		isreverse=true;
		}
		if(currentlevel==1){
			if(tiltcontrol.GetScreenRect().Contains(pos)){
				tiltcontrol.gameObject.SetActive(false);
			}
			if(tapshoot.GetScreenRect().Contains(pos)){
				tapshoot.gameObject.SetActive(false);
			}
			if(tapzoom.GetScreenRect().Contains(pos)){
				tapzoom.gameObject.SetActive(false);
			}
			if(destoyproceed.GetScreenRect().Contains(pos)){
				destoyproceed.gameObject.SetActive(false);
			}
			if(welldone.GetScreenRect().Contains(pos)){
				welldone.gameObject.SetActive(false);
			}
			if(stopproceed.GetScreenRect().Contains(pos)){
				stopproceed.gameObject.SetActive(false);
			}


		//=============button Control end======//



		}
	}
	void releasecontrol(Vector2 pos){
		if(reverse.GetScreenRect().Contains(pos)){
			isreverse=false;
		}
	}
	void OnGUI () {

		GUIStyle style = new GUIStyle();
		
		// The pause button sits near the top-right and is Screen.width/20 square; it is drawn only
		// while the pause screen is closed. Pressing it opens the pause screen, freezes time and
		// mutes audio.
		if(pausebg.gameObject.activeInHierarchy==false && GUI.Button(new Rect(Screen.width/1.07f,Screen.width/64,Screen.width/20,Screen.width/20),pause,style))
		{
			pausebg.gameObject.SetActive(true);
			Time.timeScale=0;
			if(AudioListener.volume!=0){
				AudioListener.volume=0;
			}
		}
		// The box width is health*2*Screen.width*0.001, so full health on a 1280 px wide screen
		// draws 256 px.
		GUI.Box(new Rect(28,Screen.height/17,health*2*(Screen.width*0.001f),Screen.width/30),string.Empty,Boxstyle);
		
	}
	/// <summary>
	/// Adds adj and clamps health to 0..maxhealth. maxhealth is then kept at 1 or more so that the
	/// division below cannot be by zero.
	/// </summary>
	public void AddjustCurrentHealth(int adj) {
		
		health += adj;
		
		if (health < 0)
			health = 0;
		
		
		if (health > maxhealth)
			health = maxhealth;
		
		
		if (maxhealth < 1)
			maxhealth = 1;
		// Screen.width/6 is integer division: 1280/6 gives 213, so health 50 of 100 gives 106.5.
		heathbarwidth = (Screen.width/6*(health/maxhealth));
	}
	/// <summary>
	/// Each TriggerN exit shows the alert for 3 s, deactivates that trigger so it cannot fire
	/// again, stops the car and activates the matching spawn point.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.gameObject.name=="Trigger1"){
			StartCoroutine(waitforalert());
			
			GameObject.Find("Trigger1").SetActive(false);
			stopvehicle=true;
			spawn1.SetActive(true);
						// On level 1, Trigger1 also starts the shooting hints.
						if(currentlevel==1){
						StartCoroutine(waitforstopandproceed());
				}
			
		}
		if(col.gameObject.name=="Trigger2"){
			StartCoroutine(waitforalert());
			
			GameObject.Find("Trigger2").SetActive(false);
			stopvehicle=true;
			spawn2.SetActive(true);
		}
		if(col.gameObject.name=="Trigger3"){
			StartCoroutine(waitforalert());
			
			GameObject.Find("Trigger3").SetActive(false);
			stopvehicle=true;
			spawn3.SetActive(true);
		}
		if(col.gameObject.name=="Trigger4"){
			StartCoroutine(waitforalert());
			
			GameObject.Find("Trigger4").SetActive(false);
			stopvehicle=true;
			spawn4.SetActive(true);
			
		}
		if(col.gameObject.name=="Trigger5"){
			StartCoroutine(waitforalert());
			
			GameObject.Find("Trigger5").SetActive(false);
			stopvehicle=true;
			spawn5.SetActive(true);
		}
		// Leaving LEVELCLEAR loads Gamewin on level 10 and levelcomplete on any other level.
		if(col.gameObject.name=="LEVELCLEAR"){
			GameObject.Find("LEVELCLEAR").SetActive(false);
			rigidbody.velocity=Vector3.zero;
			levelclear.gameObject.SetActive(true);
			if(currentlevel!=10){
				Application.LoadLevel("levelcomplete");
			
			}
			else{
				Application.LoadLevel("Gamewin");
			}
		}
	}

	void OnCollisionEnter(Collision col1){
		// Each obstacle hit costs 2 health; the clamp happens in the next Update.
		if(col1.gameObject.tag=="obstacle"){
			health-=2;
		}
	}
	IEnumerator waitforalert(){
		alertimage.gameObject.SetActive(true);
		yield return new WaitForSeconds(3f);
		alertimage.gameObject.SetActive(false);
		
	}
	void checkdestinaitons(){
	
	
	}
	void xfun(float buttonwidth,float buttonheight){
		
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		
		xdashval=buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval){
		
		ydashval=minscreen/xdashval;
	}
	void zfun(){
		
		zval=xval*ydashval;
	}
	/// <summary>
	/// With reference width 1280 and minscreen 720, for an image w by h: xval=w/h,
	/// xdashval=w*720/1280, ydashval=1280/w and zval=1280/h. The caller's Screen.width/ydashval and
	/// Screen.width/zval therefore scale w and h by Screen.width/1280, so 640x360 on a 1920 px
	/// screen becomes 960x540.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
}
