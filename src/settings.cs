/*
 * Builds the settings screen. Each GUITexture is found by name and rescaled by buttoncalculations
 * from a 1280-wide layout to the current screen. iTween then fades and slides the elements in with
 * staggered delays. Each mouse press is tested against the home, share and more-games buttons, and
 * home plays a shrink tween before loading Menu. buttoncalculations leaves its results in the
 * fields ydashval and zval, which the next line reads at once. That means each call must come
 * right before the resize it feeds.
 */
using UnityEngine;
using System.Collections;
using System;

public class settings : MonoBehaviour {

	private GUITexture menuBg;
	private GUITexture BG2;
	private GUITexture setdes;
	private GUITexture title;
	private GUITexture bribevia;
	private GUITexture fb;
	private GUITexture copyright;
	private GUITexture mute;
	private GUITexture home;
	private GUITexture google;
	private GUITexture parking;
	private GUITexture dlogo;
	private GUITexture store;
	private GUITexture notSignedIn;
	private GUITexture moregames;
	private GUITexture edition;
	private bool mgamesclicked ;
	private bool rateUsclicked;
	
	private float y;
	
	public Color selectedOverColor;
	private GameObject tweenObject;

		
	private Vector3 _playPos = new Vector3(0.7f, 0.08f, 2.0f);
	private Vector3 _titlePos = new Vector3(0.585f, 0.6f, 1.0f);
	private Vector3 _parkPos = new Vector3(0.145875f, 0.7f, 1.0f);
	private Vector3 _dlogPos = new Vector3(0.145875f, 0.8f, 1.0f);
	private Vector3 _settingsPos = new Vector3(0.86f, 0.1f, 0.0f);
	private Vector3 _mGamesPos = new Vector3(0.71f, 0.1f, 0.0f);
	private Vector3 _achivementsPos = new Vector3(0.0f, 0.75f, 1.0f);
	private Vector3 _lBoardsPos = new  Vector3(0.28f, 0.75f, 1.0f);
	private Vector3 _googlePos = new Vector3(0.09f, 0.8f, 1.0f);
	private Vector3 _storePos = new Vector3(0.57f, 0.08f, 1.0f);
	private Vector3 _noadPos = new Vector3(0.88f, 0.88f, 1.0f);
	private Vector3 _boxpos = new Vector3(0.4f, 0.05f, 0f);
	/// <summary>
	/// Set by showBtn 1.5 seconds after OnGUI first starts it.
	/// </summary>
	private bool nowShowBtn ;
		/// <summary>
		/// The xval to zval fields carry intermediate results between the helper steps of
		/// buttoncalculations.
		/// </summary>
		private float xval;
		private float xdashval;
		private float ydashval ; 
	 	private float zval;
	// Use this for initialization
	void Start () {		
		menuBg = GameObject.Find ("menubg").guiTexture ;
		menuBg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		BG2 = GameObject.Find ("BG2").guiTexture ;
		// The current inset size of BG2 is passed in, so the size set in the scene acts as its
		// size on a 1280-wide screen.
		buttoncalculations(BG2.pixelInset.width, BG2.pixelInset.height,1280,720);
		BG2.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		setdes = GameObject.Find ("promiseapp").guiTexture ;
		buttoncalculations(setdes.pixelInset.width, setdes.pixelInset.height,1280,720);
		setdes.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		title = GameObject.Find ("title").guiTexture ;
		buttoncalculations(title.pixelInset.width, title.pixelInset.height,1280,720);
		title.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		bribevia = GameObject.Find ("bribevia").guiTexture ;
		buttoncalculations(bribevia.pixelInset.width, bribevia.pixelInset.height,1280,720);
		bribevia.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		copyright= GameObject.Find ("copyright").guiTexture ;
		buttoncalculations(copyright.pixelInset.width, copyright.pixelInset.height,1280,720);
		copyright.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		moregames= GameObject.Find ("mgames").guiTexture ;
		buttoncalculations(moregames.pixelInset.width, moregames.pixelInset.height,1280,720);
		moregames.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		mute = GameObject.Find ("mute").guiTexture ;
		buttoncalculations(mute.pixelInset.width, mute.pixelInset.height,1280,720);
		mute.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		fb = GameObject.Find ("fb").guiTexture ;
		buttoncalculations(fb.pixelInset.width, fb.pixelInset.height,1280,720);
		fb.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		home = GameObject.Find ("home").guiTexture ;
		buttoncalculations(home.pixelInset.width, home.pixelInset.height,1280,720);
		home.guiTexture.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
		// Delays stagger the entrance: background at 0.2 s, title at 1 s, BG2 at 1.1 s, buttons at
		// 1.5 s and setdes at 1.6 s.
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
		iTween.FadeFrom(title.gameObject,iTween.Hash("a",0,"time",1,"delay",1,"easetype","easeOutQuint"));
		// MoveFrom starts BG2 at y 2 and slides it back to its placed position. The MoveTo calls
		// below instead slide buttons to fixed heights in the 0 to 1 screen space that GUITexture
		// positions use.
		iTween.MoveFrom(BG2.gameObject,iTween.Hash("y",2,"time",1,"delay",1.1,"easetype","easeOutQuint"));
		iTween.FadeFrom(setdes.gameObject,iTween.Hash("a",0,"time",1,"delay",1.6,"easetype","easeOutQuint"));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.07,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",0.07,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(copyright.gameObject,iTween.Hash("y",0.3,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(mute.gameObject,iTween.Hash("y",0.07,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(bribevia.gameObject,iTween.Hash("y",0.4,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",0.07,"time",1,"delay",1.5,"easetype","easeOutQuint"));
		
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
	}
	
		// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	void homecall()
	{
		Application.LoadLevel("Menu");
	}
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{
			// The tween takes 1 s and Invoke fires homecall at 1.05 s, so Menu loads just after
			// the shrink ends. Invoke finds homecall by its string name, so renaming the method
			// breaks this call.
			iTween.ScaleTo(home.gameObject,iTween.Hash("x",-0.01,"y",-0.01f,"time",1f,"easetype","easeOutElastic"));
			Invoke("homecall",1.05f);
		}
		if(fb.GetScreenRect().Contains(position))
		{
			IntegerMoreGames.Share();
		}
		if(moregames.GetScreenRect().Contains(position))
		{
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
	}

	void OnGUI()
	{
		// OnGUI can run more than once per frame, and each run starts another showBtn coroutine.
		StartCoroutine(showBtn());
		if (nowShowBtn)
		{
			
		}		
	}
	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn = true;
		
	}
	void xfun(float buttonwidth, float buttonheight)
	{
		xval =  buttonwidth / buttonheight;	
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth*minscreen / pageres;
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval =  minscreen / xdashval;
	}
	void zfun()
	{
		zval =  xval * ydashval; 
	}
	/// <summary>
	/// With inset width w and height h, xval is w/h and xdashval is w*720/1280. ydashval is then
	/// 1280/w and zval is 1280/h, because minscreen cancels out. The new size is therefore the old
	/// size times Screen.width/1280, with the aspect ratio kept. For example, 200 by 100 on a
	/// 1920-wide screen gives ydashval 6.4, zval 12.8 and a new size of 300 by 150. A zero width or
	/// height makes the float divisions infinite or NaN.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
}
