/*
 * Shows a loading screen and then loads the level named in the static levelName. Start sizes the
 * text, background and wheel base from the screen size, Update turns the angle, and OnGUI uses
 * that angle to draw a spinning wheel. A coroutine started in Start loads the level after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
 
	public static string levelName = string.Empty;
	private GUITexture bgtexture;
	private float angle = 10f;
 	public Texture2D wheelTexture;
 	private GUITexture wheelbase;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private GUIText loadingtext;
	private float min;
	private Vector2 deltaPivot = Vector2.zero;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
 
	void Start ()
	{	
		loadingtext=GameObject.Find("loadText").guiText;
		loadingtext.pixelOffset=new Vector2(Screen.width/2.2f,Screen.width/10);
		
		bgtexture=GameObject.Find("wheel").guiTexture;
		bgtexture.guiTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		wheelPosition = new Rect(Screen.width/1.45f,Screen.width/2.22f,Screen.width/15, Screen.width/15);
		// Subtracting from Screen.height turns a top-left GUI coordinate into a bottom-left screen
		// coordinate.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * .5f,Screen.height - wheelPosition.y - wheelPosition.height * .52f);
		wheelbase=GameObject.Find("wheelbase").guiTexture;
		// Scales the wheel base's current inset against a 1280 by 720 reference. For example, a
		// 128x64 inset gives xval 2, xdashval 72, ydashval 10 and zval 20.
		buttoncalculations(wheelbase.pixelInset.width,wheelbase.pixelInset.height,1280,720);
		wheelbase.guiTexture.pixelInset=new Rect(Screen.width/2.4f,Screen.height/5,Screen.width/ydashval/1.5f,Screen.width/zval/1.5f);
		StartCoroutine(wait());
	}
 
	void Update ()
	{	angle += 100 * Time.deltaTime; 
		float p = Application.GetStreamProgressForLevel(levelName);
		if(min<=p)
		{min=min+1;}
		if(Application.GetStreamProgressForLevel(levelName)==1)
		{
			
		}
	}
	
	void OnGUI() {
		// The matrix is restored afterwards so the rotation affects only the wheel.
		var matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
 		GUI.DrawTexture(wheelPosition, wheelTexture);
		GUI.matrix = matrix;
	}
	IEnumerator wait()
	{
		// Loading starts one second after Start, whatever the stream progress.
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(levelName);
	}
	void xfun(float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){	
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	void ydashfun(float minscreen,float xdashval){
		ydashval=minscreen/xdashval;
	}
	void zfun(){
		zval=xval*ydashval;	
	}
	//used to call the functions xfun(),xdashfun(),ydashfun(),zfun() for calculations
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth, buttonheight);	
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
