/*
 * Sets up the store screen: each GUITexture, found by name, is sized to the screen, locks for
 * purchases already owned are hidden, and the elements are animated in with iTween. A mouse press
 * on home shrinks it and loads the Menu scene once the animation ends. A press on a visible lock
 * starts the purchase of the matching entry of IntegerInApps.Instance.allSkus. A failed purchase
 * triggers an inventory query over the three product ids; that handler is attached in Start and
 * removed in OnDestroy.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	GUITexture brsh, lboard, google, achiev, home, lvlcomtext, lvlcombox, next, title, mgames, fb, lvltext, noads, trucks, levels;
	int nextlevel;
	bool mgamesclicked;
	float xval, xdashval, ydashval, zval;
	Vector3 _titlePos = new Vector3(0.45f, 0.81f, 1);
	Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
	Vector3 _homepos = new Vector3(0.3f, 0.1f, 1);
	Vector3 _mgamespos = new Vector3(0.37f, 0.08f, 1);
	Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
	Vector3 _fbpos = new Vector3(0.15f, 0.06f, 1);
	Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.67f, 1);
	Vector3 _lvltxtpos = new Vector3(0.06f, 0.75f, 1);
	Vector3 _lboardpos = new Vector3(0.01f, 0, 1);
	Vector3 _googlepos = new Vector3(0.632f, 0.09f, 1);
	Vector3 _achpos = new Vector3(0.1f, 0, 1);
	Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1);
	Vector3 _noadspos = new Vector3(0.23f, 0.43f, 1);
	Vector3 _truckspos = new Vector3(0.23f, 0.43f, 1);
	Vector3 _levelspos = new Vector3(0.23f, 0.43f, 1);
	public static GUITexture lockTex1;
	public static GUITexture lockTex2;
	public static GUITexture lockTex3;
	Vector3 _lock1pos = new Vector3(0.23f, 0.3f, 1);
	Vector3 _lock2pos = new Vector3(0.23f, 0.3f, 1);
	Vector3 _lock3pos = new Vector3(0.23f, 0.3f, 1);
	public GameObject storetitle;

	
	void Start () 
	{
		GoogleIAB.purchaseFailedEvent += purchaseFailedEvent;
		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0f,0f, Screen.width / 24,0);
		
		home = GameObject.Find("home").guiTexture;
		// buttoncalculations leaves its results in the shared ydashval and zval fields, so it must
		// run right before each pixelInset that reads them.
		buttoncalculations(home.pixelInset.width ,home.pixelInset.height, 1280, 720);
		// Screen.width / ydashval and Screen.width / zval work out to width × Screen.width / 1280
		// and height × Screen.width / 1280. For example, a 128×64 inset on a 1920-wide screen
		// becomes 192×96.
		home.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		
		mgames = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mgames.pixelInset.width ,mgames.pixelInset.height, 1280, 720);
		mgames.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		
		noads = GameObject.Find("Noads").guiTexture;
		buttoncalculations(noads.pixelInset.width ,noads.pixelInset.height, 1280, 720);
		noads.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		trucks = GameObject.Find("trucks").guiTexture;
		buttoncalculations(trucks.pixelInset.width ,trucks.pixelInset.height, 1280, 720);
		trucks.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		
		levels = GameObject.Find("levels").guiTexture;
		buttoncalculations(levels.pixelInset.width ,levels.pixelInset.height, 1280, 720);
		levels.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		
		lockTex1 = GameObject.Find("lock1").guiTexture;
		buttoncalculations(lockTex1.pixelInset.width ,lockTex1.pixelInset.height, 1280, 720);
		lockTex1.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		lockTex2 = GameObject.Find("lock2").guiTexture;
		buttoncalculations(lockTex2.pixelInset.width ,lockTex2.pixelInset.height, 1280, 720);
		lockTex2.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		lockTex3 = GameObject.Find("lock3").guiTexture;
		buttoncalculations(lockTex3.pixelInset.width ,lockTex3.pixelInset.height, 1280, 720);
		lockTex3.pixelInset = new Rect(0f,0f, Screen.width / ydashval,Screen.width / zval);
		// Owned purchases are hidden here, and because MovementControl checks activeInHierarchy, a
		// hidden lock can no longer start a purchase.
		checkLocks();
		
		iTween.FadeFrom(storetitle.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", .1, "y", .1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		
		// GUITexture positions are viewport fractions, so these targets run from 0 to 1 across the
		// screen. The one-second delay lets the title animation finish first.
		iTween.MoveTo(home.gameObject, iTween.Hash("y", 0.08, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("y", 0, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(noads.gameObject, iTween.Hash("x", 0.12, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(trucks.gameObject, iTween.Hash("y", _truckspos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(levels.gameObject, iTween.Hash("x", 0.64, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex1.gameObject, iTween.Hash("y", _lock1pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex2.gameObject, iTween.Hash("y", _lock2pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lockTex3.gameObject, iTween.Hash("y", _lock3pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))  
		{
			
			MovementControl(Input.mousePosition);
		}
	}
	public static bool onTimeclick = false;
	void homecall()
	{
		Application.LoadLevel("Menu");
	}
	private void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			iTween.ScaleTo(home.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			// The 1.05 second delay lets the one-second shrink finish before the scene changes.
			Invoke("homecall", 1.05f);
		}
		
		
		if(lockTex1.GetScreenRect().Contains(position) && lockTex1.gameObject.activeInHierarchy)
		{
			
			iTween.ScaleTo(lockTex1.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			// lockTex1, lockTex2 and lockTex3 buy allSkus entries 0, 1 and 2, in that order.
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);
		}
		if(lockTex2.GetScreenRect().Contains(position)  && lockTex2.gameObject.activeInHierarchy)
		{
			
			iTween.ScaleTo(lockTex2.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
		}
		if(lockTex3.GetScreenRect().Contains(position)  && lockTex3.gameObject.activeInHierarchy)
		{
			
			iTween.ScaleTo(lockTex3.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
			
		}
		
	}
	/// <summary>
	/// Product ids queried after a failed purchase.
	/// </summary>
	static string[] skus = new string[] 
	{
		"com.norvatec.roadzombiekillergames.noads",
		"com.norvatec.roadzombiekillergames.unlockallvehicles",
		"com.norvatec.roadzombiekillergames.unlockalllevelsandvehicles"
	};
	void checkLocks()
	{
		// PlayerPrefs.GetString returns a default for a missing key, so a flag counts only when it
		// is stored as exactly "true".
		if(PlayerPrefs.GetString("NoAds") == "true")
		{
			if(lockTex1)
			{
				lockTex1.gameObject.SetActive(false);
			}
		}
		// The second lock is hidden only when all five gun flags and gplusclicked are "true".
		if(PlayerPrefs.GetString(gameEnum.Gun2unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun3unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun4unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun5unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun6unlocked) == "true" && PlayerPrefs.GetString(gameEnum.gplusclicked) == "true")
		{
			if(lockTex2)
			{
				lockTex2.gameObject.SetActive(false);
			}
		}
		// The third lock also needs at least 10 unlocked levels. GetInt gives 0 for a missing key,
		// so with no saved count the lock stays shown.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10 && lockTex3 && lockTex3.gameObject.activeInHierarchy == true)
		{
			if(PlayerPrefs.GetString(gameEnum.Gun2unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun3unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun4unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun5unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Gun6unlocked) == "true" && PlayerPrefs.GetString(gameEnum.gplusclicked) == "true")
			{
				if(lockTex3)
				{
					lockTex3.gameObject.SetActive(false);
				}
			}
		}
	}
	
	void purchaseFailedEvent(string error)
	{
		// Re-queries the inventory for all three product ids after any failed purchase; the error
		// text is not used.
		GoogleIAB.queryInventory(skus);
	}
	void OnDestroy()
	{
		GoogleIAB.purchaseFailedEvent -= purchaseFailedEvent;
	}

	/// <summary>
	/// Aspect ratio of the texture's current inset.
	/// </summary>
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	void zfun()
	{
		zval = xval * ydashval;
	}
	/// <summary>
	/// Chains four helpers that pass their results through fields: xval = w/h, xdashval = w × 720 /
	/// 1280, ydashval = 720 / xdashval = 1280 / w, and zval = xval × ydashval = 1280 / h. With w
	/// 128 and h 64 these are 2, 72, 10 and 20. A zero width or height gives infinite or NaN
	/// results.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
