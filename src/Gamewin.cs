/*
 * Builds and animates a results screen over the finished level: it reads the current level, finds
 * named GUITexture objects, resizes each for the current screen, and slides or fades them into
 * place with iTween. Each texture's size comes from buttoncalculations, which writes ydashval and
 * zval into shared fields; the next line reads them, so every call must be followed at once by the
 * matching pixelInset assignment before the next texture is measured. After setup it shows an ad.
 * Update then routes each left click or touch to MovementControl, where only the home and share
 * textures act.
 */
using UnityEngine;

public class Gamewin : MonoBehaviour 
{
	GUITexture background;
	GUITexture BG2;
	GUITexture rateUs;

	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;

	GUITexture home;
	GUITexture retry;
	GUITexture lvlcombox;
	GUITexture next;

	GUITexture title;
	GUITexture mgames;
	GUITexture fbg;
	GUITexture lvltext;

	GUITexture star1;
	GUITexture star2; 
	GUITexture star3; 

	GUITexture scoretxt;
	GUITexture totalscoretxt;
	GUITexture scoretxtbox;
	GUITexture totalscoretxtbox;

	GUITexture notSignedIn;

	public Texture2D GsignedIn;

	/// <summary>
	/// Static, so other scripts can read it after this screen starts; Start sets it to the level
	/// just played.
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

	bool mgamesclicked;

	Vector3 _titlePos=new Vector3(0.12f,0.79f,1f);
	Vector3 _lvlconboxpos=new Vector3(0.01f,0.079f,1f);
	Vector3 _homepos=new Vector3(0.61f,0.05f,1f);
	Vector3 _retrypos=new Vector3(0.48f,0.05f,1f);
	Vector3 _mgamespos=new Vector3(0.85f,0.05f,1f);
	Vector3 _nextpos=new Vector3(0.73f,0.05f,1f);
	Vector3 _fbgpos=new Vector3(0.42f,0.25f,1f);
	Vector3 _scoretxtpos=new Vector3(0.45f,0.45f,1f);
	Vector3 _totalscoretxtpos=new Vector3(0.44f,0.35f,1f);
	Vector3 _scoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _totalscoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _lvltxtpos=new Vector3(0.06f,0.75f,1f);
	
	Vector3 _lboardpos=new Vector3(0.2f,0.07f,1f);
	Vector3 _googlepos=new Vector3(0.1f,0.21f,2f);
	Vector3 _achpos=new Vector3(0.12f,0.07f,1f);
	/// <summary>
	/// Only the y of this vector is read, as the height the rate button slides to in Start.
	/// </summary>
	Vector3 _ratepos=new Vector3(0.2f,0.5f,1f);

	Vector3 _star1pos=new Vector3(0.42f,0.64f,1f);
	Vector3 _star2pos=new Vector3(0.42f,0.64f,1f);
	Vector3 _star3pos=new Vector3(0.42f,0.64f,1f);

	// Use this for initialization
	void Start () 
	{
		// Unlike the level-complete screen, unlocklevel is not advanced here; both values equal
		// the level just played.
		nextlevel=JControlledCar.currentlevel;
		unlocklevel=nextlevel;

		// GameObject.Find returns null when no object has this name, so a renamed scene object
		// throws on the guiTexture access.
		background=GameObject.Find("BG").guiTexture;
		// The background alone is stretched to the full screen rather than scaled from its
		// authored size.
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);

		BG2=GameObject.Find("BG2").guiTexture;
		// The authored inset size goes in with a 1280-wide reference; the results land in ydashval
		// and zval.
		buttoncalculations(BG2.pixelInset.width,BG2.pixelInset.height,1280,720);
		// Width becomes Screen.width/ydashval and height Screen.width/zval, which keeps the
		// texture's aspect ratio. A 200x100 texture on a 1920-wide screen becomes 300x150.
		BG2.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		rateUs=GameObject.Find("rate").guiTexture;
		buttoncalculations(rateUs.pixelInset.width,rateUs.pixelInset.height,1280,720);
		rateUs.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		title=GameObject.Find("title").guiTexture;
		buttoncalculations(title.pixelInset.width,title.pixelInset.height,1280,720);
		title.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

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


