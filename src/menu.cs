/*
 * Builds the main menu. At start it stretches the background to the screen, resizes each button
 * texture from its authored pixel size to the current screen width, and animates the elements into
 * place with iTween. It then requests a menu ad, counts the visit and writes default save values.
 * Each new left-click is tested against the settings, more-games, store and play buttons. A hit
 * plays a scale animation and, 1.1 seconds later, runs the matching handler through Invoke. The
 * sizing helpers return results through the shared fields xval, xdashval, ydashval and zval, so
 * each resize must read them right after its buttoncalculations call.
 */
using UnityEngine;
using System.Collections;


public class menu : MonoBehaviour
{

	/// <summary>
	/// Static, so the count survives scene loads and grows by one each time this menu's Start runs.
	/// </summary>
	public static int showedtimes = 0;
	GUITexture menuBg;
	GUITexture title;
	GUITexture playBtn;
	GUITexture settingsBtn;
	GUITexture rateUsBtn;

	GUITexture lBoard;
	GUITexture achivements;

	GUITexture google;

	GUITexture parking;


	GUITexture dlogo;
	GUITexture store;
	GUITexture notSignedIn;
	GUITexture moregames;

	GUITexture edition;

	bool touchfeel;
	bool mgamesclicked;
	bool rateUsclicked;

	float y;

	public Color selectedOverColor;

	public GUIStyle mgames;




	Vector3 _playPos = new Vector3 (0.7f, 0.08f, 2f);
	Vector3 _titlePos = new Vector3 (0.585f, 0.6f, 1f);

	Vector3 _parkPos = new Vector3 (0.145875f, 0.7f, 1f);
	Vector3 _dlogPos = new Vector3 (0.145875f, 0.8f, 1f);

	Vector3 _settingsPos = new Vector3 (0.86f, 0.1f, 0f);
	Vector3 _mGamesPos = new Vector3 (0.71f, 0.1f, 0f);
	Vector3 _achivementsPos = new Vector3 (0.0f, 0.75f, 1f);
	Vector3 _lBoardsPos = new Vector3 (0.28f, 0.75f, 1f);
	Vector3 _googlePos = new Vector3 (0.09f, 0.8f, 1f);
	Vector3 _storePos = new Vector3 (0.57f, 0.08f, 1f);
	Vector3 _noadPos = new Vector3 (0.88f, 0.88f, 1f);
	Vector3 _boxpos = new Vector3 (0.4f, 0.05f, 0f);

	GameObject tweenObject;
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten for every texture sized in Start; xval is
	/// the authored width-to-height ratio.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;

	bool nowShowBtn;

	void Start ()
	{
		// Screen positioning of gui
		menuBg = GameObject.Find("menubg").guiTexture;		 
		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);

		title = GameObject.Find("title").guiTexture;
		// Must run before the assignment below, because it reads the authored inset size that the
		// assignment replaces.
		buttoncalculations(title.pixelInset.width,title.pixelInset.height,1280,720);
		// Width Screen.width/ydashval and height Screen.width/zval equal the authored size times
		// Screen.width/1280, so the aspect ratio is kept. For example, a 200x100 texture on a
		// 1920-wide screen gives ydashval 6.4 and zval 12.8, so the texture becomes 300x150. Inset
		// x and y stay 0, so placement comes from the transform that iTween moves.
		title.pixelInset = new Rect(0+0,0,Screen.width/ydashval,Screen.width/zval);  


		edition = GameObject.Find("edition").guiTexture;
		buttoncalculations(edition.pixelInset.width,edition.pixelInset.height,1280,720);
		edition.pixelInset = new Rect(0 +0, 0,Screen.width/ydashval, Screen.width/zval);

		playBtn = GameObject.Find("tap").guiTexture;
		buttoncalculations(playBtn.pixelInset.width,playBtn.pixelInset.height,1280,720);
		playBtn.pixelInset = new Rect(0+0, 0, Screen.width/ydashval,Screen.width/zval);

