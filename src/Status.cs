/*
 * Tracks hit points and, on death, replaces this object with a dead body prefab. The prefab copies
 * the object's pose bone by bone, takes the last hit's velocity as an impulse and becomes the
 * action camera's target.
 */
using UnityEngine;

public class Status : MonoBehaviour {

	public GameObject[] deadbody;
	public string deadbodyRootName = "Root";
	public int hp = 100;
	public AudioClip[] hitsound;

	Vector3 velositydamage;
	
	private AS_ActionCamera actioncam;

	public void ApplyDamage(int damage, Vector3 velosity)
	{
		// Damage after hp reaches zero is ignored, so only the hit that crosses zero calls Dead.
		if(hp <= 0)
			return;
		hp -= damage;
		velositydamage = velosity;
		// Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1. An
		// empty array yields 0, which Dead rejects.
		if(hp <= 0)
			Dead(Random.Range(0, deadbody.Length));
	}

	public void ApplyDamage(int damage, Vector3 velosity, int deadIndex)
	{
		if(hp <= 0)
			return;

		hp -= damage;
		velositydamage = velosity;
		if(hp <= 0)
			Dead(deadIndex);
	}

	public void Dead(int index)
	{
		if(deadbody.Length > 0 && index >= 0 && index < deadbody.Length)
		{
			var dead = (GameObject)UnityEngine.Object.Instantiate(deadbody[index], transform.position, transform.rotation);
			actioncam=(AS_ActionCamera)FindObjectOfType(typeof(AS_ActionCamera));
			actioncam.ObjectTarget=dead.gameObject;
			CopyTransformsRecurse(transform, dead);
			UnityEngine.Object.Destroy(dead, 5);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;

		if(dst.rigidbody && src.rigidbody)
			dst.rigidbody.velocity = src.rigidbody.velocity;
		if(actioncam.ObjectTargetRoot==gameObject && dst.name==deadbodyRootName)
		{
			actioncam.ObjectTarget=dst.gameObject;
		}
		if(dst.name == deadbodyRootName && dst.rigidbody)
		{
			dst.rigidbody.AddForce(velositydamage, ForceMode.Impulse);
		}
		foreach (Transform child in dst.transform)
		{
			// Only children whose names match a direct child of src get their pose copied and are
			// recursed into.
			var curSrc = src.Find(child.name);
			if(curSrc)
				CopyTransformsRecurse(curSrc, child.gameObject);
		}
	
	}
	
}
