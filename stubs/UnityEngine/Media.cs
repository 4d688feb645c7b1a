// Engine stand-in (Unity 4's UnityEngine): animation, sound and particles, kept as state the host can show.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public int playedShots;
		public void PlayOneShot(AudioClip clip) { playedShots++; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void Play(string clip) { playing = clip; }
		public void Stop() { playing = null; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