		moregames = GameObject.Find("moregames").guiTexture;
		buttoncalculations(moregames.pixelInset.width,moregames.pixelInset.height,1280,720);
		moregames.pixelInset = new Rect(0+0,0,Screen.width/ydashval,Screen.width/zval);  

		store= GameObject.Find("store").guiTexture;
		buttoncalculations(store.pixelInset.width,store.pixelInset.height,1280,720); 
		store.pixelInset = new Rect(0+0,0, Screen.width/ydashval,Screen.width/zval);   

		settingsBtn = GameObject.Find("settings").guiTexture;
		buttoncalculations(settingsBtn.pixelInset.width,settingsBtn.pixelInset.height,1280,720); 
		settingsBtn.pixelInset = new Rect(0+0, 0, Screen.width/ydashval,Screen.width/zval);  

		google = GameObject.Find("google").guiTexture;
		buttoncalculations(google.pixelInset.width,google.pixelInset.height,1280,720); 
		google.pixelInset = new Rect(0+0, 0, Screen.width/ydashval,Screen.width/zval); 


		achivements = GameObject.Find("achievements").guiTexture;
		buttoncalculations(achivements.pixelInset.width,achivements.pixelInset.height,1280,720); 
		achivements.pixelInset = new Rect(0+0, 0, Screen.width/ydashval,Screen.width/zval); 


		lBoard = GameObject.Find("lboard").guiTexture;
		buttoncalculations(lBoard.pixelInset.width,lBoard.pixelInset.height,1280,720); 
		lBoard.pixelInset = new Rect(0+0, 0, Screen.width/ydashval, Screen.width/zval);

