/*
 * Destroys its own GameObject in Awake, so any object carrying this component is removed as soon
 * as it wakes.
 */
using UnityEngine;

public class NcDontActive : NcEffectBehaviour
{
	public NcDontActive(){}
	
	void Awake()
	{
		Destroy (gameObject);
	}
	
	void OnEnable()
	{
	}
}
