using UnityEngine;

/// <summary>
/// Every callback is empty. Unity still calls declared Update, FixedUpdate and LateUpdate each
/// frame while the component is enabled.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	///////////////////////////////////////////////////////////////////////////////////////////
	void Awake ()
	{
	}

// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    ///////////////////////////////////////////////////////////////////////////////////////////
    void FixedUpdate()
    {
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// MonoBehaviour method : LateUpdate is called every frame, if the Behaviour is enabled.
    /// </summary>
    public void LateUpdate()
    {
    }


	void OnDrawGizmos ()
	{
	}
}
