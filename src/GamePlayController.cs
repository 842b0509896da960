/*
 * Drives the in-game UI of a driving level. On-screen button handlers pass driving input and
 * settings through PlayerPrefs keys ("Speed", "SteeringInput", "GEAR", "controls") rather than
 * calling other objects directly. Update watches "controls" and shows the left and right steering
 * buttons only while it equals 1. The finish and game-over handlers pause the game by setting
 * timeScale to 0, and the menu, replay and next handlers set it back to 1 when they load a scene.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour 
{
	public GameObject ReverseButton;
	public GameObject forwardButton;

	public GameObject mainPanel;
	public GameObject gameFinish, gameOverDone;
	public GameObject leftButton, rightButton;
	public GameObject loadingPanel;
	public GameObject mainObject;
	public AudioClip audioclips;
	AudioSource audiosorce;
	bool buttonControl;

	int GearValue;

	void Start ()
	{
		audiosorce = GetComponent<AudioSource>();
		ReverseButton.SetActive (false);
		forwardButton.SetActive (true);
		GearValue = 0;
		PlayerPrefs.SetString ("GEAR", "Forward");
		// In Start buttonControl is still false, so only the "controls" value decides here: the
		// buttons are shown only when it is 1.
		if(PlayerPrefs.GetInt("controls") == 1 && buttonControl == false){
			leftButton.SetActive(true);
			rightButton.SetActive(true);
			buttonControl = true;
		}else{
			leftButton.SetActive(false);
			rightButton.SetActive(false);
			buttonControl = false;
		}
	
	}

	void Update()
	{
		// buttonControl remembers the last applied state, so SetActive runs once per change. For
		// example, changing "controls" from 1 to 2 hides both buttons on one frame and then does
		// nothing.
		if (PlayerPrefs.GetInt("controls") == 1 && buttonControl == false)
		{
			leftButton.SetActive(true);
			rightButton.SetActive(true);
			buttonControl = true;
		}
		else if (PlayerPrefs.GetInt("controls") != 1 && buttonControl == true)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(false);
			buttonControl = false;
		}
	}

	void gameFinishDone ()
	{
		gameFinish.SetActive (true);
		mainPanel.SetActive (false);
		// A timeScale of 0 freezes time-scaled updates and physics until ReturntoMainMenu,
		// GameReplay or NextbuttonPressed sets it back to 1.
		Time.timeScale = 0;
	}

	void gameOver()
	{
		gameOverDone.SetActive(true);
		mainPanel.SetActive(false);
		Time.timeScale = 0;
	}

	public void ReturntoMainMenu ()
	{
		Application.LoadLevel(0);
		Time.timeScale = 1;
	}

	public void GameReplay ()
	{
		loadingPanel.SetActive(true);
		Application.LoadLevelAsync (Application.loadedLevel);
		Time.timeScale = 1;
		// DontRequireReceiver means no error is raised if nothing on mainObject handles
		// ChangeCameraUser.
		mainObject.SendMessage ("ChangeCameraUser", SendMessageOptions.DontRequireReceiver);
		gameOverDone.SetActive(false);
		gameFinish.SetActive (false);
		mainPanel.SetActive(true);
	}

	public void NextbuttonPressed()
	{
		loadingPanel.SetActive(true);

		Time.timeScale = 1;
		// An unset key reads as 0, so the first press stores 1. The counter rises whichever scene
		// is loaded next.
		PlayerPrefs.SetInt("LoadLevel", PlayerPrefs.GetInt("LoadLevel")+1);

		// Scene indices up to 17 advance by one, so 17 loads 18. Past that, a random scene from 1
		// to 17 is chosen, because the integer Random.Range excludes its upper bound.
		if (Application.loadedLevel <= 17 ){
			Application.LoadLevelAsync (Application.loadedLevel+1);
			Debug.Log("Loaded");
		}else{
			Application.LoadLevelAsync(Random.Range(1,18));
			Debug.Log("Game Loaded");
		}

		mainObject.SendMessage ("ChangeCameraUser", SendMessageOptions.DontRequireReceiver);
		gameOverDone.SetActive(false);
		gameFinish.SetActive (false);
		mainPanel.SetActive(true);
	}

	public void ChangeGearReverse()
	{
		GearValue = 0;
		ReverseButton.SetActive (false);
		forwardButton.SetActive (true);
		PlayerPrefs.SetString ("GEAR", "Forward");
	}

	public void ChangeGearForward()
	{
		GearValue = 1;
		ReverseButton.SetActive (true);
		forwardButton.SetActive (false);
		PlayerPrefs.SetString ("GEAR", "Reverse");
	}

	public void Accelerate()
	{
		// The clip is assigned and looped on each press. DeAccelerate only clears loop, so the
		// current play-through finishes instead of stopping at once.
		audiosorce.clip = audioclips;
		audiosorce.loop = true;
		audiosorce.Play();
		PlayerPrefs.SetFloat ("Speed", 1f);
	}

	public void DeAccelerate()
	{
		audiosorce.loop = false;

		PlayerPrefs.SetFloat ("Speed", 0f);
	}

	public void BrakeApply()
	{
		// Braking writes -1 to "Speed". BrakeStop and DeAccelerate both reset it to 0.
		PlayerPrefs.SetFloat ("Speed", -1f);
	}

	public void BrakeStop()
	{
		PlayerPrefs.SetFloat ("Speed", 0f);
	}

	public void LeftMove()
	{
		PlayerPrefs.SetFloat ("SteeringInput", 1f);
	}
	
	public void RightMove()
	{
		PlayerPrefs.SetFloat ("SteeringInput", -1f);
	}

	public void StopMove()
	{
		PlayerPrefs.SetFloat ("SteeringInput", 0f);
	}

	public void ChangeControl()
	{
		// Cycles 0, 1, 2, then back to 0. An unset key reads as 0, and any other stored value is
		// left unchanged.
		if (PlayerPrefs.GetInt("controls") == 0) {
			PlayerPrefs.SetInt ("controls", 1);
		} else if (PlayerPrefs.GetInt ("controls") == 1) {
			PlayerPrefs.SetInt ("controls", 2);
		} else if (PlayerPrefs.GetInt ("controls") == 2) {
			PlayerPrefs.SetInt ("controls", 0);
		}
	}
	
	public void ChangeCamera()
	{
		mainObject.SendMessage ("ChangeCameraUser", SendMessageOptions.DontRequireReceiver);
	}
}
