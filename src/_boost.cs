/*
 * Pulses this GUITexture's alpha forever by running FadeTime down to 1 and back up to 4.9 at ten
 * units a second.
 */
using UnityEngine;

public class _boost : MonoBehaviour {

	public float FadeTime = 2;
	private float FadeMax;
	
	private bool fadein;
	private bool fadeout;
	
	
	void Start () 
	{
		FadeMax=FadeTime;
		fadein=true;
	}
	
	void Update(){
		fadeIn();
	}
	
	void fadeIn(){
		
		Color col = guiTexture.color;
		// InverseLerp clamps to 0–1. With FadeTime starting at 2, alpha dips to 0.5 and stays at 1
		// whenever FadeTime is above 2.
		float a = Mathf.InverseLerp(0, 1, FadeTime / FadeMax);
		col.a = a;
		guiTexture.color = col;
		
		if(fadein){
			FadeTime  -= Time.deltaTime*10;
			if(FadeTime<=1){
				fadein=false;
			}
		}else{
			FadeTime  += Time.deltaTime*10; 
			if(FadeTime>=4.9f){
				fadein=true;
			}
		}
		
	}
}
