/*
 * Tracks hits on one zombie and lets it attack the player. Each frame Update notes the first empty
 * grab point within 3 units and, within 1.75 units of playercollider, turns off MineBotAI to
 * attack while alive. OnTriggerEnter counts bullet hits in i against the limit j, telling bullets
 * apart by clone name. Reaching j sets bullethit and starts deadanimation, and sphere bullets also
 * pay 100 into JControlledCar.amount and raise the kill counters. Once bullethit is set, attacks
 * stop and MineBotAI is never re-enabled.
 */
using UnityEngine;
using System.Collections;

public class zombiehit : MonoBehaviour {
	public Animation animat; 
	private GameObject grab;
	private GameObject destination;
	private float distance;
	/// <summary>
	/// Becomes true once the death branch runs; it guards the reward and stops attacks.
	/// </summary>
	private bool bullethit;
	private GameObject pointscontainer;
	private GameObject grabpoint;
	private int i;
	private ParticleEmitter bloodeffect;
	/// <summary>
	/// Hits needed to kill, set from outside; i counts hits taken and is compared against it.
	/// </summary>
	public int j;
	private GameObject playercollider;
	private int hitanim;
	public AudioClip bloodsoud;
	private float zdistance;
	private string str;
	private int grabfound;
	private float time;

	void Start () {
				playercollider=GameObject.Find("playercollider");
				bloodeffect=GameObject.Find("Blood_Splatter").particleEmitter;
				destination = GameObject.Find("playercollider");	
				pointscontainer=GameObject.Find("grabpoints");		
				bullethit=false;
				i= 0;
				grabfound=0;
				// Integer Random.Range excludes the maximum, so hitanim is 1 or 2, choosing
				// zombi_Attack1 or zombi_Attack2.
				hitanim=Random.Range(1,3);		
	}
	
	void Update () {


		foreach(Transform point in pointscontainer.transform)
		{
			zdistance=Vector3.Distance(transform.position, point.transform.position);
			// grabfound stays 1 after the first match, so str keeps the name of the first
			// childless point found within 3 units.
			if(zdistance <=3 && grabfound ==0)
			{
				if(point.transform.childCount ==0)
				{
					str=point.transform.name;
					grabfound=grabfound+1;
				}
				else
				{
					grabfound = 0;
					zdistance=4;
				}
					
			}
	
		}

		distance = Vector3.Distance( transform.position, destination.transform.position);
		// Within 1.75 units the zombie attacks while alive; once dead it only hides hurteffect.
		if(  distance <=1.75f){
			// A heavy bullet can push i past j, so a dead zombie is i >= j.
			if(i < j)
			{
				zombieattack();
				JControlledCar.hurteffect.gameObject.SetActive(true);
			}
			else
			{
				JControlledCar.hurteffect.gameObject.SetActive(false);
			}
		}
		else if(!bullethit)
			GetComponent<MineBotAI>().enabled=true;
		
	}

	/// <summary>
	/// Called every frame in range; MineBotAI stays off until Update sees the player beyond 1.75
	/// units while alive.
	/// </summary>
	void zombieattack()
	{
		GetComponent<MineBotAI>().enabled=false;
		if(!bullethit)
		{
			animat.Play("zombi_Attack"+hitanim);
			time=Time.fixedTime;
			// Damage lands only on frames whose Time.fixedTime is an exact multiple of 0.5, e.g.
			// 1.5 passes and 1.52 does not.
			if(time %0.5f ==0)
				JControlledCar.health--;
		}
	}

