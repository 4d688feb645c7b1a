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
		Rect position = new Rect(Screen.width / 6, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		Rect position2 = new Rect(Screen.width / 3, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		Rect position3 = new Rect(Screen.width / 2, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		Rect position4 = new Rect(Screen.width / 6, (float)Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect position5 = new Rect(Screen.width / 3, (float)Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect position6 = new Rect(Screen.width / 2, (float)Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect position7 = new Rect(Screen.width / 6, (float)Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect position8 = new Rect(Screen.width / 3, (float)Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect position9 = new Rect(Screen.width / 2, (float)Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect position10 = new Rect(Screen.width / 3, (float)Screen.height / 1.6f, Screen.width / 8, Screen.height / 8);
		if (GUI.Button(position, "LEVEL 1"))
		{
			Application.LoadLevel("level1");
		}
		if (GUI.Button(position2, "LEVEL 2"))
		{
			Application.LoadLevel("level2");
		}
		if (GUI.Button(position3, "LEVEL 3"))
		{
			Application.LoadLevel("level3");
		}
		if (GUI.Button(position4, "LEVEL 4"))
		{
			Application.LoadLevel("level4");
		}
		if (GUI.Button(position5, "LEVEL 5"))
		{
			Application.LoadLevel("level5");
		}
		GUI.Button(position6, "LEVEL 6");
		GUI.Button(position7, "LEVEL 7");
		GUI.Button(position8, "LEVEL 8");
		GUI.Button(position9, "LEVEL 9");
		GUI.Button(position10, "LEVEL 10");
	}
}
