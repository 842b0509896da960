// Does the engine's part on the console. There are no scene files, so it builds each scene from code
// as the editor lays it out, gives its objects Start, then sends each typed line to an object as a
// message and runs one frame, printing what the line showed and hid.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Made before the first load; they get Update each frame but are never listed as shown or
	/// hidden.
	/// </summary>
	static List<GameObject> kept = new List<GameObject>();
	/// <summary>
	/// Objects of the current scene in creation order; only these are reported by Frame.
	/// </summary>
	static List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Set by Build so the next Frame lists every scene object, not only the changed ones; cleared
	/// at the end of Frame.
	/// </summary>
	static bool loaded;

	static void Main()
	{
		Keep<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject");
		Keep<AdmobMIRETRA>("AdmobMIRETRAObject");
		Keep<AdmobMIRETRA_Interstitial>("AdmobMIRETRAInterstitialObject");
		Keep<AdmobVNTIS>("AdmobVNTISBannerObject");
		// Set before the first LoadLevel, as Load builds nothing without a builder.
		Application.sceneBuilder = Build;
		Application.LoadLevel(0);
		Frame(new Dictionary<GameObject, bool>());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// Snapshot of active states, so Frame lists only what the line changed; objects
			// missing from it count as new.
			Dictionary<GameObject, bool> before = new Dictionary<GameObject, bool>();
			foreach (GameObject go in scene)
				before[go] = go.activeSelf;
			Play(() => Send(line));
			Frame(before);
		}
	}

	static void Keep<T>(string name) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		go.AddComponent<DontDestroyOnLoad>();
		kept.Add(go);
	}

	static void Play(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	static void Send(string line)
	{
		// At most three parts, so the argument keeps its inner spaces: "A B C D" gives "A", "B"
		// and "C D". The argument is always passed as a string.
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		bool touch = words.Length > 1 && (words[1] == "OnCollisionEnter" || words[1] == "OnTriggerEnter");
		if (words.Length < (touch ? 3 : 2))
		{
			Console.WriteLine("Type: OBJECT MESSAGE [ARGUMENT]; a touch names the object touched");
			return;
		}
		// Find sees only active objects, so a hidden object can't be addressed.
		GameObject target = GameObject.Find(words[0]);
		GameObject other = touch ? GameObject.Find(words[2]) : null;
		// A trigger gets the other object's Collider, which is null if it has none. The plain
		// forms require a receiver and log an error if nothing handles the message.
		if (target == null || touch && other == null)
			Console.WriteLine("No active object named " + (target == null ? words[0] : words[2]));
		else if (touch)
			target.SendMessage(words[1], words[1] == "OnCollisionEnter" ? new Collision { gameObject = other } : other.GetComponent<Collider>());
		else if (words.Length == 2)
			target.SendMessage(words[1]);
		else
			target.SendMessage(words[1], words[2]);
	}

	/// <summary>
	/// Copied first, as an Update that loads a level clears and refills scene mid-loop.
	/// </summary>
	static void Frame(Dictionary<GameObject, bool> before)
	{
		List<GameObject> live = new List<GameObject>(kept);
		live.AddRange(scene);
		foreach (GameObject go in live)
			if (go.activeSelf)
				Play(() => go.SendMessage("Update", SendMessageOptions.DontRequireReceiver));
		if (loaded)
			Console.WriteLine("scene " + Application.loadedLevel + " loaded");
		List<string> shown = new List<string>(), hidden = new List<string>();
		foreach (GameObject go in scene)
		{
			bool was;
			// An object is listed after a build, when it is new, or when its state changed; after
			// the first menu load MuteButton, made inactive, goes under hidden.
			if (loaded || !before.TryGetValue(go, out was) || was != go.activeSelf)
				(go.activeSelf ? shown : hidden).Add(go.name);
		}
		if (shown.Count > 0)
			Console.WriteLine("shown: " + string.Join(", ", shown));
		if (hidden.Count > 0)
			Console.WriteLine("hidden: " + string.Join(", ", hidden));
		Console.WriteLine("level " + Application.loadedLevel + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		loaded = false;
	}

	static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		scene.Add(go);
		return go;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return Make(name).AddComponent<T>();
	}

	/// <summary>
	/// Called by Load once the old objects are gone; index 0 builds the menu, and any other index
	/// builds the same level layout.
	/// </summary>
	static void Build(int index)
	{
		scene.Clear();
		loaded = true;
		if (index == 0)
			BuildMenu();
		else
			BuildLevel();
		// Only objects active now get Start, so one made inactive never receives it; the copy
		// guards against a Start that reloads and clears scene.
		foreach (GameObject go in scene.ToArray())
			if (go.activeSelf)
				go.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
	}

	static void BuildMenu()
	{
		// Both scripts share this array; only MainMenu starts active.
		GameObject[] menus = { Make("MainMenu"), Make("CarSelectionMenu", false), Make("LevelSelectMenu", false),
			Make("LoadingMenu", false), Make("RateDialog", false) };
		Controller controller = Add<Controller>("Controller");
		controller.menus = menus;
		controller.soundButton = Make("SoundButton");
		controller.muteButton = Make("MuteButton", false);
		controller.levelsGroup1 = Make("LevelsGroup1");
		controller.levelsGroup2 = Make("LevelsGroup2", false);
		controller.lockSprite = new GameObject[17];
		// Named Lock2 to Lock18, so lockSprite[i] is Lock(i + 2).
		for (int i = 0; i < 17; i++)
			controller.lockSprite[i] = Make("Lock" + (i + 2));

		Carselection selection = Add<Carselection>("Carselection");
		selection.menus = menus;
		selection.cars = new GameObject[4];
		for (int i = 0; i < 4; i++)
			selection.cars[i] = Make("Car" + (i + 1), i == 0);
		selection.nextButton = Make("NextButton");
		selection.previousButton = Make("PreviousButton");
		selection.speedSlider = Add<Slider>("SpeedSlider");
		selection.energySlider = Add<Slider>("EnergySlider");
		selection.rechargeSlider = Add<Slider>("RechargeSlider");
		selection.accelSlider = Add<Slider>("AccelSlider");
		selection.agilitySlider = Add<Slider>("AgilitySlider");

		CarTextureScript paint = Add<CarTextureScript>("CarTextureScript");
		paint.carBody = Make("CarBody");
		paint.carBody.AddComponent<Renderer>();
		paint.textures = new Texture[6];
		for (int i = 0; i < 6; i++)
			paint.textures[i] = new Texture { name = "Paint" + (i + 1) };

		Add<clickToShowBanner>("clickToShowBanner");
		Add<clickToHideBanner>("clickToHideBanner");
		Add<clickToShowMargin>("clickToShowMargin");
		Add<clickToShowMarginAndThenAlign>("clickToShowMarginAndThenAlign");
		Add<clickToShowRules>("clickToShowRules");
		Add<clicktoloadinterstitial>("clicktoloadinterstitial");
	}

	static void BuildLevel()
	{
		GamePlayController hud = Add<GamePlayController>("GamePlayController");
		hud.gameObject.AddComponent<AudioSource>();
		hud.audioclips = new AudioClip { name = "EngineClip" };
		hud.mainPanel = Make("HUD");
		hud.forwardButton = Make("ForwardButton");
		hud.ReverseButton = Make("ReverseButton");
		hud.leftButton = Make("LeftButton");
		hud.rightButton = Make("RightButton");
		hud.gameFinish = Make("FinishPanel", false);
		hud.gameOverDone = Make("GameOverPanel", false);
		hud.loadingPanel = Make("LoadingPanel", false);

		OnTruckCollision truck = Add<OnTruckCollision>("Truck");
		// One object serves as both the hud's main object and the car, and the end panels are
		// shared, so the panels the collision shows are the hud's.
		truck.carMainObject = hud.mainObject = truck.gameObject;
		truck.gameoverPanel = hud.gameOverDone;
		truck.levelClearPanel = hud.gameFinish;
		// The Collider lets "Truck OnTriggerEnter Goal" hand over a non-null collider.
		Add<Collider>("Goal").gameObject.tag = "GOAL";
		Add<Collider>("Rock").gameObject.tag = "OBSTACLE";
	}
}
