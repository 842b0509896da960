/*
 * Each ad demo button is clicked on its own object, first Start and then OnMouseDown, and the log
 * is compared with what the Admob and AndroidJavaObject classes print. The last test runs the
 * example console host on scripted input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdDemoTests : SceneTest
{
	static void Click<T>() where T : Component, new()
	{
		GameObject button = new GameObject(typeof(T).Name);
		button.AddComponent<T>();
		// Start is optional, but OnMouseDown must be handled, or an error line would appear in the
		// log.
		button.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
		button.SendMessage("OnMouseDown");
	}

	[Fact]
	public void BannerButtonsShowAndHideTheBannerWithAToast()
	{
		new GameObject("Banner").AddComponent<AdmobVNTIS>();
		Click<clickToShowBanner>();
		Click<clickToHideBanner>();
		Assert.Contains("AdmobVNTIS banner shown\nAndroidJavaObject admob.admob(You've just clicked showBanner, 0)\n"
			+ "AdmobVNTIS banner hidden\nAndroidJavaObject admob.admob(You've just clicked hideBanner, 0)", Log);
	}

	[Fact]
	public void LayoutButtonsSetMarginsAndRulesWithAToast()
	{
		new GameObject("Banner").AddComponent<AdmobVNTIS>();
		Click<clickToShowMargin>();
		Click<clickToShowRules>();
		Click<clickToShowMarginAndThenAlign>();
		Assert.Equal("AdmobVNTIS margins 0.3, 0.3\nAndroidJavaObject admob.admob(You've just clicked margin, 0)\n"
			+ "AdmobVNTIS rules ALIGN_PARENT_LEFT, CENTER_VERTICAL (2)\nAndroidJavaObject admob.admob(You've just clicked rules, 0)\n"
			+ "AdmobVNTIS margins 0.1, 0\nAdmobVNTIS rules ALIGN_PARENT_BOTTOM (1)\n"
			+ "AndroidJavaObject admob.admob(You've just clicked margin&align, 0)\n", Log);
	}

	[Fact]
	public void WithoutABannerTheButtonsDoNothing()
	{
		Click<clickToShowMargin>();
		Click<clickToShowRules>();
		Click<clickToShowMarginAndThenAlign>();
		// With no AdmobVNTIS in the scene, not even the toasts are logged.
		Assert.Equal("", Log);
	}

	[Fact]
	public void TheInterstitialShowsAtOnceAndItsOpeningShowsAToast()
	{
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		Click<clicktoloadinterstitial>();
		Assert.Equal("AdmobVNTIS_Interstitial shown\nAndroidJavaObject admob.admob(this text show when AdOpened, 1)\n", Log);
	}

	[Fact]
	public void ToastHandsTheMessageToAndroid()
	{
		Toast.showText("Level clear", Toast.LENGTH_LONG);
		Assert.Equal("AndroidJavaObject admob.admob(Level clear, 1)\n", Log);
	}

	[Fact]
	public void TheConsoleHostPlaysALevelFromTheMenu()
	{
		// The lines open a level, reach the goal, finish it, name an object that doesn't exist and
		// go back to the menu.
		Console.SetIn(new StringReader("Controller onButtonPress 1\nTruck OnTriggerEnter Goal\nGamePlayController gameFinishDone\n"
			+ "Nobody Update\nGamePlayController ReturntoMainMenu\n"));
		// Runs the example's Main, which returns once the reader is out of lines.
		System.Reflection.Assembly.Load("Example").EntryPoint.Invoke(null, null);
		Assert.Contains("> Truck OnTriggerEnter Goal\nGOAL\nPlayerPrefs Level2 = 1\nAdmobMIRETRA_Interstitial shown\nshown: FinishPanel\n", Log);
		Assert.Contains("> GamePlayController gameFinishDone\nhidden: HUD\nlevel 1, time scale 0, volume 1\n", Log);
		Assert.Contains("No active object named Nobody", Log);
		// After a menu load, the hidden list names inactive objects in the order BuildMenu made
		// them.
		Assert.Contains("MuteButton, LevelsGroup2, Lock2, Car2", Log);
		// Returning to the menu ends at level 0 with time running again.
		Assert.EndsWith("level 0, time scale 1, volume 1\n", Log);
	}
}
