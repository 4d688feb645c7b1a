/*
 * Moves an object along its waypoints at speed units per second, switching to the next target once
 * within waypointRadius. After the last waypoint it wraps to the first, and unless loop is set it
 * disables itself so Update stops. Start also resets the four static trigger flags, and in the
 * editor it draws each waypoint and the path between them.
 */
using UnityEngine;

public class wpobstacle : MonoBehaviour {
	
	public float waypointRadius = 1.0f;
	public float speed = 2.0f;

	public Transform[] waypoints;
	public bool loop = false;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;

	private bool isstart;
	/// <summary>
	/// Shared by every instance, and reset to false whenever any instance starts.
	/// </summary>
	public static bool bus1trigger ;
	public static bool bus4trigger;
	public static bool bus3trigger;
	public static bool bus2trigger;
	// Use this for initialization
	void Start () {
	_transform = transform;
	targetwaypoint = 0;
	isstart = false;
		
		bus1trigger= false;
		bus2trigger= false;
		bus3trigger= false;
		bus4trigger= false;
	}
	
	// Update is called once per frame
	void Update () {
		// Needs at least one waypoint assigned, since index 0 is read on the first frame.
		if (Vector3.Distance (_transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {
			targetwaypoint++;
			if (targetwaypoint >=waypoints.Length )
			{
				targetwaypoint =  0;
				if(loop ==false)
				{
					enabled = false ;
				}
			}
		}
		// MoveTowards never overshoots. At speed 2 and a 0.02 s frame it steps 0.04 units.
		_transform.position = Vector3.MoveTowards (_transform.position,waypoints[targetwaypoint].position, Time.deltaTime * speed);
	}
	
	
	public void OnDrawGizmos()
	{

		if (waypoints == null)
		{
			return ;
		}
		for (int  _point = 0; _point < waypoints.Length; _point++) 
		{
			Gizmos.color = new Color(0.9f,0.0f,0.0f,0.3f);
			Gizmos.DrawSphere(waypoints[_point].position , waypointRadius) ;
			Gizmos.color = Color.red; 
			Vector3 pointPos = waypoints[_point].position ;
			if(_point >0)
			{
				Vector3 prepointPos = waypoints[_point-1].position;
				Gizmos.DrawLine(prepointPos, pointPos);
			}
		}

		
	}
	
}
