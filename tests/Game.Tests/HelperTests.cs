/*
 * Checks the helper classes on a fresh scene: effect spawning and timed removal, runtime effect
 * speed, state stack order, saved player values, string trimming, singleton lookup and objects
 * kept across loads. Delayed destroys only write a log line here, so the tests count those lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : SceneTest
{
	/// <summary>
	/// The prefab sits at (0, 1, 0), an offset that shows up in every spawned position.
	/// </summary>
	static GameObject Prefab(string name, float duration)
	{
		GameObject prefab = new GameObject(name);
		prefab.transform.position = new Vector3(0, 1, 0);
		prefab.AddComponent<ParticleSystem>().duration = duration;
		return prefab;
	}

	[Fact]
	public void PlayEffectPutsANamedCopyUnderTheTargetUntilItsDuration()
	{
		GameObject prefab = Prefab("Sparks", 2);
		GameObject target = new GameObject("Truck");
		target.transform.position = new Vector3(5, 0, 0);
		Assert.False(EffectManager.IsEffectPlaying(prefab, target));

		Assert.Equal(2, EffectManager.PlayEffect(prefab, target));
		Transform copy = Assert.Single(target.transform.Cast<Transform>());
		Assert.Equal("Sparks", copy.gameObject.name);
		// Target (5, 0, 0) plus the prefab's (0, 1, 0). The copy keeps the prefab's name, without
		// a "(Clone)" suffix.
		Assert.Equal(new Vector3(5, 1, 0), copy.position);
		Assert.NotNull(copy.GetComponent<ParticleSystem>());
		Assert.True(EffectManager.IsEffectPlaying(prefab, target));
		Assert.Contains("Destroy Sparks after 2 s", Log);
	}

	[Fact]
	public void AGivenTimeOverridesTheDurationALoopIsKeptAndNoParticleSystemGivesZero()
	{
		GameObject target = new GameObject("Truck");
		// A given time sets the destroy delay, but the return value is still the duration.
		Assert.Equal(2, EffectManager.PlayEffect(Prefab("Dust", 2), target, 0.5f));
		Assert.Equal(3, EffectManager.PlayEffect(Prefab("Smoke", 3), target, 0, true));
		Assert.Equal(0, EffectManager.PlayEffect(new GameObject("Plain"), target, 1));
		Assert.Contains("Destroy Dust after 0.5 s", Log);
		// Only Dust logs a destroy; the looped Smoke and Plain, which has no ParticleSystem, log
		// none, yet all three end up under the target.
		Assert.Equal(1, Count("Destroy"));
		Assert.Equal(3, target.transform.Cast<Transform>().Count());
	}

	[Fact]
	public void PlayUnparentedEffectSpawnsAtTheTargetOrPositionPlusThePrefabPosition()
	{
		GameObject prefab = Prefab("Blast", 1.5f);
		GameObject target = new GameObject("Rock");
		target.transform.position = new Vector3(5, 0, 0);
		Assert.Equal(1.5f, EffectManager.PlayUnparentedEffect(prefab, target));
		Assert.Equal(1.5f, EffectManager.PlayUnparentedEffect(prefab, new Vector3(0, 0, 2)));
		Assert.Empty(target.transform.Cast<Transform>());
		List<Vector3> spawned = new List<Vector3>();
		// Find returns the first active "Blast" in creation order, the prefab first; deactivating
		// each one lets the next Find reach the following copy.
		for (GameObject copy; (copy = GameObject.Find("Blast")) != null; copy.SetActive(false))
			spawned.Add(copy.transform.position);
		Assert.Equal(new[] { new Vector3(0, 1, 0), new Vector3(5, 1, 0), new Vector3(0, 1, 2) }, spawned);
		Assert.Equal(2, Count("Destroy Blast after 1.5 s"));
	}

	class SpeedProbe : NcEffectBehaviour
	{
		public List<string> calls = new List<string>();

		public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
		{
			calls.Add(fSpeedRate + " " + bRuntime);
		}
	}

	[Fact]
	public void DetachedObjectsFollowRuntimeSpeedChangesOnly()
	{
		GameObject effect = new GameObject("Effect");
		GameObject link = new GameObject("Trail");
		SpeedProbe probe = link.AddComponent<SpeedProbe>();
		NcDetachObject.Create(effect, link);
		// The non-runtime change stops at NcDetachObject. The runtime one reaches the probe, which
		// is not a child of effect, so it has to pass through NcDetachObject.
		effect.GetComponent<NcDetachObject>().OnUpdateEffectSpeed(3, false);
		Assert.Empty(probe.calls);
		NcEffectBehaviour.AdjustSpeedRuntime(effect, 2);
		Assert.Equal(new[] { "2 True" }, probe.calls);
	}

	[Fact]
	public void NcDontActiveRemovesItsObjectOnWaking()
	{
		new GameObject("Flash").AddComponent<NcDontActive>();
		Assert.Null(GameObject.Find("Flash"));
	}

	class Probe : IGameState
	{
		public static List<string> calls = new List<string>();
		string name;

		public Probe(string name) { this.name = name; }
		public void Initialize(int index) { }
		public void OnEnter() { calls.Add(name + " enter"); }
		public void OnExit() { calls.Add(name + " exit"); }
		public void Update() { }
	}

	[Fact]
	public void StateStackPushesPopsAndSetsWithExitAndEnterCalls()
	{
		Probe.calls.Clear();
		StateManager states = new StateManager();
		Probe menu = new Probe("menu"), level = new Probe("level");
		states.PushState(menu);
		states.PushState(level);
		// PopState returns the new top: popping level gives menu.
		Assert.Same(menu, states.PopState());
		states.PushState(level);
		states.SetState(new Probe("loading"));
		Assert.Single(states.GetStateStack());
		// SetState exits every stacked state from the top down, level then menu, before entering
		// the new one, leaving a single state.
		Assert.Equal(new[] { "menu enter", "menu exit", "level enter", "level exit", "menu enter", "menu exit",
			"level enter", "level exit", "menu exit", "loading enter" }, Probe.calls);

		states.PushState(new Pause());
		Assert.Equal(0, Time.timeScale);
		states.PopState();
		Assert.Equal(1, Time.timeScale);
		// After the Pause is popped, popping the last state gives null, and popping the empty
		// stack throws.
		Assert.Null(states.PopState());
		Assert.Throws<NullReferenceException>(() => states.PopState());
	}

	[Fact]
	public void PlayerInfoReadsSavedValuesOrDefaultsAndSavesThem()
	{
		PlayerInfo.Init();
		Assert.Equal(1, PlayerInfo.currentUnlockedLevel);
		Assert.Equal(0, PlayerInfo.currentPlay);
		Assert.True(PlayerInfo.soundOn);
		Assert.False(PlayerInfo.rateMeShown);

		PlayerInfo.currentUnlockedLevel = 6;
		PlayerInfo.currentPlay = 4;
		PlayerInfo.soundOn = false;
		PlayerInfo.rateMeShown = true;
		PlayerInfo.SaveValues();
		// Resetting the field before Init shows that the 6 comes back from the saved value.
		PlayerInfo.currentUnlockedLevel = 1;
		PlayerInfo.Init();
		Assert.Equal(6, PlayerPrefs.GetInt("CurrentUnlockedLevel"));
		Assert.Equal(6, PlayerInfo.currentUnlockedLevel);
		Assert.Equal(4, PlayerInfo.currentPlay);
		Assert.False(PlayerInfo.soundOn);
		Assert.True(PlayerInfo.rateMeShown);

		PlayerPrefs.SetInt("SoundOn", 2);
		PlayerInfo.Init();
		// A stored 2 reads as sound off.
		Assert.False(PlayerInfo.soundOn);
	}

	[Fact]
	public void TrimCharactersRemovesEachGivenCharacter()
	{
		Assert.Equal("abcdef", Util.TrimCharacters("ab--cd_ef", "_-"));
		Assert.Equal("level", Util.TrimCharacters("level", "_-"));
	}

	class Score : Singleton<Score> { }

	[Fact]
	public void SingletonFindsTheScenesInstanceOrLogsAnError()
	{
		Assert.Null(Score.Instance);
		// The error names the nested type as HelperTests+Score.
		Assert.Contains("Error: An instance of HelperTests+Score is needed", Log);
		Score score = new GameObject("Score").AddComponent<Score>();
		Assert.Same(score, Score.Instance);
	}

	[Fact]
	public void DontDestroyOnLoadKeepsItsObjectAcrossALevelLoad()
	{
		new GameObject("Music").AddComponent<DontDestroyOnLoad>();
		new GameObject("Menu");
		Application.LoadLevel(3);
		Assert.NotNull(GameObject.Find("Music"));
		// LoadLevel removes root objects not marked to stay; Music is marked through its
		// component.
		Assert.Null(GameObject.Find("Menu"));
	}
}
