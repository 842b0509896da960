/*
 * Spawns particle effect prefabs and schedules their removal. PlayEffect parents the copy to a
 * target, and the PlayUnparentedEffect overloads place it in world space. Each hands the copy to
 * SetAndPlay, which destroys it after a given time or the particle duration unless it loops, and
 * returns that duration. The static fields hold only the latest spawn. IsEffectPlaying finds an
 * effect by searching the target's hierarchy for the prefab's name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class EffectManager 
{
	static ParticleSystem currentEffect;
	static GameObject currentEffectGO = null;



	public static float PlayEffect(GameObject effectPrefab, GameObject target, float time = 0, bool loop = false)
	{
		//position at target
		currentEffectGO = (GameObject)Object.Instantiate(effectPrefab);
		// Instantiate adds a (Clone) suffix; restoring the prefab name lets IsEffectPlaying match
		// the copy.
		currentEffectGO.name = effectPrefab.name;
		currentEffectGO.transform.parent = target.transform;
		// The prefab's world position is reused as the local offset from the target.
		currentEffectGO.transform.localPosition = effectPrefab.transform.position;
		currentEffectGO.transform.localRotation = effectPrefab.transform.localRotation;

		return SetAndPlay(currentEffectGO, time, loop);
	}

	public static float PlayUnparentedEffect (GameObject effectPrefab, GameObject target)
	{
		currentEffectGO = (GameObject)Object.Instantiate( effectPrefab, target.transform.position, target.transform.rotation);
		
		// The prefab position acts as an offset: a target at (10,0,0) and a prefab at (0,2,0)
		// place the effect at (10,2,0).
		currentEffectGO.transform.position += effectPrefab.transform.position;
		currentEffectGO.name = effectPrefab.name;
		
		return SetAndPlay (currentEffectGO);

	}

		public static float PlayUnparentedEffect (GameObject effectPrefab, Vector3 pos)
	{
		currentEffectGO = (GameObject)Object.Instantiate( effectPrefab, pos, effectPrefab.transform.rotation);
		
		currentEffectGO.transform.position += effectPrefab.transform.position;
		currentEffectGO.name = effectPrefab.name;
		
		return SetAndPlay (currentEffectGO);

	}
		
	static float SetAndPlay(GameObject currentEffectGO, float time = 0, bool loop = false)
	{
		currentEffect = currentEffectGO.GetComponent<ParticleSystem>();

		if (currentEffect != null){

			if (!loop)
			{
				// A time of 0 means the particle duration is used, so a 2-second system is
				// destroyed after 2 seconds.
				if (time != 0)
				{
					Object.Destroy(currentEffectGO, time);
				}
				else
				{
					Object.Destroy(currentEffectGO, currentEffect.duration);
				}

			}

			return currentEffect.duration;
		}

		// With no ParticleSystem on the root, nothing is scheduled for destruction and 0 is
		// returned.
		return 0f;
	}
	static float SetAndPlay(GameObject currentEffectGO, GameObject parentGO)
	{
		
		currentEffect = currentEffectGO.GetComponent<ParticleSystem>();
		
		if (currentEffect != null){
			Object.Destroy(currentEffectGO, currentEffect.duration);
			Object.Destroy(parentGO, currentEffect.duration);
			return currentEffect.duration;
		}
		
		return 0f;
	}

	
	public static bool IsEffectPlaying(GameObject prefab, GameObject target)
	{
		// Depth-first search with an explicit stack; it starts at the target itself, so a target
		// named like the prefab also counts.
		Stack<Transform> stack = new Stack<Transform>();
		stack.Push(target.transform);
		
		while (stack.Count != 0)
		{
			Transform t = stack.Pop();
			if (prefab.name == t.gameObject.name)
			{
				return true;
			}
			foreach (Transform child in t)
			{
				stack.Push(child);
			}
		}
		
		return false;
	}
}
