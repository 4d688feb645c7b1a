/*
 * Runs the pause overlay. Start sizes its retry, mute, quit, more-games and resume textures with
 * screen-width scaling and places each at fixed fractions of the screen width. While the left
 * button is held, the pointer is tested against each texture: retry reloads the current level,
 * resume hides the overlay and quit loads the Menu scene.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour
{

		public string levelName;
		bool mgamesclicked;
		GUITexture menuBg;

		GUITexture audioBtn;
		GUITexture resetBtn;
		GUITexture homeBtn;
		GUITexture mGamesBtn;
		GUITexture closeBtn;

		public Color selectedOverColor;
	
		float xval;
		float xdashval;
		float ydashval;
		float zval;



		// Use this for initialization
		void Start ()
		{
				levelName = Application.loadedLevelName;


				resetBtn = GameObject.Find ("retry").guiTexture;
				buttoncalculations(resetBtn.pixelInset.width,resetBtn.pixelInset.height,1280,720);
				// Both inset coordinates divide Screen.width, so vertical placement also follows
				// the screen's width, not its height.
				resetBtn.pixelInset = new Rect(Screen.width/2.2f, Screen.width/2.7f, Screen.width/ydashval, Screen.width/zval);


				audioBtn = GameObject.Find ("mute").guiTexture;
				buttoncalculations(audioBtn.pixelInset.width,audioBtn.pixelInset.height,1280,720);
				audioBtn.pixelInset = new Rect(Screen.width/2.3f, Screen.width/4.65f, Screen.width/ydashval, Screen.width/zval);

				homeBtn = GameObject.Find ("quit").guiTexture;
				buttoncalculations(homeBtn.pixelInset.width,homeBtn.pixelInset.height,1280,720);
				homeBtn.pixelInset = new Rect(Screen.width/2.15f, Screen.width/3.45f, Screen.width/ydashval, Screen.width/zval);

				mGamesBtn = GameObject.Find ("mgames").guiTexture;
				buttoncalculations(mGamesBtn.pixelInset.width,mGamesBtn.pixelInset.height,1280,720);
				mGamesBtn.pixelInset = new Rect(Screen.width/2.65f, Screen.width/6, Screen.width/ydashval, Screen.width/zval);

				closeBtn = GameObject.Find ("resume").guiTexture;
				buttoncalculations(closeBtn.pixelInset.width,closeBtn.pixelInset.height,1280,720);
				closeBtn.pixelInset = new Rect (Screen.width/1.4f, Screen.width/2.39f, Screen.width/ydashval, Screen.width/zval);
		}
	
		// Update is called once per frame
		void Update ()
		{
				// GetMouseButton is true on every frame the button is held, so a held press runs
				// the matching handler each frame.
				if (Input.GetMouseButton (0)) {
						MovementControl (Input.mousePosition);
				}
		}

		void MovementControl (Vector2 position)
		{
		
				if (resetBtn.GetScreenRect ().Contains (position)) {
					// LoadLevel takes effect after this frame, so the lines below still run.
					// timeScale and AudioListener.volume are global and carry into the reloaded
					// scene, so both are restored here, with volume 0 when mute.mute1 is set.
					Application.LoadLevel (Application.loadedLevel);
						Time.timeScale = 1;
						if (!mute.mute1) {
								AudioListener.volume = 1;
						} else {
								AudioListener.volume = 0;
						}
			
				}
	
				if (closeBtn.GetScreenRect ().Contains (position)) {
						Time.timeScale = 1;
						// Deactivating this object stops its Update, so the overlay ignores input
						// until something activates it again.
						gameObject.SetActive (false);
						if (!mute.mute1) {
								AudioListener.volume = 1;
						} else {
								AudioListener.volume = 0;
						}
			 
				}
				//m-games
				if (mGamesBtn.GetScreenRect ().Contains (position)) {
				}

				if (homeBtn.GetScreenRect ().Contains (position)) {
						Time.timeScale = 1; 
						Application.LoadLevel ("Menu");
						if (!mute.mute1) {
								AudioListener.volume = 1;
						} else {
								AudioListener.volume = 0;
						}
				}
				if (audioBtn.GetScreenRect ().Contains (position)) {
				}
		}

		private void xfun (float buttonwidth, float buttonheight)
		{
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
		/// The resulting size is the texture's authored inset size times Screen.width/1280, so its
		/// aspect ratio is kept; a zero authored width or height yields infinite or NaN sizes.
		/// </summary>
		private void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
		{
				xfun (buttonwidth, buttonheight);
				xdashfun (buttonwidth, pageres, minscreen);
				ydashfun (minscreen, xdashval);
				zfun ();
		}
		
		
}
