using UnityEngine;

public class gameEnum : MonoBehaviour {
    public static string Score = "Score";
    public static string LevelsUnlocked = "LevelsUnlocked";
    public static string Gun2unlocked          = "bike1data2";//gun id 
    public static string Gun3unlocked          = "bike1data3";//gun id
    public static string Gun4unlocked         = "bike1data4";//gun id
    public static string Gun5unlocked         = "bike1data5";//gun id
    public static string Gun6unlocked         = "bike1data6";//gun id
    public static string Zombieskilled        = "killedzombies";
    public static string gplusclicked        = "false";
       public static string Amount = "Amount";
	// Use this for initialization
	void Start () {
	
	}


}
