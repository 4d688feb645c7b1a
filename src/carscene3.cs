/*
 * Drives a car from two front wheel colliders, handles checkpoints and falls off the map, and
 * handles level completion and the on-screen buttons. Update works out engine rpm and gear,
 * applies steering and torque, runs the timer, then acts on flags. OnTriggerEnter records the last
 * trigger's name and any checkpoint position. OnGUI shows buttons that set the reset,
 * checkpoint-retry and next-level flags, which Update acts on in a later frame. gearratio must
 * hold at least six entries, because the speed formula reads index 5.
 */
using UnityEngine;

public class carscene3 : MonoBehaviour {
	public float steerstrength = 15f;
	public float engtorque = -600.0f;
	public WheelCollider frontleft;
	public WheelCollider frontright;
	public float speed;
	public float[] gearratio;
	public int currentgear = 0;
	public float maxengrpm = 3000.0f;
	/// <summary>
	/// Engine rpm is the mean rpm of the two front wheels times the current gear ratio, refreshed
	/// every frame before gears shift.
	/// </summary>
	float engrpm;
	public float minengrpm = 1000.0f;
	public bool ischecked = false;
	public bool levelfail = false;
	public Vector3 checkedpos;
	public bool notchecked = false;
	public bool checkedcheckpoint =false;
	public bool levelcomplete = false;
	public string label;
	public float gametime = 0;
  
  
  
  
	public GUIText gtext;
	public bool reset = false;
  
	public bool isreset =false;
	public bool finishgui = false;
	public bool nextlevel = false;
	public bool levelreset = true;
    /// <summary>
    /// Static, so the count survives Application.LoadLevel. Starting at 1, the first next-level
    /// request loads "LEVEL2".
    /// </summary>
    public static int levelcompletecheck = 1;
    /// <summary>
    /// Static touch-control flags, read in Update; when both are set or both are clear, neither
    /// overrides the keyboard torque.
    /// </summary>
    public static bool accelarate = false;
  public static bool breake = false;
  
    public float tiltx=0;
	int appropriategear;
  
	void Start () {
		// Lowering the centre of mass by one unit makes the body harder to roll over.
		rigidbody.centerOfMass += new Vector3(0,-1,0) ;
        Time.timeScale = 1;
  
	}
  
