/*
 * Walks this character through the waypoint transforms in order with its CharacterController, and
 * starts over after the last one. In Start the first waypoint is replaced by the object named
 * "Player".
 */
using UnityEngine;

public class MineBotAI : MonoBehaviour {
	public Transform[] waypoint;
	private int currentWaypoint = 0;
	public Transform player;
	private CharacterController character;
	public Animation anim;
	float speed = 1.5f;
	bool loop = true;

	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
		waypoint[0] = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		anim.Play("forward");
		
		if(currentWaypoint < waypoint.Length) {
			Vector3 target = waypoint[currentWaypoint].position;
			// Flattening the target to the bot's own height keeps it upright while it turns. It
			// also measures the 0.1 arrival distance horizontally only.
			target.y = transform.position.y;
			Vector3 moveDirection = target - transform.position;
			
			if(moveDirection.magnitude < 0.1f) {
				transform.position = target;
				currentWaypoint++;
			}
			else {
				transform.LookAt(target);
				character.Move(moveDirection.normalized * speed * Time.deltaTime);
			}
		}
		else if(loop) {
			currentWaypoint = 0;
		}
	}
}