		// All tweens start together and their delays stagger them: the background fades from 0.2
		// s, the title drops at 1 s, and the buttons slide in between 1.5 and 2.1 s. The x and y
		// targets set the transform position, which a GUITexture reads as viewport coordinates.
		iTween.FadeTo (menuBg.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));

		iTween.MoveTo (title.gameObject, iTween.Hash ("y", 0.44, "time", 1.5, "delay", 1, "easetype", "easeOutElastic"));

		iTween.MoveTo (edition.gameObject, iTween.Hash ("y", 0.55, "time", 1, "delay", 1.5, "easetype", "easeOutQuint"));

		iTween.MoveTo (playBtn.gameObject, iTween.Hash ("x", 0.1, "time", 1.2, "delay", 1.5, "easetype", "easeOutElastic"));

		iTween.MoveTo (store.gameObject, iTween.Hash ("x", 0.1, "time", 1.2, "delay", 1.9, "easetype", "easeOutElastic"));

		iTween.MoveTo (moregames.gameObject, iTween.Hash ("x", 0.1, "time", 1.2, "delay", 2.1, "easetype", "easeOutElastic"));

		iTween.MoveTo (settingsBtn.gameObject, iTween.Hash ("x", 0.1, "time", 1.2, "delay", 1.7, "easetype", "easeOutElastic"));


		iTween.MoveTo (google.gameObject, iTween.Hash ("y", 0.15, "time", 1.0, "delay", 1.75, "easetype", "easeOutQuint"));

		iTween.MoveTo (achivements.gameObject, iTween.Hash ("y", 0.0, "time", 1.0, "delay", 1.85, "easetype", "easeOutQuint"));

		iTween.MoveTo (lBoard.gameObject, iTween.Hash ("y", 0.0, "time", 1.0, "delay", 1.95, "easetype", "easeOutQuint"));


		iTween.FadeTo (menuBg.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));

		PromiseAdsManager.Instance.ShowAd(GameState.MENU);
		showedtimes++;

		Playerprefs ();
	}
	
	void Update ()
	{

		// GetMouseButtonDown is true only on the frame a press begins, so holding the button does
		// not retrigger the handlers.
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
	}

	void settingcall ()
	{
		Application.LoadLevel ("settings");
	}

	private void moregamescall ()
	{
	}

	private void storecall ()
	{
		Application.LoadLevel ("store");
	}	
	private void playBtncall ()
	{
		Loading.levelName = "Levelselection";
		Application.LoadLevel ("Loading");
	}

	private void MovementControl (Vector2 position)
	{

		// Each button has its own if rather than else-if, so a point inside overlapping rectangles
		// fires every matching handler. Invoke waits 1.1 s, just past the 1 s scale animation. It
		// finds the handler by its string name, so renaming a handler without updating the string
		// silently drops the call.
		if (settingsBtn.GetScreenRect ().Contains (position)) {
			iTween.ScaleTo (settingsBtn.gameObject, iTween.Hash ("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke ("settingcall", 1.1f);
		}
		
		if (moregames.GetScreenRect ().Contains (position)) {
			iTween.ScaleTo (moregames.gameObject, iTween.Hash ("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke ("moregamescall", 1.1f);
			// This call runs at once, not after the Invoke delay.
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}	

		if (store.GetScreenRect ().Contains (position)) {
			iTween.ScaleTo (store.gameObject, iTween.Hash ("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke ("storecall", 1.1f);
		}


		if (playBtn.GetScreenRect ().Contains (position)) {
			iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke ("playBtncall", 1.1f);
		}			
	}

	void OnGUI ()
	{

		StartCoroutine(showBtn());
		if(nowShowBtn)
		{
		
		}
	}

	IEnumerator showBtn ()
	{
		
		yield return new WaitForSeconds (1.5f);
		nowShowBtn = true;
	}
	/// <summary>
	/// Each key is written only when missing, so values saved by earlier sessions are kept. Unlock
	/// flags are the string "false", while LevelsUnlocked starts at the integer 1 and Score at 0.
	/// </summary>
	void Playerprefs ()
	{
		
		//---------------Check if gun 2 is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.Gun2unlocked)) {
						PlayerPrefs.SetString (gameEnum.Gun2unlocked, "false");  
				}

				//---------------Check if gun 3 is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.Gun3unlocked)) {
						PlayerPrefs.SetString (gameEnum.Gun3unlocked, "false");  
				}

				//---------------Check if gun 4 is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.Gun4unlocked)) {
						PlayerPrefs.SetString (gameEnum.Gun4unlocked, "false");  
				}
				
				//---------------Check if gun 5 is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.Gun5unlocked)) {
						PlayerPrefs.SetString (gameEnum.Gun5unlocked, "false");  
				}

				//---------------Check if gun 6 is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.Gun6unlocked)) {
						PlayerPrefs.SetString (gameEnum.Gun6unlocked, "false");  
				}

				if (! PlayerPrefs.HasKey (gameEnum.gplusclicked)) {
						PlayerPrefs.SetString (gameEnum.gplusclicked, "false");  
				}

		    //---------------Check if levels unlocked is unlocked----------------
				if (! PlayerPrefs.HasKey (gameEnum.LevelsUnlocked)) {
						PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 1);  
				}
		
		//---------------Check if Score is obtained-------------
				if (! PlayerPrefs.HasKey (gameEnum.Score)) {
						PlayerPrefs.SetInt (gameEnum.Score, 0);  
				}
				
		  //---------------Check if Amount is obtained-------------
				if (! PlayerPrefs.HasKey (gameEnum.Amount)) {
						PlayerPrefs.SetString (gameEnum.Amount, "false");
				}
	}

	private void xfun (float buttonwidth, float buttonheight)
	{
		// A zero authored height makes this ratio infinite. A zero width drives ydashval to
		// infinity and zval to NaN, so every sized texture needs a nonzero inset.
		xval = buttonwidth / buttonheight;
	}

	private void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	private void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	private void zfun ()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// minscreen cancels out of the final sizes. Width comes to Screen.width * buttonwidth /
	/// pageres and height to Screen.width * buttonheight / pageres. xdashfun must precede ydashfun,
	/// and zfun must come last.
	/// </summary>
	private void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}
	
	
}
