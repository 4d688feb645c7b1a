/*
 * Draws a level-select grid of immediate-mode buttons on every OnGUI pass; clicking buttons 1 to 5
 * loads the scenes level1 to level5.
 */
using UnityEngine;

public class levels : MonoBehaviour
{
	private int levelcompletecheck1;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		// Columns sit at 1/6, 1/3 and 1/2 of the width (integer division), and rows sit at
		// height/8, /3.5, /2.25 and /1.6. Each button is an eighth of the screen on both axes.
		if (GUI.Button(new Rect(Screen.width / 6, Screen.height / 8, Screen.width / 8, Screen.height / 8), "LEVEL 1"))
		{
			Application.LoadLevel("level1");
		}
		if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 8, Screen.width / 8, Screen.height / 8), "LEVEL 2"))
		{
			Application.LoadLevel("level2");
		}
		if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 8, Screen.width / 8, Screen.height / 8), "LEVEL 3"))
		{
			Application.LoadLevel("level3");
		}
		if (GUI.Button(new Rect(Screen.width / 6, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8), "LEVEL 4"))
		{
			Application.LoadLevel("level4");
		}
		if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8), "LEVEL 5"))
		{
			Application.LoadLevel("level5");
		}
		// These five buttons' return values are not checked, so they are drawn but load nothing.
		GUI.Button(new Rect(Screen.width / 2, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8), "LEVEL 6");
		GUI.Button(new Rect(Screen.width / 6, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8), "LEVEL 7");
		GUI.Button(new Rect(Screen.width / 3, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8), "LEVEL 8");
		GUI.Button(new Rect(Screen.width / 2, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8), "LEVEL 9");
		GUI.Button(new Rect(Screen.width / 3, Screen.height / 1.6f, Screen.width / 8, Screen.height / 8), "LEVEL 10");
	}
}
