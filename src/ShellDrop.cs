/*
 * Plays a random clip from Sounds and spawns ParticleHit for three seconds whenever this object
 * collides. Start caches the AudioSource only if clips exist, and an uncached source turns off all
 * sound handling.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]

public class ShellDrop : MonoBehaviour {
	private AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;
	
	void Start () {
		if(audio && Sounds != null && Sounds.Length > 0) { 
			audiosource = audio; 
		}	
	}

	void Update () {
		if (audiosource && Sounds != null && Sounds.Length > 0) { 
			// Pitch tracks time scale but never drops below 0.5.
			audiosource.pitch = Time.timeScale; 
		
			if(audiosource.pitch < 0.5f) { 
				audiosource.pitch = 0.5f; 
			}
		}
	}

	void OnCollisionEnter (Collision collision) {
		if(audiosource && Sounds != null && Sounds.Length > 0) {
			audiosource.PlayOneShot (Sounds[Random.Range(0, Sounds.Length)]);
		}
		
		//Hit Sparkles
		if(ParticleHit) {
			GameObject hit = (GameObject)Instantiate(ParticleHit, transform.position, transform.rotation);
			Destroy(hit, 3.0f);
		}
	}
}
