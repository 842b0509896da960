/*
 * Links a separate GameObject to an effect's speed. Create adds this component to a parent and
 * stores the link, and runtime speed changes are passed on to that linked object.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
	public static void Create(GameObject parentObj, GameObject linkObject)
	{
		NcDetachObject script = parentObj.AddComponent<NcDetachObject> ();
		script.m_LinkGameObject = linkObject;
	}

	public GameObject m_LinkGameObject = null;
	
	///////////////////////////////////////////
	// Functions
	
	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		// Non-runtime speed updates are ignored here.
		if (bRuntime) {
			// Speed control during Runtime
			NcEffectBehaviour.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
		}
	}
}
