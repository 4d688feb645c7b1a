/*
 * Records a linked object on a parent so runtime effect speed changes reach it.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour 
{
	public GameObject	m_LinkGameObject = null;

	public static void Create( GameObject parentObj, GameObject linkObject )
	{
		NcDetachObject script = parentObj.AddComponent< NcDetachObject >();
		//세팅
		script.m_LinkGameObject = linkObject;
	}
	
	public override void OnUpdateEffectSpeed (float fSpeedRate, bool bRuntime)
	{
		
		// Only runtime changes are passed on to the linked object.
		if( bRuntime == true )
		{
			NcEffectBehaviour.AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate );
		}
	}
}
