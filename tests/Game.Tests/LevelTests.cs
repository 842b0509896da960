/*
 * Drives the level HUD and the truck's collision script through messages, then reads the results
 * from PlayerPrefs, active flags, Time.timeScale, Application.loadedLevel and the log. StartHud
 * and StartTruck each load a level first, so a test can start over partway. They then wire the
 * objects by hand and send Start, since AddComponent only calls Awake. truck.got is checked for
 * the messages that reached the truck object.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	GamePlayController hud;
	Receiver truck;

	GamePlayController StartHud(int level)
	{
		Application.LoadLevel(level);
		hud = new GameObject("GamePlayController").AddComponent<GamePlayController>();
		hud.gameObject.AddComponent<AudioSource>();
		hud.audioclips = new AudioClip { name = "Engine" };
		hud.ReverseButton = Make("Reverse");
		// Reverse starts shown and forward hidden, so the asserts after Start show that Start sets
		// the forward gear and swaps the two buttons.
		hud.forwardButton = Make("Forward", false);
		hud.mainPanel = Make("HUD");
		hud.gameFinish = Make("Finish", false);
		hud.gameOverDone = Make("GameOver", false);
		hud.leftButton = Make("Left");
		hud.rightButton = Make("Right");
		hud.loadingPanel = Make("Loading", false);
		truck = new GameObject("Truck").AddComponent<Receiver>();
		hud.mainObject = truck.gameObject;
		hud.gameObject.SendMessage("Start");
		return hud;
	}

	void Send(string message)
	{
		hud.gameObject.SendMessage(message);
	}

	[Fact]
	public void GearButtonsSwapAndSetTheGear()
	{
		StartHud(1);
		Assert.Equal("Forward", PlayerPrefs.GetString("GEAR"));
		Assert.False(hud.ReverseButton.activeSelf);
		Assert.True(hud.forwardButton.activeSelf);
		Send("ChangeGearForward");
		// The forward button's message switches to reverse: GEAR becomes "Reverse" and the reverse
		// button shows.
		Assert.Equal("Reverse", PlayerPrefs.GetString("GEAR"));
		Assert.True(hud.ReverseButton.activeSelf);
		Assert.False(hud.forwardButton.activeSelf);
		Send("ChangeGearReverse");
		Assert.Equal("Forward", PlayerPrefs.GetString("GEAR"));
		Assert.True(hud.forwardButton.activeSelf);
	}

	[Fact]
	public void DriveButtonsSetSpeedAndSteeringAndLoopTheEngine()
	{
		StartHud(1);
		AudioSource engine = hud.GetComponent<AudioSource>();
		Send("Accelerate");
		// Accelerate stores speed 1 and loops the engine clip; DeAccelerate and BrakeStop store 0,
		// and BrakeApply stores -1. Steering is 1 for left, -1 for right and 0 when stopped.
		Assert.Equal(1f, PlayerPrefs.GetFloat("Speed"));
		Assert.Same(hud.audioclips, engine.clip);
		Assert.True(engine.loop && engine.isPlaying);
		Send("DeAccelerate");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Speed"));
		Assert.False(engine.loop);
		Send("BrakeApply");
		Assert.Equal(-1f, PlayerPrefs.GetFloat("Speed"));
		Send("BrakeStop");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Speed"));
		Send("LeftMove");
		Assert.Equal(1f, PlayerPrefs.GetFloat("SteeringInput"));
		Send("RightMove");
		Assert.Equal(-1f, PlayerPrefs.GetFloat("SteeringInput"));
		Send("StopMove");
		Assert.Equal(0f, PlayerPrefs.GetFloat("SteeringInput"));
	}

	[Fact]
	public void ChangeControlCyclesAndOnlyButtonControlShowsTheSteeringButtons()
	{
		PlayerPrefs.SetInt("controls", 1);
		StartHud(1);
		Assert.True(hud.leftButton.activeSelf && hud.rightButton.activeSelf);
		// From 1 the mode goes to 2, then 0, and the next press brings the steering buttons back;
		// the buttons only follow the mode on Update.
		Send("ChangeControl");
		Send("Update");
		Assert.Equal(2, PlayerPrefs.GetInt("controls"));
		Assert.False(hud.leftButton.activeSelf || hud.rightButton.activeSelf);
		Send("ChangeControl");
		Assert.Equal(0, PlayerPrefs.GetInt("controls"));
		Send("ChangeControl");
		Send("Update");
		Assert.True(hud.leftButton.activeSelf && hud.rightButton.activeSelf);

		PlayerPrefs.SetInt("controls", 5);
		// An out-of-range 5 stays 5 and still hides the steering buttons.
		Send("ChangeControl");
		Send("Update");
		Assert.Equal(5, PlayerPrefs.GetInt("controls"));
		Assert.False(hud.leftButton.activeSelf);
	}

	[Fact]
	public void ChangeCameraTellsTheTruck()
	{
		StartHud(1);
		Send("ChangeCamera");
		Assert.Equal(new[] { "ChangeCameraUser" }, truck.got);
	}

	[Fact]
	public void EndScreensShowTheirPanelHideTheHudAndStopTime()
	{
		StartHud(1);
		Send("gameFinishDone");
		Assert.True(hud.gameFinish.activeSelf);
		Assert.False(hud.mainPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);

		// Reloading lets gameOver be checked on a fresh HUD.
		StartHud(1);
		Send("gameOver");
		Assert.True(hud.gameOverDone.activeSelf);
		Assert.False(hud.mainPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AfterALevelReplayNextAndMainMenuLoadTheirSceneAndTimeRunsAgain()
	{
		StartHud(5);
		Send("gameOver");
		// Destroy here only drops objects from the live list, so the old HUD's panels can still be
		// read after the reload.
		Send("GameReplay");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.True(hud.mainPanel.activeSelf);
		Assert.False(hud.gameOverDone.activeSelf);

		StartHud(17);
		Send("gameFinishDone");
		Send("NextbuttonPressed");
		// Next from level 17 loads 18 and counts 1 in LoadLevel; from 18 it picks a level between
		// 1 and 17, and the count goes to 2.
		Assert.Equal(18, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("LoadLevel"));
		Assert.Equal(1, Time.timeScale);
		Send("NextbuttonPressed");
		Assert.InRange(Application.loadedLevel, 1, 17);
		Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));

		StartHud(3);
		Send("gameOver");
		Send("ReturntoMainMenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	OnTruckCollision StartTruck(int level, bool ads = true)
	{
		Application.LoadLevel(level);
		// Without ads there is no interstitial object, so nothing can be shown.
		if (ads)
			new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
		truck = new GameObject("Truck").AddComponent<Receiver>();
		// It sits on the same object as the Receiver, so both get each message.
		OnTruckCollision collision = truck.gameObject.AddComponent<OnTruckCollision>();
		collision.carMainObject = truck.gameObject;
		collision.gameoverPanel = Make("GameOver", false);
		collision.levelClearPanel = Make("Finish", false);
		truck.gameObject.SendMessage("Start");
		return collision;
	}

	static Collider Tagged(string tag)
	{
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go.AddComponent<Collider>();
	}

	[Fact]
	public void ReachingTheGoalClearsTheLevelUnlocksTheNextOneOnce()
	{
		OnTruckCollision collision = StartTruck(3);
		Collider goal = Tagged("GOAL");
		truck.gameObject.SendMessage("OnTriggerEnter", goal);
		truck.gameObject.SendMessage("OnTriggerEnter", goal);
		Assert.True(collision.levelClearPanel.activeSelf);
		// Clearing level 3 sets Level4 to 1, the level after the loaded one; the second trigger
		// changes nothing.
		Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
		Assert.Equal(new[] { "DisableThisScript" }, truck.got);
		Assert.Equal(1, Count("AdmobMIRETRA_Interstitial shown"));
	}

	[Fact]
	public void TheGoalByCollisionUnlocksWithoutAnInterstitialAndTheLastLevelUnlocksNothing()
	{
		OnTruckCollision collision = StartTruck(17);
		truck.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Tagged("GOAL").gameObject });
		Assert.True(collision.levelClearPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level18"));
		Assert.Equal(new[] { "DisableThisScript" }, truck.got);
		// No interstitial is logged, although the ad object exists.
		Assert.Equal(0, Count("Interstitial shown"));

		StartTruck(18).gameObject.SendMessage("OnTriggerEnter", Tagged("GOAL"));
		// Clearing level 18 writes no Level19.
		Assert.DoesNotContain("PlayerPrefs Level19", Log);
	}

	[Fact]
	public void HittingAnObstacleEndsTheGameOnceWithAnInterstitial()
	{
		OnTruckCollision collision = StartTruck(2);
		Collision rock = new Collision { gameObject = Tagged("OBSTACLE").gameObject };
		truck.gameObject.SendMessage("OnCollisionEnter", rock);
		// A second hit changes nothing: there is one game over and one interstitial.
		truck.gameObject.SendMessage("OnCollisionEnter", rock);
		Assert.True(collision.gameoverPanel.activeSelf);
		Assert.Equal(new[] { "DisableThisScript" }, truck.got);
		Assert.Equal(1, Count("AdmobMIRETRA_Interstitial shown"));
	}

	[Fact]
	public void AnObstacleAfterTheGoalChangesNothing()
	{
		OnTruckCollision collision = StartTruck(2, false);
		truck.gameObject.SendMessage("OnTriggerEnter", Tagged("GOAL"));
		truck.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Tagged("OBSTACLE").gameObject });
		// After the goal, the obstacle leaves the game-over panel hidden and sends nothing more to
		// the truck.
		Assert.False(collision.gameoverPanel.activeSelf);
		Assert.Equal(new[] { "DisableThisScript" }, truck.got);
	}
}
