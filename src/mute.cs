using UnityEngine;

/// <summary>
/// The mute button of the settings and pause screens: a tap on its own texture turns the sound
/// off, the next one turns it back on. The pause screen reads mute1 when it lets the game go on.
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;

	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			mute1 = !mute1;
			AudioListener.volume = mute1 ? 0 : 1;
		}
	}
}
