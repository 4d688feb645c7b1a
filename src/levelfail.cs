/*
 * Builds a level-failed screen. On start it finds each named GUITexture, rescales it from its
 * authored size on a 1280-wide layout to the current screen width, and tweens the elements in with
 * staggered delays while the fail-state ad is requested. Each left click is hit-tested against the
 * home, more-games and retry buttons. A hit plays a shrink animation and schedules that button's
 * scene change 1.1 seconds later. The sizing helpers share scratch fields, so each element's
 * pixelInset must be set right after its own buttoncalculations call.
 */
using UnityEngine;

public class levelfail : MonoBehaviour
{
	private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1f);

	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1f);

	private Vector3 _homepos = new Vector3(0.61f, 0.05f, 1f);

	private Vector3 _retrypos = new Vector3(0.48f, 0.05f, 1f);

	private Vector3 _mgamespos = new Vector3(0.85f, 0.05f, 1f);

	private Vector3 _nextpos = new Vector3(0.73f, 0.05f, 1f);

	private Vector3 _fbpos = new Vector3(0.42f, 0.25f, 1f);

	private Vector3 _scoretxtpos = new Vector3(0.45f, 0.45f, 1f);

	private Vector3 _totalscoretxtpos = new Vector3(0.44f, 0.35f, 1f);

	private Vector3 _scoretxtboxpos = new Vector3(0.45f, 0.43f, 1f);

	private Vector3 _totalscoretxtboxpos = new Vector3(0.45f, 0.43f, 1f);

	private Vector3 _lvltxtpos = new Vector3(0.06f, 0.75f, 1f);

	private Vector3 _lboardpos = new Vector3(0.2f, 0.07f, 1f);

	private Vector3 _googlepos = new Vector3(0.1f, 0.21f, 2f);

	private Vector3 _achpos = new Vector3(0.12f, 0.07f, 1f);

	/// <summary>
	/// Only the y component, 0.5, is read: it is the rate button's tween target in Start.
	/// </summary>
	private Vector3 _ratepos = new Vector3(0.2f, 0.5f, 1f);

	private Vector3 _star1pos = new Vector3(0.42f, 0.64f, 1f);

	private Vector3 _star2pos = new Vector3(0.42f, 0.64f, 1f);

	private Vector3 _star3pos = new Vector3(0.42f, 0.64f, 1f);

	private GUITexture background;

	private GUITexture rateUs;

	private GUITexture lboard;

	private GUITexture google;

	private GUITexture achiev;

	private GUITexture home;

	private GUITexture retry;

	private GUITexture lvlcombox;

	private GUITexture next;

	private GUITexture title;

	private GUITexture mgames;

	private GUITexture fb;

	private GUITexture lvltext;

	private GUITexture star1;

	private GUITexture star2;

	private GUITexture star3;

	private GUITexture scoretxt;

	private GUITexture totalscoretxt;

	private GUITexture scoretxtbox;

	private GUITexture totalscoretxtbox;

	/// <summary>
	/// Public static so other scripts can read it; Start sets it and unlocklevel to
	/// JControlledCar.currentlevel.
	/// </summary>
	public static int nextlevel;

	private bool draw2Stars;

	private bool draw3Stars;

	private bool draw1Stars;

	private float _totalSecs;

	private int Score;

	private int levelscore;

	public static bool levelcomplete;

	public static int unlocklevel;

	public static int maxunlocked;

	private bool mgamesclicked;

	/// <summary>
	/// Scratch results of buttoncalculations, overwritten for every element sized in Start; Start
	/// reads only ydashval and zval.
	/// </summary>
	private float xval;

	private float xdashval;

	private float ydashval;

	private float zval;

	private void Start()
	{
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		background = GameObject.Find("BG").guiTexture;
		// Stretches the background inset to the full screen size in pixels.
		background.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		rateUs = GameObject.Find("rate").guiTexture;
		// The texture's current pixel size is taken as its size on a 1280-wide layout. The 720
		// argument cancels out (see buttoncalculations), so the new inset is that size times
		// Screen.width/1280 on both axes, which keeps the aspect ratio.
		buttoncalculations(rateUs.pixelInset.width, rateUs.pixelInset.height, 1280f, 720f);
		// Height also divides Screen.width, not Screen.height, so both axes scale by the same
		// factor.
		rateUs.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		title = GameObject.Find("title").guiTexture;
		buttoncalculations(title.pixelInset.width, title.pixelInset.height, 1280f, 720f);
		title.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		next = GameObject.Find("nextlevel").guiTexture;
		buttoncalculations(next.pixelInset.width, next.pixelInset.height, 1280f, 720f);
		next.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		home = GameObject.Find("home").guiTexture;
		buttoncalculations(home.pixelInset.width, home.pixelInset.height, 1280f, 720f);
		home.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		mgames = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mgames.pixelInset.width, mgames.pixelInset.height, 1280f, 720f);
		mgames.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		retry = GameObject.Find("retry").guiTexture;
		buttoncalculations(retry.pixelInset.width, retry.pixelInset.height, 1280f, 720f);
		retry.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		fb = GameObject.Find("fb").guiTexture;
		buttoncalculations(fb.pixelInset.width, fb.pixelInset.height, 1280f, 720f);
		fb.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		scoretxt = GameObject.Find("score").guiTexture;
		buttoncalculations(scoretxt.pixelInset.width, scoretxt.pixelInset.height, 1280f, 720f);
		scoretxt.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		totalscoretxt = GameObject.Find("totalscore").guiTexture;
		buttoncalculations(totalscoretxt.pixelInset.width, totalscoretxt.pixelInset.height, 1280f, 720f);
		totalscoretxt.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		lboard = GameObject.Find("lBorad").guiTexture;
		buttoncalculations(lboard.pixelInset.width, lboard.pixelInset.height, 1280f, 720f);
		lboard.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		google = GameObject.Find("text").guiTexture;
		buttoncalculations(google.pixelInset.width, google.pixelInset.height, 1280f, 720f);
		google.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		achiev = GameObject.Find("Achievements").guiTexture;
		buttoncalculations(achiev.pixelInset.width, achiev.pixelInset.height, 1280f, 720f);
		achiev.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
		// The background drops in at once with a 0.9 s elastic ease, and the other elements follow
		// after delays from 1 to 1.75 seconds.
		iTween.MoveTo(background.gameObject, iTween.Hash("y", 0, "time", 0.9f, "delay", 0, "easetype", "easeOutElastic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1, "easetype", "easeincubic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y", 0.6, "time", 1, "delay", 1, "easetype", "easeOutElastic"));
		iTween.MoveTo(home.gameObject, iTween.Hash("y", 0.061, "time", 1, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("y", 0.061, "time", 1, "delay", 1.25, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("y", 0.061, "time", 1, "delay", 1.75, "easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject, iTween.Hash("y", 0, "time", 1, "delay", 1.5, "easetype", "easeOutQuint"));
		// google gets two tweens: y to 0.4 after 1.5 s here, and x to 0.42 after 1 s further down.
		iTween.MoveTo(google.gameObject, iTween.Hash("y", 0.4, "time", 1, "delay", 1.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject, iTween.Hash("y", 0.4, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(scoretxt.gameObject, iTween.Hash("x", 0.43, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject, iTween.Hash("x", 0.37, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("x", 0.6, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", 0.42, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("x", 0.32, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject, iTween.Hash("y", _ratepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		Invoke("delayrunaction", 3f);
	}

	private void delayrunaction()
	{
	}

	private void Update()
	{
		// GetMouseButtonDown is true only on the frame the press starts, so a held press is
		// hit-tested once.
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	private void homecall()
	{
		Application.LoadLevel("Menu");
	}

	private void mgamescall()
	{
	}

	private void retrycall()
	{
		// Clears the kill counter and reloads the same level through the Loading scene. At
		// currentlevel 3, Loading.levelName becomes "LEVEL3".
		JControlledCar.zombieskilled = 0;
		Loading.levelName = "LEVEL" + JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Each button is tested on its own, so a point inside overlapping rects triggers all of them.
	/// GetScreenRect and Input.mousePosition are both pixel coordinates from the bottom-left.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			// Shrinks the button to about zero scale over 1 s; the 1.1 s Invoke lets that finish
			// before the scene changes. Every tap schedules another call.
			iTween.ScaleTo(home.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke("homecall", 1.1f);
		}
		if (mgames.GetScreenRect().Contains(position))
		{
			iTween.ScaleTo(mgames.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke("mgamescall", 1.1f);
			// The more-games view opens at once, not after the animation.
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		if (retry.GetScreenRect().Contains(position))
		{
			iTween.ScaleTo(retry.gameObject, iTween.Hash("x", -0.01, "y", -0.01f, "time", 1f, "easetype", "easeOutElastic"));
			Invoke("retrycall", 1.1f);
		}
		if (next.GetScreenRect().Contains(position))
		{
		}
	}

	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}

	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	private void zfun()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// Traced through, xval = w/h, xdashval = w*minscreen/pageres, ydashval = pageres/w and zval =
	/// pageres/h, so minscreen drops out. A 200x100 texture on a 1920-wide screen gives ydashval
	/// 6.4 and zval 12.8, so the inset is 300x150. The helpers must run in this order because each
	/// one reads the field the previous one wrote. A zero width or height yields infinite or NaN
	/// values.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