		fbg=GameObject.Find("fbg").guiTexture;
		buttoncalculations(fbg.pixelInset.width,fbg.pixelInset.height,1280,720);
		fbg.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		scoretxt=GameObject.Find("score").guiTexture;
		buttoncalculations(scoretxt.pixelInset.width,scoretxt.pixelInset.height,1280,720);
		scoretxt.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		totalscoretxt=GameObject.Find("totalscore").guiTexture;
		buttoncalculations(totalscoretxt.pixelInset.width,totalscoretxt.pixelInset.height,1280,720);
		totalscoretxt.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		
		lboard=GameObject.Find("lBorad").guiTexture;
		buttoncalculations(lboard.pixelInset.width,lboard.pixelInset.height,1280,720);
		lboard.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		google=GameObject.Find("google").guiTexture;
		buttoncalculations(google.pixelInset.width,google.pixelInset.height,1280,720);
		google.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		achiev=GameObject.Find("Achievements").guiTexture;
		buttoncalculations(achiev.pixelInset.width,achiev.pixelInset.height,1280,720);
		achiev.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);

		// Delays stagger the entrance: the background fades from 0.2 s, and most textures start
		// moving at 1 s.
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));

		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1,"easetype","easeincubic"));
		// Only y is given, so the title keeps its x and rises to 0.48 of the viewport with an
		// elastic overshoot.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",0.48,"time",1,"delay",1,"easetype","easeOutElastic"));

		iTween.MoveTo(home.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1,"easetype","easeOutQuint"));
		// Retry and next settle at viewport y 0, while home and more-games stop at 0.05.
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",0,"time",1,"delay",1.25,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("y",0.05,"time",1,"delay",1.75,"easetype","easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",0,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(fbg.gameObject,iTween.Hash("y",0.22,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		// These tweens move only x, sliding the score and total textures in horizontally.
		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("x",0.43,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("x",0.37,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(lboard.gameObject,iTween.Hash("x",0.6,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("x",0.42,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("x",0.32,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(rateUs.gameObject,iTween.Hash("y",_ratepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		PromiseAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);
		// delayrunaction is empty, so this scheduled call has no effect.
		Invoke("delayrunaction",3);

	}

	void delayrunaction()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Fires once on the frame the left button or a touch goes down, not while it is held.
		if (Input.GetMouseButtonDown(0))
		{	
			MovementControl(Input.mousePosition);
		}
	}
	
	void MovementControl(Vector2 position)
	{
		// The checks are separate ifs, so a tap inside overlapping rectangles triggers every
		// matching action. GetScreenRect and mousePosition both measure pixels from the
		// bottom-left corner.
		if (home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		if (fbg.GetScreenRect().Contains(position))
		{
			// The share button acts at once, with no press animation.
			IntegerMoreGames.Share();
		}
		if (mgames.GetScreenRect().Contains(position))
		{
		}
	}

		//calculation
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	
	/// <summary>
	/// xval is the texture's width-to-height ratio; a zero height gives a float division by zero.
	/// </summary>
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	
	/// <summary>
	/// The parameter hides the field of the same name, but buttoncalculations passes the field's
	/// value, so the result is the same.
	/// </summary>
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	void zfun()
	{
		zval=xval*ydashval;
	}

	/// <summary>
	/// The four helpers must run in this order, because each reads fields set by the one before.
	/// Together they give ydashval = pageres/buttonwidth and zval = pageres/buttonheight, so
	/// minscreen cancels out. For a 200x100 texture: xval 2, xdashval 112.5, ydashval 6.4, zval
	/// 12.8.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
}
