using UnityEngine;

public class NcDontActive : NcEffectBehaviour 
{
	///////////////////////////////////////////////////////////////////////////////////////////
	void Awake ()
	{
		// Unity defers Destroy to the end of the frame, so OnEnable still runs once before
		// removal.
		Destroy( gameObject );
	}
	
	///////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// MonoBehaviour method : This function is called when the object becomes enabled and active.
	/// </summary>
	void OnEnable()
	{
	}
}
