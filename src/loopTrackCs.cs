/*
 * Keeps two track pieces leapfrogging ahead of a car along z. Whenever the car passes one piece by
 * a margin, the other piece is moved 430 units beyond it. bool3 and bool2 alternate so that each
 * piece moves once per cycle.
 */
using UnityEngine;

public class loopTrackCs : MonoBehaviour
{
	public Transform car;

	public GameObject loopTrack;

	public GameObject loopTrack1;

	private bool bool1 = true;

	private bool bool2;

	private bool bool3;

	private bool track3Bool;

	private bool track4Bool;

	private GameObject[] TrackGroup1 = new GameObject[0];

	private GameObject[] TrackGroup2 = new GameObject[2];

	private int tnum0;

	private int tnum1 = 1;

	private int buildDistance = 100;

	private float speed;

	private float limitToCreatTrack = 50f;

	private float tempLength = 430f;

	private void Start()
	{
		// Pushes the first piece 430 units forward before the pair is formed.
		loopTrack.transform.position = new Vector3(loopTrack.transform.position.x, loopTrack.transform.position.y, loopTrack.transform.position.z + tempLength);
		TrackGroup2[0] = loopTrack;
		TrackGroup2[1] = loopTrack1;
		bool1 = false;
		bool3 = true;
	}

	private void Update()
	{
		float behindCarZ = car.transform.position.z - 150f;
		// behindCarZ >= z - 50 means car z >= piece z + 100. With piece 0 at 430, the car reaching
		// 530 moves piece 1 to 860, and reaching 960 then moves piece 0 to 1290.
		if (!bool1 && bool3 && behindCarZ >= TrackGroup2[tnum0].transform.position.z - limitToCreatTrack)
		{
			TrackGroup2[tnum1].transform.position = new Vector3(TrackGroup2[tnum0].transform.position.x, TrackGroup2[tnum0].transform.position.y, TrackGroup2[tnum0].transform.position.z + tempLength);
			bool2 = true;
			bool3 = false;
		}
		if (bool2 && behindCarZ >= TrackGroup2[tnum1].transform.position.z - limitToCreatTrack)
		{
			TrackGroup2[tnum0].transform.position = new Vector3(TrackGroup2[tnum1].transform.position.x, TrackGroup2[tnum1].transform.position.y, TrackGroup2[tnum1].transform.position.z + tempLength);
			bool3 = true;
			bool2 = false;
		}
		speed = 1f;
	}
}
