// Stand-ins for two outside asset kits: the bullet kit (AS_Bullet, AS_BulletHiter, AS_ActionCamera) and the
// effects kit's base class (NcEffectBehaviour).
using UnityEngine;

/// <summary>A bullet that flies forward and hands each hit to the AS_BulletHiter it strikes.</summary>
public class AS_Bullet : MonoBehaviour
{
	public float Speed = 60, LifeTime = 3;

	void Start() { Destroy(gameObject, LifeTime); }

	void FixedUpdate()
	{
		RaycastHit hit;
		float step = Speed * Time.deltaTime;
		if (Physics.Raycast(transform.position, transform.forward, out hit, step))
		{
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter != null) hiter.OnHit(hit, this);
			Destroy(gameObject);
			return;
		}
		transform.position += transform.forward * step;
	}
}

/// <summary>A part of a body that bullets can hit.</summary>
public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public AudioClip[] Sounds;

	public void AddAudio(Vector3 point)
	{
		if (Sounds == null || Sounds.Length == 0) return;
		AudioSource source = GetComponent<AudioSource>();
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
	}

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }
}

/// <summary>A camera that follows its target from behind and above.</summary>
public class AS_ActionCamera : MonoBehaviour
{
	public GameObject ObjectTarget, ObjectTargetRoot;
	public Vector3 offset = new Vector3(0, 2, -4);

	void LateUpdate()
	{
		if (!ObjectTarget) return;
		transform.position = ObjectTarget.transform.position + offset;
		transform.LookAt(ObjectTarget.transform);
	}
}

/// <summary>Base of the effects kit's scripts: a speed change reaches every one of them under an object.</summary>
public class NcEffectBehaviour : MonoBehaviour
{
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { }

	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		Debug.Log("[effects] speed " + fSpeedRate + " on " + target.name);
		foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>())
			effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}
}
