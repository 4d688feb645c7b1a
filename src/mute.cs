using UnityEngine;

public class mute : MonoBehaviour {
	public static bool mute1;
}
