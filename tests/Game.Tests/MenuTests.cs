/*
 * Drives the menu Controller, Carselection and CarTextureScript components by hand and checks
 * their effect on scene objects, PlayerPrefs, audio volume and the captured log. Each test builds
 * its objects, assigns them to the component's public fields, and then sends Start, onButtonPress
 * and Update through SendMessage, because no engine loop runs. The five shared menus are also
 * handed to Carselection, so the tests check which indexes each button turns on and off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Set by StartMenu or by a test, and used by Press, so one of those must run before any press.
	/// </summary>
	Controller controller;
	GameObject[] menus = Make("Menu", 5);

	Controller StartMenu()
	{
		controller = new GameObject("Controller").AddComponent<Controller>();
		controller.menus = menus;
		controller.lockSprite = Make("Lock", 17);
		controller.soundButton = Make("SoundButton");
		controller.muteButton = Make("MuteButton", false);
		controller.levelsGroup1 = Make("LevelsGroup1");
		controller.levelsGroup2 = Make("LevelsGroup2", false);
		// Sent only after every field is assigned, so Start sees the full set of objects and the
		// stored prefs.
		controller.gameObject.SendMessage("Start");
		return controller;
	}

	void Press(string button)
	{
		controller.gameObject.SendMessage("onButtonPress", button);
	}

	[Fact]
	public void WonLevelsLoseTheirLocksAndLevelTwosLockShowsUntilWon()
	{
		// Expected lock for level N is locks[N-2]: Level3 clears locks[1], Level18 clears
		// locks[16], while Level5 set to 2 leaves locks[3] shown, so only the value 1 counts as
		// won.
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetInt("Level18", 1);
		PlayerPrefs.SetInt("Level5", 2);
		GameObject[] locks = Make("Lock", 17);
		// Starting it inactive shows that Start actively turns level two's lock on while Level2 is
		// unset.
		locks[0].SetActive(false);
		controller = new GameObject("Controller").AddComponent<Controller>();
		controller.lockSprite = locks;
		controller.gameObject.SendMessage("Start");
		Assert.True(locks[0].activeSelf);
		Assert.False(locks[1].activeSelf);
		Assert.True(locks[3].activeSelf);
		Assert.False(locks[16].activeSelf);

		PlayerPrefs.SetInt("Level2", 1);
		// Start is sent again so the lock state is re-read after Level2 is stored.
		controller.gameObject.SendMessage("Start");
		Assert.False(locks[0].activeSelf);
	}

	[Fact]
	public void SoundButtonMutesOnTheNextFrameAndMuteTurnsItBackOn()
	{
		StartMenu();
		Press("Sound");
		// The pref changes at once, but the volume and button swap are only checked after an
		// Update, which the test name calls the next frame.
		Assert.Equal(1, PlayerPrefs.GetInt("soundoff"));
		controller.gameObject.SendMessage("Update");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(controller.muteButton.activeSelf);
		Assert.False(controller.soundButton.activeSelf);

		Press("Mute");
		controller.gameObject.SendMessage("Update");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(controller.muteButton.activeSelf);
		Assert.True(controller.soundButton.activeSelf);
	}

	[Fact]
	public void PlayAndBackLeadToCarSelectionWithAnInterstitial()
	{
		// The interstitial is found by this object name; without it no ad text is logged at all.
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		StartMenu();
		Press("Play");
		Assert.True(menus[1].activeSelf);
		Assert.False(menus[0].activeSelf);
		menus[2].SetActive(true);
		Press("Back");
		Assert.True(menus[1].activeSelf);
		Assert.False(menus[2].activeSelf);
		// Two entries are expected, one from Play and one from Back.
		Assert.Equal(2, Count("AdmobVNTIS_Interstitial shown"));

		// Deactivated first, so the assertion proves that Rate Dialogue switches it on.
		menus[4].SetActive(false);
		Press("Rate Dialogue");
		Assert.True(menus[4].activeSelf);
		// Next and Prev swap which of the two level groups is visible.
		Press("Next");
		Assert.False(controller.levelsGroup1.activeSelf);
		Assert.True(controller.levelsGroup2.activeSelf);
		Press("Prev");
		Assert.True(controller.levelsGroup1.activeSelf);
		Assert.False(controller.levelsGroup2.activeSelf);
	}

	[Fact]
	public void PlayWithoutTheAdObjectShowsNoInterstitial()
	{
		StartMenu();
		Press("Play");
		Assert.True(menus[1].activeSelf);
		Assert.DoesNotContain("Interstitial", Log);
	}

	[Fact]
	public void RateAndMoreOpenStorePagesAndQuitQuits()
	{
		StartMenu();
		Press("Rate");
		Press("More");
		Press("Quit");
		// Only the start of each store URL is matched, so the id that follows may be anything.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Log);
		Assert.Contains("Quit", Log);
	}

	[Fact]
	public void ALevelButtonShowsLoadingAndLoadsItsScene()
	{
		int built = -1;
		// The hook captures the scene index that the level load builds.
		Application.sceneBuilder = index => built = index;
		StartMenu();
		menus[2].SetActive(true);
		Press("7");
		Assert.False(menus[2].activeSelf);
		Assert.True(menus[3].activeSelf);
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(7, built);
		// Loading a level replaces the scene, so the Controller object no longer exists.
		Assert.Null(GameObject.Find("Controller"));
	}

	[Fact]
	public void AButtonThatIsNoSceneIndexThrows()
	{
		StartMenu();
		// A button name that isn't a number fails to parse, and level 0 from the base setup stays
		// loaded.
		Assert.Throws<FormatException>(() => Press("Settings"));
		Assert.Equal(0, Application.loadedLevel);
	}

	Carselection StartSelection()
	{
		Carselection selection = new GameObject("Carselection").AddComponent<Carselection>();
		selection.menus = menus;
		selection.cars = Make("Car", 4);
		selection.nextButton = Make("Next");
		selection.previousButton = Make("Previous");
		selection.speedSlider = new GameObject("Speed").AddComponent<Slider>();
		selection.energySlider = new GameObject("Energy").AddComponent<Slider>();
		selection.rechargeSlider = new GameObject("Recharge").AddComponent<Slider>();
		selection.accelSlider = new GameObject("Accel").AddComponent<Slider>();
		selection.agilitySlider = new GameObject("Agility").AddComponent<Slider>();
		selection.gameObject.SendMessage("Start");
		return selection;
	}

	static void Click(Carselection selection, string button)
	{
		selection.gameObject.SendMessage("onButtonPress", button);
		// Carselection applies a press only on its next Update, so Click sends both.
		selection.gameObject.SendMessage("Update");
	}

	[Fact]
	public void NextAndPreviousBrowseFourCarsWithTheirStats()
	{
		Carselection selection = StartSelection();
		// One Update is needed before the first car, the hidden Previous button and the speed
		// value show.
		selection.gameObject.SendMessage("Update");
		Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(selection.cars, car => car.activeSelf));
		Assert.False(selection.previousButton.activeSelf);
		Assert.Equal(0.1f, selection.speedSlider.value);

		Click(selection, "Next");
		Assert.True(selection.previousButton.activeSelf);
		// Values are in the Sliders order of speed, energy, recharge, accel and agility.
		Assert.Equal(new[] { 0.3f, 0.35f, 0.5f, 0.3f, 0.4f }, Sliders(selection));
		Click(selection, "Next");
		Click(selection, "Next");
		Assert.Equal(new[] { false, false, false, true }, Array.ConvertAll(selection.cars, car => car.activeSelf));
		Assert.False(selection.nextButton.activeSelf);
		Assert.Equal(new[] { 0.7f, 0.65f, 0.7f, 0.6f, 0.65f }, Sliders(selection));

		Click(selection, "Previous");
		// The static count follows the shown car, so three Next and one Previous give 2, which is
		// also why the base setup resets it.
		Assert.Equal(2, Carselection.count);
		Assert.True(selection.nextButton.activeSelf);
		Assert.True(selection.cars[2].activeSelf);
		Assert.Equal(0.5f, selection.agilitySlider.value);
	}

	static float[] Sliders(Carselection s)
	{
		return new[] { s.speedSlider.value, s.energySlider.value, s.rechargeSlider.value, s.accelSlider.value, s.agilitySlider.value };
	}

	[Fact]
	public void TheCarBodyTakesTheChosenCarsTexture()
	{
		CarTextureScript paint = new GameObject("CarTextureScript").AddComponent<CarTextureScript>();
		paint.carBody = Make("Body");
		paint.carBody.AddComponent<Renderer>();
		paint.textures = new Texture[6];
		for (int i = 0; i < 6; i++)
			paint.textures[i] = new Texture { name = "Paint" + i };
		Carselection.count = 3;
		paint.gameObject.SendMessage("Update");
		Assert.Same(paint.textures[3], paint.carBody.renderer.material.mainTexture);

		// Six is past the last texture index, and the body keeps texture 3 without an exception.
		Carselection.count = 6;
		paint.gameObject.SendMessage("Update");
		Assert.Same(paint.textures[3], paint.carBody.renderer.material.mainTexture);
	}

	[Fact]
	public void BackReturnsToTheMainMenuWithAnInterstitialAndSelectGoesToLevelSelect()
	{
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		Carselection selection = StartSelection();
		menus[1].SetActive(true);
		menus[0].SetActive(false);
		Click(selection, "Back");
		Assert.True(menus[0].activeSelf);
		Assert.False(menus[1].activeSelf);
		Assert.Contains("AdmobVNTIS_Interstitial shown", Log);

		menus[1].SetActive(true);
		Click(selection, "Select");
		Assert.True(menus[2].activeSelf);
		Assert.False(menus[1].activeSelf);
	}
}
