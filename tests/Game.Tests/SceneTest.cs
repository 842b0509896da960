/*
 * Resets shared engine state before every test, which is why test parallelization is turned off
 * for the assembly. The constructor captures console output, clears the scene hook, destroys every
 * object with a Transform, reloads level 0, and resets prefs, the static car count, time scale and
 * volume. It then empties the log, so setup output is never counted. Make builds named objects for
 * the tests, and Receiver records message names in arrival order, keeping duplicates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty scene, with the engine's log read back from the console.</summary>
public abstract class SceneTest
{
	readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(log);
		Application.sceneBuilder = null;
		// The lookup repeats until it returns null, and each pass destroys one object's whole
		// GameObject.
		for (Component c; (c = (Component)UnityEngine.Object.FindObjectOfType(typeof(Transform))) != null; )
			UnityEngine.Object.Destroy(c.gameObject);
		Application.LoadLevel(0);
		PlayerPrefs.DeleteAll();
		Carselection.count = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		log.GetStringBuilder().Clear();
	}

	protected string Log { get { return log.ToString(); } }

	protected int Count(string text)
	{
		// Splitting yields one more piece than there are matches, so "x shown y shown" gives 3
		// pieces and a count of 2.
		return Log.Split(text).Length - 1;
	}

	protected static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	protected static GameObject[] Make(string name, int count)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all[i] = Make(name + i);
		return all;
	}
}

/// <summary>Notes the messages that scripts send to the truck.</summary>
public class Receiver : MonoBehaviour
{
	public List<string> got = new List<string>();

	void ChangeCameraUser() { got.Add("ChangeCameraUser"); }
	void DisableThisScript() { got.Add("DisableThisScript"); }
}
