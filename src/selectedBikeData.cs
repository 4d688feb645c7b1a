/*
 * Drives the vehicle-selection screen. Start sizes the GUI elements to the screen, writes unlock
 * flags to PlayerPrefs from the stored level count, and hides the lock icons and labels of
 * vehicles already available. Each mouse press is first tested against the store and share
 * buttons, then raycast into the scene. A hit on an unlocked vehicle stores its name in
 * selectedbike and leaves through goToOtherLevel. The unlock thresholds 3, 5 and 7 are repeated in
 * Start, Update and checkBikesLockStatus, so they must be changed together.
 */
using UnityEngine;
using System;

public class selectedBikeData : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen name ("Bus1" to "Bus5") can still be read after this scene is
    /// unloaded.
    /// </summary>
    public static string selectedbike;
	private GameObject bus1;
	private GameObject bus2;
	private GameObject bus3;
	private GameObject bus4;
    private GameObject bus5;
    private GUITexture bg;
    private GUITexture fb;
    private GUITexture flightname;
    private GUITexture flightdetails;
	private GUITexture store;
	private GUIText taptoselect;
	private RaycastHit hit;
	private Ray ray;	
	private GUITexture fbShareButton ;	
	private GUITexture unlockthree;
	private GUITexture unlockfour;
	private GUITexture unlockfive;
	private int bikesUnlocked = 0;
	/// <summary>
	/// Read and cleared in goToOtherLevel, so the jump to the next level happens once per time it
	/// is set.
	/// </summary>
	public static bool cameFromLevelCompeter = false;
	/// <summary>
	/// Static reference to the instance whose Start ran most recently.
	/// </summary>
	public static  selectedBikeData mee;
    
	// Use this for initialization

	void Start ()
	{
		bg = GameObject.Find ("BG").guiTexture ;
		bg.guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		store = GameObject.Find ("store").guiTexture ;
		// Both sides come from the screen width, so the button keeps its shape at any height; a
		// 1280-wide screen gives 142 by 128 after integer division.
		store.guiTexture.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/10);
      
		fb = GameObject.Find ("fbshare").guiTexture ;
		// The width uses float division and the height integer division; at 1280 wide that is
		// about 365.7 by 85.
		fb.guiTexture.pixelInset = new Rect (0, 0, Screen.width/3.5f, Screen.width/15);
		
		taptoselect = GameObject.Find ("Tap").guiText;

		taptoselect.fontSize = Screen.height / 20;

		bus1 = GameObject.Find ("Bus1");
		bus2 = GameObject.Find ("Bus2");
		bus3 = GameObject.Find ("Bus3");
		bus4 = GameObject.Find ("Bus4");
        bus5 = GameObject.Find("Bus5");
		SelectCar.clickCount = 0;
        mee = this;

		fbShareButton = GameObject.Find("fbshare").guiTexture;
		
		unlockthree = GameObject.Find("lock3").guiTexture;
		unlockfour = GameObject.Find("lock4").guiTexture;
		unlockfive = GameObject.Find("lock5").guiTexture;
		
		// GetInt returns 0 for a missing key. Flags are only ever set to "true" here. For example,
		// a level count of 6 sets the flags for vehicles 3 and 4 but not 5.
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){ PlayerPrefs.SetString(gameEnum.Gun3unlocked,"true"); }
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5){ PlayerPrefs.SetString(gameEnum.Gun4unlocked,"true"); }
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7){ PlayerPrefs.SetString(gameEnum.Gun5unlocked,"true"); }
		
		print ("Unity**** G+ clicked"+ PlayerPrefs.GetString(gameEnum.gplusclicked));
		                       
		// The share button is shown only while the second vehicle is still locked.
		if(PlayerPrefs.GetString(gameEnum.Gun2unlocked) == "true") {
			fb.gameObject.SetActive(false);
			
		}else{
			fb.gameObject.SetActive(true);
			
		}
		// Must come after unlockthree, unlockfour and unlockfive are assigned above, because
		// checkBikesLockStatus hides those fields.
		checkBikesLockStatus();
		
	}

	void move(Vector2 position)
	{
		// GetScreenRect is in pixels from the bottom-left, the same space as Input.mousePosition,
		// so the press position can be tested directly.
		if(store.GetScreenRect().Contains(position))
		{
		Application.LoadLevel("Store");
		}
        // GetString returns an empty string for a missing key, so sharing waits until gplusclicked
        // has been stored as "false".
        if (fb.GetScreenRect().Contains(position) && PlayerPrefs.GetString(gameEnum.gplusclicked) == "false")
        {
            IntegerMoreGames.Share();
        }
		
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// The button test runs before the raycast, so one press can both hit a button and
			// select a vehicle.
			move(Input.mousePosition);

			ray=Camera.main.ScreenPointToRay(Input.mousePosition);


			if(Physics. Raycast(ray,out hit,100))//true when pressed on another gameobject
			{
				// Only the first vehicle needs no unlock. The others check the same flag or
				// thresholds that Start uses, so a press on a locked vehicle does nothing.
				if(hit.transform.name == "bus1")
				{
					selectedbike = "Bus1";
					goToOtherLevel();
				}
				if(hit.transform.name == "bus2")
				{
					if(PlayerPrefs.GetString(gameEnum.Gun2unlocked) == "true") {
						selectedbike = "Bus2";
						goToOtherLevel();
					}
				}
				if(hit.transform.name == "bus3")
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)  {
						selectedbike = "Bus3";
						goToOtherLevel();
					}
				}
				if(hit.transform.name == "bus4")
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5)  {
						selectedbike = "Bus4";
						goToOtherLevel();
					}
				}
                if (hit.transform.name == "bus5")
                {
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7) {
						selectedbike = "Bus5";
						goToOtherLevel();
					}
				}
			}
		}
	}

	/// <summary>
	/// When coming from level completion, the scene name is built from nextlevel, so nextlevel 4
	/// loads "LEVEL4". Otherwise Loading.levelName is set before the loading scene starts, so the
	/// loader knows where to go next.
	/// </summary>
	void goToOtherLevel(){
		if(cameFromLevelCompeter){
			Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);	
			cameFromLevelCompeter = false;
		}else{
		Loading.levelName = "LEVELSELECTION";
		Application.LoadLevel("Loading");
			}
		
	}

	
	/// <summary>
	/// Sizes the three lock icons as squares of a twelfth of the screen width (106 pixels at 1280
	/// wide) and scales the label fonts with the height. It then hides each lock together with its
	/// label once the level count passes 3, 5 or 7 in turn.
	/// </summary>
	public void checkBikesLockStatus ()
	{
		GUITexture lockThree =GameObject.Find("lock3").guiTexture;
		GUITexture lockFour =GameObject.Find("lock4").guiTexture;
		GUITexture lockFive =GameObject.Find("lock5").guiTexture;

		
		GUIText completeThree =GameObject.Find("complete3").guiText;
		GUIText completeSix =GameObject.Find("complete6").guiText;
		GUIText completeNine =GameObject.Find("complete9").guiText;

		lockThree.guiTexture.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12);
		lockFour.guiTexture.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12);
		lockFive.guiTexture.pixelInset = new Rect (0, 0, Screen.width/12, Screen.width/12);
		completeThree.fontSize = Screen.height/20;
		completeSix.fontSize = Screen.height/20;
		completeNine.fontSize = Screen.height/20;

		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){ 
			unlockthree.gameObject.SetActive(false);
			completeThree.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5){	
			unlockfour.gameObject.SetActive(false);
			completeSix.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7){
			unlockfive.gameObject.SetActive(false);
			completeNine.gameObject.SetActive(false);
		}
	}
			
	public static void unlockShareBike(){
	}
}