   void Update(){
     engrpm = (frontleft.rpm + frontright.rpm)/2.0f * gearratio[currentgear];
     shiftgears();
    
   float angle=tiltx;
    // Only angles strictly between -90 and 90 are applied; beyond that the wheels straighten, and
    // exactly ±90 leaves the previous angle.
    if ((angle < 90) && (angle > -90)) {
            frontleft.steerAngle = angle;
            frontright.steerAngle = angle;
        }
    
   else if ((angle >90) || (angle < -90)) {
       print("now make angale zero");
            frontleft.steerAngle = 0;
            frontright.steerAngle = 0;
        }
    
    
     // Torque is divided by the gear ratio, so with engtorque -600 and ratio 2 each wheel gets
     // -300 times the Vertical axis.
     frontleft.motorTorque = (engtorque / gearratio[currentgear]) * (Input.GetAxis("Vertical"));
		frontright.motorTorque = (engtorque / gearratio[currentgear]) *(Input.GetAxis ("Vertical"));
    
  	speed = (engrpm * 6.08f)/(gearratio[currentgear] * gearratio[5]*88)*1.609344f; //calculate speed in km per hour
		Vector3 localvelocity = transform.InverseTransformDirection(rigidbody.velocity); //calculate local velocity for reversing

    // Overrides the keyboard value with full forward torque while only accelerate is held.
    if ((accelarate == true) && (breake == false)){
      
			frontleft.motorTorque = (engtorque / gearratio[currentgear]) * 1.0f;
		frontright.motorTorque = (engtorque / gearratio[currentgear]) *(1.0f);
		}
    else{
      	  }
    
    
    if ((breake == true) && (accelarate == false)){
      
			// The -1.5 factor flips the sign and raises the size: with ratio 2, -600/2 * -1.5
			// gives +450 per wheel.
			frontleft.motorTorque = (engtorque / gearratio[currentgear]) * -1.5f;
    frontright.motorTorque = (engtorque / gearratio[currentgear]) *(-1.5f);
		}
		else{
      	  }

    
     
    if ((levelcomplete==false) && (levelfail==false)){
      gametime += Time.deltaTime;
      // The timer is rounded to whole seconds, so 125.4 becomes 125 and shows as "TIME :2:5";
      // seconds are not zero-padded.
      int d=Mathf.RoundToInt(gametime);
      gtext.text=("TIME :" + d/60 + ":" + d%60);
    }
    
    //to check that car is in game or not (change kinematik  to true)
    if(this.transform.position.y < -6)
	    {
        // Falling below y -6 freezes the body and marks a failure, which the two checks below turn
        // into one of the retry buttons.
        rigidbody.isKinematic = true;
        this.transform.rotation = Quaternion.Euler(0,0,0);
        levelfail = true;
		}
    
    
     
   // to show retry or reset an next level gui
    //retry the level from start
    
    if((levelfail==true) && (ischecked==false) )
    {
     notchecked=true;
    }
   // retry the level from checkpoint
    if((levelfail==true) && (ischecked==true) )
    {
     isreset=true;
    }
    
   // Set by the checkpoint Retry button; the car goes back to the stored checkpoint at rest, and
   // the timer keeps running from its current value.
   if(checkedcheckpoint==true){
     Time.timeScale=1.0f;
    rigidbody.isKinematic=false;
    rigidbody.angularVelocity= Vector3.zero;
    this.transform.rotation= Quaternion.Euler(0,0,0);
  float x= checkedpos.x;
    float y= checkedpos.y;
    float z= checkedpos.z;
     rigidbody.velocity= Vector3.zero;
    gametime=gametime;
    this.transform.position= new Vector3(x, y, z);
   checkedcheckpoint = false;
       levelfail = false;
       isreset = false;
 
  }
  
  //retry the level from start
    if(reset == true){
       Time.timeScale=1.0f;
    
      rigidbody.isKinematic=false;
       rigidbody.angularVelocity= Vector3.zero;
       rigidbody.velocity= Vector3.zero;
      this.transform.rotation= Quaternion.Euler(0,0,0);
   this.transform.position= new Vector3(-11.0f, 0.52f, 0);
     
   
   notchecked=false;
   gametime=0;
   reset = false;
       levelfail = false;
   
       }
    
   
    // label holds the name of the last trigger entered, so reaching "finish" counts only after
    // some checkpoint was crossed.
    if((string.Compare(label, "finish") == 0) && (ischecked==true) ){
    Debug.Log(levelcomplete);
      levelcomplete=true;
    rigidbody.velocity= Vector3.zero;
     rigidbody.angularVelocity= Vector3.zero;
   }
    // check when to show level complete gui
     
     if(string.Compare(label, "Prefinish") == 0){
        // Entering the "Prefinish" trigger runs the game at half speed until another branch sets
        // the scale again.
        Time.timeScale =.5f;
        }
      if((levelcomplete==true)&& (levelfail==false) ){
      
   
         Time.timeScale =0;
   
    
      finishgui=true;
        
      // The completion time is cast to int, so it is truncated, unlike the rounded running timer.
      gtext.text=("Level completed : " + (int)gametime);
     Time.timeScale =1;
      
    }
    //go to next level
     if(nextlevel==true){
    finishgui=false;
    gametime=0;
    levelcompletecheck ++;
       // Scene names are built from the counter, so scenes must be named "LEVEL" followed by a
       // number.
       string x= "LEVEL" + levelcompletecheck;
       Application.LoadLevel(x);
       
    
   }
    
  }
  // set the checked pos
    void OnTriggerEnter(Collider col){
     // Any trigger other than the three finish objects counts as a checkpoint, and its position
     // becomes the respawn point.
     if(col.gameObject.name!= ("finish") && (col.gameObject.name!= ("Prefinish")) 
     && (col.gameObject.name!= ("finishborder")) ){
      
    ischecked = true;
    Debug.Log(ischecked);
    checkedpos=col.transform.position;
     Debug.Log(ischecked);
     }
  
  if(col.gameObject){

label = col.gameObject.name;

}
  }
  
  
//gui for restart , next level etc,
  void OnGUI(){
    
    Rect r= new Rect(Screen.width/2,Screen.height/ 5, Screen.width/ 8, Screen.height/8);
    Rect r1=new Rect(Screen.width/2,Screen.height/ 4, Screen.width/ 8, Screen.height/8);
     Rect r2=new Rect(Screen.width/2,Screen.height/ 4, Screen.width/ 8, Screen.height/8);
    // Screen.height / Screen.width is integer division, so the top edge is 0 whenever the screen
    // is wider than tall.
    Rect r3= new Rect(Screen.width/1.25f, (Screen.height/ Screen.width), 
                       Screen.width/ 9, Screen.height/9);
     Rect r4=new Rect(Screen.width/2, (Screen.height/ Screen.width), Screen.width/ 9, Screen.height/9);
     Rect r5=new Rect(Screen.width/4, (Screen.height/ Screen.width), Screen.width/ 9, Screen.height/9);
    if (notchecked==true)
    {
      Time.timeScale=0;
       if(GUI.Button(r , "Retry")){
            reset = true;
      
        }
}
     if(isreset==true)
       {
        Time.timeScale=0;
          if(GUI.Button(r1, " RETRY")){
          checkedcheckpoint = true;
              Debug.Log(checkedcheckpoint);
        }
       }
    if(finishgui == true){
      if(GUI.Button(r2, " NEXT LEVEL  ")){
        nextlevel = true;
		}
	}
    // The RESET button is only drawn while the level is neither failed nor complete; it also
    // clears ischecked, so a later fall offers the start Retry.
    if((levelfail == false) && (levelcomplete == false) &&(GUI.Button(r3, "   RESET  ")) ){
      
     Time.timeScale=0.0f;//for avoiding car to flip
    Time.timeScale=1.0f;
      
        if(Event.current != null){
	rigidbody.velocity= Vector3.zero;
   ischecked = false;
   
   this.transform.rotation= Quaternion.Euler(0,0,0);
   this.transform.position= new Vector3(-11.0f, 0.52f, 0);
  gametime=0;
        }
			
	  }
      
  
     if(GUI.Button(r4, "  LEVELS   ")){
       
		 Application.LoadLevel("LEVELSELECTION");
		     }  
	  

   if(GUI.Button(r5, "  HOME ")){
		 Application.LoadLevel("START");
		     } 
      
    }

	  
	  
	/// <summary>
	/// The upshift scan takes the lowest-index gear whose ratio times the left wheel rpm is under
	/// maxengrpm. The downshift scan takes the highest-index gear above minengrpm. If no gear
	/// qualifies, the current gear stays. For example, with wheel rpm 500, max 3000 and ratio 4 at
	/// index 0, 2000 is under 3000, so gear 0 is chosen.
	/// </summary>
	void shiftgears(){
		if ( engrpm >= maxengrpm ) {
			int gearnumber = currentgear;
			
			for ( int i=0; i<gearratio.Length; i ++ ) {
				if ( frontleft.rpm * gearratio[i] < maxengrpm ) {
					gearnumber = i;
					break;
				}
			}
			
			currentgear = gearnumber;
		}
		
		if ( engrpm <= minengrpm ) {
			appropriategear = currentgear;
			
			for ( int j=gearratio.Length-1; j>=0; j -- ) {
				if ( frontleft.rpm * gearratio[j] > minengrpm ) {
					appropriategear = j;
					break;
				}
			}
			
			currentgear =  appropriategear ;
		}
	}
}
