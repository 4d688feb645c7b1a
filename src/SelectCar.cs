/*
 * Runs a bike-selection screen that slides the Bikes object along x with iTween. Raycast clicks on
 * objects named "nxt" and "prev" and the OnGUI buttons both drive it, and all of them share the
 * static clickCount as the shown index. Holding the mouse over the "home" texture loads the Menu
 * scene.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {

	GUITexture backBg;
	GUITexture title;
	Transform bg1;
	public GameObject Bikes;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	public int totalBikes = 5;
	float[] num = new float[4];
	int[] numbers={1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	
	public int increase = 0;
	public string selectedCar;
	public Color selectedOverColor;
	public GUIStyle prev, next,prev1;
	void Start () {
		
		backBg = GameObject.Find("home").guiTexture;		
		backBg.pixelInset = new Rect(0f,0f, Screen.width/9,Screen.width / 10);
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0f,0f, Screen.width / 5,Screen.width / 19);
		
		bg1 = GameObject.Find("bgcube").transform;
		
		float scaleX=bg1.transform.localScale.x;
		float scaleY=bg1.transform.localScale.y;
		
		scaleX = Screen.width;
		scaleY = Screen.height;
	}

	/// <summary>
	/// Being static, it is shared by every instance and keeps its value across scene loads; Update
	/// and OnGUI both change it.
	/// </summary>
	public static int clickCount=0;
	
	void Update () {


		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.name == "nxt" && clickCount<5 )
				{
					clickCount=clickCount+1;
					// At x 0 the carousel is at its start, so the index resets to 1 whatever it
					// was. The target is then clickCount × -increase: with increase 100 and index
					// 2, Bikes moves to x -200.
					if (Bikes.transform.position.x==0)
					{
						clickCount=1;
					}

					
					if (Bikes.transform.position.x > -300)
					{
						
						iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*-increase, "time" , 0.1));
						
					}
				}
				
				
				if (hit.transform.name == "prev")
				{
					
					if (Bikes.transform.position.x != 0)
					{
						clickCount=clickCount-1;
						
						// At index 0 this moves Bikes back to x 0. Otherwise it steps one increase
						// to the right from where Bikes is now, not from an index-based target.
						if(clickCount<1)
						{
							iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*increase, "time" , 0.1));
						}
						else
						{
							iTween.MoveTo(Bikes, iTween.Hash("x", (Bikes.transform.position.x)+increase, "time" , 0.1));
						
						}
					}
				} 
			}
			
			
		}
		
		
		if (Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		
		prev1.normal.background = Resources.Load("prev1") as Texture2D;


	}
	
	void MovementControl(Vector2 position)
	{
		
		if (backBg.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
	}
	
	void OnGUI()
	{
		


		if(clickCount==0)
		{
			// At the first bike this draws the prev1 style in place of prev, and pressing it does
			// nothing.
			if(GUI.Button(new Rect(Screen.width/2.6f,Screen.height/1.33f,Screen.width/15,Screen.width/15),"\t", prev1))
			{
				
			}
			
			
			
		}
		
		// With totalBikes 5 the next button shows for clickCount 0 to 3, so this button stops once
		// the index reaches 4.
		if (clickCount<totalBikes-1)
		{
			if(GUI.Button(new Rect(Screen.width/1.3f,Screen.height/1.33f,Screen.width/15,Screen.width/15),string.Empty, next))
			{
				clickCount=clickCount+1;
				if (Bikes.transform.position.x==0)
				{
					clickCount=1;
				}
				
				
				
				if (Bikes.transform.position.x != -300)
				{
					
					iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*-increase, "time" , 0.5f));
					
				}
				
				
				
				
			}
			
		}
		
		
		
		if (clickCount>0)
		{
			if(GUI.Button(new Rect(Screen.width/6,Screen.height/1.33f,Screen.width/15,Screen.width/15),"\t", prev))
			{
				
				if (Bikes.transform.position.x != 0)
				{
					clickCount=clickCount-1;
					
					if(clickCount<1)
					{
						iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*increase, "time" , 0.5));
					}
					else
					{
						iTween.MoveTo(Bikes, iTween.Hash("x", (Bikes.transform.position.x)+increase, "time" , 0.5f));
						
					}
				}
				
				
				
			}
		}
	}
}
