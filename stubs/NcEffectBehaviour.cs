// Stand-in for the base class of the effects package's scripts, which can't be had here.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { }

	/// <summary>Hands a runtime speed change to every effect script on the object and below it.</summary>
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>())
			effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}
}
