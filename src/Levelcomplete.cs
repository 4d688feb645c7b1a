/*
 * Runs the level-complete screen: it records progress, lays out the results buttons, then shows
 * the score and lets the player go home, replay, move on or open more games. Start first calls
 * showRating, which rates the run by its time and computes levelscore from the kills. It then adds
 * that score to the saved total, raises the saved unlock count when needed, and sizes each named
 * GUITexture through the buttoncalculations helpers. Those helpers share the ydashval and zval
 * fields, so each call must be followed at once by its pixelInset assignment. The numbers appear
 * in OnGUI only after the 2-second delay sets scoreDelay. A tapped button plays a shrink tween,
 * and its scene change runs 1.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Levelcomplete : MonoBehaviour 
{
	public GameObject background;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;

	GUITexture home;
	GUITexture retry;
	GUITexture lvlcombox;
	GUITexture next;

	public GameObject title;
	GUITexture level;
	GUITexture complete;
	GUITexture mgames;
	GUITexture fbl;
	GUITexture lvltext;

	GUITexture star1;
	GUITexture star2; 
	GUITexture star3; 

	GUITexture rewards;
	GUITexture scoretxt;
	GUITexture totalscoretxt;
	GUITexture scoretxtbox;
	GUITexture totalscoretxtbox;

	GUITexture notSignedIn;
	/// <summary>
	/// These statics carry results to other scripts: nextlevel is the level just played, and
	/// unlocklevel is the one after it.
	/// </summary>
	public static int nextlevel;
	bool draw2Stars=false;
	bool draw3Stars=false;
	bool draw1Stars=false;
	
	float _totalSecs;
	int Score=0;
	int levelscore=0;
	public static bool levelcomplete=false;
	
	public static int unlocklevel;
	
	public static int maxunlocked;

	/// <summary>
	/// Gates the labels in OnGUI; it stays false until delayrunaction or waitforscoredelay sets it.
	/// </summary>
	bool scoreDelay=false;
	public Font scoreFont;

	bool mgamesclicked;

	Vector3 _titlePos=new Vector3(0.12f,0.79f,1f);
	Vector3 _lvlconboxpos=new Vector3(0.01f,0.079f,1f);
	Vector3 _homepos=new Vector3(0.61f,0.05f,1f);
	Vector3 _retrypos=new Vector3(0.48f,0.05f,1f);
	Vector3 _mgamespos=new Vector3(0.85f,0.05f,1f);
	Vector3 _nextpos=new Vector3(0.73f,0.05f,1f);
	Vector3 _fblpos=new Vector3(0.42f,0.25f,1f);
	Vector3 _scoretxtpos=new Vector3(0.45f,0.45f,1f);
	Vector3 _totalscoretxtpos=new Vector3(0.44f,0.35f,1f);
	Vector3 _scoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _totalscoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _lvltxtpos=new Vector3(0.06f,0.75f,1f);
	
	Vector3 _lboardpos=new Vector3(0.2f,0.07f,1f);
	Vector3 _googlepos=new Vector3(0.1f,0.21f,2f);
	Vector3 _achpos=new Vector3(0.12f,0.07f,1f);
	Vector3 _ratepos=new Vector3(0.2f,0.5f,1f);
	
	Vector3 _star1pos=new Vector3(0.42f,0.64f,1f);
	Vector3 _star2pos=new Vector3(0.42f,0.64f,1f);
	Vector3 _star3pos=new Vector3(0.42f,0.64f,1f);

	/// <summary>
	/// A single style object is reused by every OnGUI pass; OnGUI resets its size, color and font
	/// each time.
	/// </summary>
	GUIStyle textStyle=new GUIStyle();
	
	// Use this for initialization
	void Start () 
	{
		// This static flag is set on every entry to this screen, and nothing in this class clears
		// it.
		levelcomplete=true;
		nextlevel=JControlledCar.currentlevel;
		unlocklevel=nextlevel;
		// Finishing level 3 gives unlocklevel 4.
		unlocklevel++;
		// Must come before the next line: showRating fills levelscore, which otherwise would still
		// be 0 when it is added to the saved Score.
		showRating();
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore);
		// The saved count only grows, so replaying an earlier level never lowers it.
		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
		print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// Same scaling as the other textures: width and height become Screen.width times the
		// authored size divided by 1280.
		level=GameObject.Find("level").guiTexture;
		buttoncalculations(level.pixelInset.width,level.pixelInset.height,1280,720);
		level.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		complete=GameObject.Find("complete").guiTexture;
		buttoncalculations(complete.pixelInset.width,complete.pixelInset.height,1280,720);
		complete.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		next=GameObject.Find("nextlevel").guiTexture;
		buttoncalculations(next.pixelInset.width,next.pixelInset.height,1280,720);
		next.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		home=GameObject.Find("home").guiTexture;	
		buttoncalculations(home.pixelInset.width,home.pixelInset.height,1280,720);
		home.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		mgames=GameObject.Find("mgames").guiTexture;
		buttoncalculations(mgames.pixelInset.width,mgames.pixelInset.height,1280,720);
		mgames.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		retry=GameObject.Find("retry").guiTexture;
		buttoncalculations(retry.pixelInset.width,retry.pixelInset.height,1280,720);
		retry.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		

		fbl=GameObject.Find("fbl").guiTexture;
		buttoncalculations(fbl.pixelInset.width,fbl.pixelInset.height,1280,720);
		fbl.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		scoretxt=GameObject.Find("score").guiTexture;
		buttoncalculations(scoretxt.pixelInset.width,scoretxt.pixelInset.height,1280,720);
		scoretxt.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		totalscoretxt=GameObject.Find("totalscore").guiTexture;
		buttoncalculations(totalscoretxt.pixelInset.width,totalscoretxt.pixelInset.height,1280,720);
		totalscoretxt.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		rewards=GameObject.Find("rewards").guiTexture;
		buttoncalculations(rewards.pixelInset.width,rewards.pixelInset.height,1280,720);
		rewards.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		lboard=GameObject.Find("lBorad").guiTexture;
		buttoncalculations(lboard.pixelInset.width,lboard.pixelInset.height,1280,720);
		lboard.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		google=GameObject.Find("google").guiTexture;
		buttoncalculations(google.pixelInset.width,google.pixelInset.height,1280,720);
		google.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		achiev=GameObject.Find("Achievements").guiTexture;
		buttoncalculations(achiev.pixelInset.width,achiev.pixelInset.height,1280,720);
		achiev.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		// Background and title are public GameObjects assigned in the editor, so they are passed
		// to iTween directly.
		iTween.FadeTo(background,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));

		iTween.FadeTo(level.gameObject,iTween.Hash("alpha",1,"time",1.2,"delay",0.4,"easetype","easeincubic"));
		iTween.FadeTo(complete.gameObject,iTween.Hash("alpha",1,"time",1.2,"delay",0.4,"easetype","easeincubic"));

		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1,"easetype","easeincubic"));
		// The title rises to viewport y 1.4, above the top edge of the 0–1 range.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",1.4,"time",1,"delay",1,"easetype","easeOutElastic"));
		
		iTween.MoveTo(home.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1.25,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1.25,"easetype","easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1.25,"easetype","easeOutQuint"));
		// The share texture moves faster than the others, taking 0.5 s instead of 1 s.
		iTween.MoveTo(fbl.gameObject,iTween.Hash("y",0.05,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("x",0.36,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("x",0.235,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(rewards.gameObject,iTween.Hash("x",0.3,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(lboard.gameObject,iTween.Hash("x",0.62,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("x",0.42,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("x",0.32,"time",0.5,"delay",1,"easetype","easeOutQuint"));


		// After 2 seconds delayrunaction sets scoreDelay, so the labels appear only after the
		// entrance tweens have started.
		Invoke("delayrunaction",2);
		InvokeRepeating("reportscore",1f,1f);

		PromiseAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);
	}
	
	void delayrunaction()
	{
		scoreDelay=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{	
			MovementControl(Input.mousePosition);
		}
	}
	/// <summary>
	/// Run as a coroutine, this hides the labels for 3 seconds and then shows them again.
	/// </summary>
	IEnumerator waitforscoredelay()
	{
		scoreDelay=false;

		yield return new WaitForSeconds(3);

		scoreDelay=true;
	}
	/// <summary>
	/// Faster runs earn more per kill on top of the base 100: up to 100 s earns +150 (3 stars),
	/// above 100 s up to 180 s earns +100 (2 stars), and above 180 s earns +50 (1 star). For
	/// example, 12 kills in 90 s gives 1200 + 1800 = 3000. A NaN time matches no branch, so
	/// levelscore stays 0.
	/// </summary>
	void showRating()
	{
		_totalSecs=JControlledCar.timeseconds;
		if(_totalSecs>100&&_totalSecs<=180){
			draw2Stars=true;
			levelscore=JControlledCar.totalzombieskilled*100+(JControlledCar.totalzombieskilled*100);
		}
		else if(_totalSecs>180) {
			draw1Stars=true;
			levelscore=JControlledCar.totalzombieskilled*100+(JControlledCar.totalzombieskilled*50);
		}
		else if(_totalSecs<=100) {
			draw3Stars=true;
			levelscore=JControlledCar.totalzombieskilled*100+(JControlledCar.totalzombieskilled*150);
		}
		// The saved Amount grows by 100 per kill whatever the rating, and it is a separate total
		// from levelscore.
		PlayerPrefs.SetInt(gameEnum.Amount,PlayerPrefs.GetInt(gameEnum.Amount)+JControlledCar.totalzombieskilled*100);
	}
	
	void OnGUI (){
		// Screen.width/35 is integer division done before the float conversion, so 1920 gives 54.
		// The next line then parses that whole number back from its text form.
		float fontsize=Screen.width/35;
		textStyle.fontSize=int.Parse(fontsize+"");
		textStyle.normal.textColor=Color.white;
		textStyle.font=scoreFont;
		if(scoreDelay)
		{
				// Label positions scale with the screen, but each box is a fixed 200x100 pixels.
				// GUI coordinates start at the top-left, unlike the bottom-left screen rectangles
				// used for the taps.
				GUI.Label(new Rect(Screen.width/2.1f,Screen.height/3,200,100),
				          ""+levelscore,textStyle);

				// Shows the running saved Amount, which showRating has already increased for this
				// run.
				GUI.Label(new Rect(Screen.width/2.1f,Screen.height/1.95f,200,100),
				          ""+PlayerPrefs.GetInt(gameEnum.Amount),textStyle);

			GUI.Label(new Rect(Screen.width/2.05f,Screen.height/1.41f,200,100),
			          ""+JControlledCar.totalzombieskilled,textStyle);
		}
	}
	void homecall()
	{
		Application.LoadLevel("Menu");
	}
	void mgamescall()
	{
	}
	void retrycall()
	{
		// The static flag is cleared before the reload.
		newsmoothfollow.showbtns=false;

		// Builds the scene name from the current level, so level 4 gives "LEVEL4"; the Loading
		// scene is then opened with that name stored in Loading.levelName.
		Loading.levelName="LEVEL"+JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}
	void nextcall()
	{
		// The increment happens just before this screen unloads, along with the flag that marks
		// the return to level selection.
		nextlevel++;
		selectedBikeData.cameFromLevelCompeter=true;
		Loading.levelName="Levelselection";
		Application.LoadLevel("Loading");

	}
	
	void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			// A negative target scale over 1 s makes the button collapse with an elastic bounce as
			// feedback.
			iTween.ScaleTo(home.gameObject,
			               iTween.Hash("x",-0.01,"y",-0.01f,
			            		   					"time",1f,
			            		   					"easetype","easeOutElastic"));
			// The delay of 1.1 s is just longer than the 1 s tween, so the shrink finishes before
			// the scene changes.
			Invoke("homecall",1.1f);
		}
		if (retry.GetScreenRect().Contains(position))
		{
			iTween.ScaleTo(retry.gameObject,
			               iTween.Hash("x",-0.01,"y",-0.01f,
			            		   					"time",1f,
			            		   					"easetype","easeOutElastic"));
			Invoke("retrycall",1.1f);
		}
		if (next.GetScreenRect().Contains(position))
		{
			iTween.ScaleTo(next.gameObject,
			               iTween.Hash("x",-0.01,"y",-0.01f,
			            		   					"time",1f,
			            		   					"easetype","easeOutElastic"));
			Invoke("nextcall",1.1f);
		}
		if (mgames.GetScreenRect().Contains(position))
		{
			
			iTween.ScaleTo(mgames.gameObject,
			               iTween.Hash("x",-0.01,"y",-0.01f,
			            		   					"time",1f,
			            		   					"easetype","easeOutElastic"));
			Invoke("mgamescall",1.1f);
			// The more-games request goes out at once, while the scheduled mgamescall does
			// nothing.
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
	}
	
	//calculation
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	void zfun()
	{
		zval=xval*ydashval;
	}
	
	/// <summary>
	/// Calling the helpers in order gives ydashval = pageres/buttonwidth and zval =
	/// pageres/buttonheight; minscreen cancels out. Both width and height must be non-zero.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
}