	/// <summary>
	/// Sets the global Time.timeScale to 0.5 for 2 scaled seconds, about 4 real seconds, then
	/// restores 1.
	/// </summary>
	IEnumerator waitaftergrab()
	{
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (2);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Plays death1 or death2, then removes the object about 7 scaled seconds later: 6 waited plus
	/// the 1 second Destroy delay.
	/// </summary>
	IEnumerator deadanimation()
	{
		print("dead");
		GetComponent<MineBotAI>().enabled=false;
		GetComponent<CharacterController>().enabled=false;
		animat.Play("death"+Random.Range(1,3));

		yield return new WaitForSeconds (6);
		Destroy(gameObject,1f);
	}
	void OnTriggerEnter(Collider col)
	{
		// Bullets are told apart by clone name; sphere1 to sphere5 add 1 to 5 hits, and sphere6
		// adds 5.
		if (col.gameObject.name == "sphere1(Clone)") {
						// A new AudioSource is added on every such hit before the blood sound
						// plays.
						gameObject.AddComponent<AudioSource>();
						GetComponent<AudioSource>().clip = bloodsoud;
						GetComponent<AudioSource>().PlayOneShot (bloodsoud);
						

						print ("shots" + i);
						// The bullet object destroyed is the one held in shoot.bulletshot.
						Destroy (shoot.bulletshot);
						// Spawns a copy of the Blood_Splatter emitter at the zombie and starts it
						// emitting.
						ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
						part.emit = true;
						// Once i equals j no further hits are added; a larger step can still carry
						// i past j.
						if (i != j) {
								i++;
								animat.Play ("zombi_hit reaction2");

								
						}
						// bullethit makes the kill and its reward run once even if more bullets
						// arrive.
						if (j <= i && bullethit == false) {
								bullethit = true;
								animat.Stop ();
								StartCoroutine (deadanimation ());
								JControlledCar.amount+=100;
								// Raises the saved PlayerPrefs kill count, which reads 0 when the
								// key is absent, plus the session and total counters.
								PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
								JControlledCar.zombieskilled++;
								JControlledCar.totalzombieskilled++;
								
						
								


								

						}
				}


		// This bullet adds one hit and never pays money or kill stats.
		if (col.gameObject.name == "AS_Bullet(Clone)") {

						print ("shots" + i);
						ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
						part.emit = true;
						if (i != j) {
								i++;
								animat.Play ("zombi_hit reaction2");
			
								
						}
						// Death still runs through bullethit, so a later sphere hit pays nothing
						// for this zombie.
						if (j <= i && bullethit == false) {
								bullethit = true;
								animat.Stop ();
								StartCoroutine (deadanimation ());

						}			


				}

		if (col.gameObject.name == "sphere2(Clone)") {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = bloodsoud;
			GetComponent<AudioSource>().PlayOneShot (bloodsoud);
			
			print ("shots" + i);
			Destroy (shoot.bulletshot);
			ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
			part.emit = true;
			if (i != j) {
				// Worked example: j = 3, i = 2; this adds 2, so i = 4 and j <= i starts the death.
				i=i+2;
				animat.Play ("zombi_hit reaction2");
				
				
			}
			if (j <= i && bullethit == false) {
				bullethit = true;
				animat.Stop ();
				StartCoroutine (deadanimation ());
				JControlledCar.amount+=100;
				PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
				JControlledCar.zombieskilled++;
				JControlledCar.totalzombieskilled++;
				
			}
		}
		if (col.gameObject.name == "sphere3(Clone)") {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = bloodsoud;
			GetComponent<AudioSource>().PlayOneShot (bloodsoud);
			
			print ("shots" + i);
			Destroy (shoot.bulletshot);
			ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
			part.emit = true;
			if (i != j) {
				i=i+3;
				animat.Play ("zombi_hit reaction2");
				
				
			}
			if (j <= i && bullethit == false) {
				bullethit = true;
				animat.Stop ();
				StartCoroutine (deadanimation ());
				JControlledCar.amount+=100;
				PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
				JControlledCar.zombieskilled++;
				JControlledCar.totalzombieskilled++;
				
			}
		}
		if (col.gameObject.name == "sphere4(Clone)") {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = bloodsoud;
			GetComponent<AudioSource>().PlayOneShot (bloodsoud);
			
			print ("shots" + i);
			Destroy (shoot.bulletshot);
			ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
			part.emit = true;
			if (i != j) {
				i=i+4;
				animat.Play ("zombi_hit reaction2");
				
				
			}
			if (j <= i && bullethit == false) {
				bullethit = true;
				animat.Stop ();
				StartCoroutine (deadanimation ());
				JControlledCar.amount+=100;
				PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
				JControlledCar.zombieskilled++;
				JControlledCar.totalzombieskilled++;
				
			}
		}
		if (col.gameObject.name == "sphere5(Clone)") {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = bloodsoud;
			GetComponent<AudioSource>().PlayOneShot (bloodsoud);
			
			print ("shots" + i);
			Destroy (shoot.bulletshot);
			ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
			part.emit = true;
			if (i != j) {
				i=i+5;
				animat.Play ("zombi_hit reaction2");
				
				
			}
			if (j <= i && bullethit == false) {
				bullethit = true;
				animat.Stop ();
				StartCoroutine (deadanimation ());
				JControlledCar.amount+=100;
				PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
				JControlledCar.zombieskilled++;
				JControlledCar.totalzombieskilled++;
				
			}
		}
		if (col.gameObject.name == "sphere6(Clone)") {
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = bloodsoud;
			GetComponent<AudioSource>().PlayOneShot (bloodsoud);
			
			print ("shots" + i);
			Destroy (shoot.bulletshot);
			ParticleEmitter part = (ParticleEmitter)Instantiate (bloodeffect, transform.position, Quaternion.identity);
			part.emit = true;
			
			if (i != j) {
				i=i+5;
				animat.Play ("zombi_hit reaction2");
				
				
			}
			if (j <= i && bullethit == false) {
				bullethit = true;
				animat.Stop ();
				StartCoroutine (deadanimation ());
				JControlledCar.amount+=100;
				PlayerPrefs.SetInt(gameEnum.Zombieskilled,PlayerPrefs.GetInt(gameEnum.Zombieskilled)+1);
				JControlledCar.zombieskilled++;
				JControlledCar.totalzombieskilled++;
				
				
			}
		}
	}
}
