/*
 * Ends a run the first time this object touches something tagged GOAL or OBSTACLE, through either
 * a physical collision or a trigger. Start caches the banner and interstitial ad components when
 * their named scene objects exist. Reaching a goal shows the level-clear panel, stops the car
 * script and stores an unlock flag for the next level. An obstacle collision shows the game-over
 * panel and an interstitial. Both handlers share the gameOver flag, so the first event decides the
 * outcome and later contacts are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnTruckCollision : MonoBehaviour {
	
	/// <summary>
	/// Set by the first GOAL or OBSTACLE contact and never cleared here, so a scene load gets only
	/// one outcome.
	/// </summary>
	private bool gameOver;
	public GameObject carMainObject;
	public GameObject gameoverPanel, levelClearPanel;
	public AdmobMIRETRA admobBanner;
	public AdmobMIRETRA_Interstitial admobInter;
	private static int addcount = 0;
	
	void Start () {
		// Each lookup is optional; when the named object is absent the field keeps whatever the
		// Inspector assigned, which may be null.
		if (GameObject.Find("AdmobMIRETRAObject") != null) {
			admobBanner = GameObject.Find ("AdmobMIRETRAObject").GetComponent<AdmobMIRETRA> ();
		}
		
		if (GameObject.Find("AdmobMIRETRAInterstitialObject") != null) {
			admobInter = GameObject.Find ("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial> ();
		}
	}
	
	void Update(){

	}
	
	void OnCollisionEnter (Collision other) {
		Debug.Log (""+other.gameObject.tag+"");
		// Tags are compared as exact strings; any other tag gets only the log line above.
		if(other.gameObject.tag == "GOAL" && !gameOver)
		{
			gameOver = true;
			levelClearPanel.SetActive(true);
			// DontRequireReceiver avoids an error if no component on the car defines
			// DisableThisScript.
			carMainObject.SendMessage("DisableThisScript",SendMessageOptions.DontRequireReceiver);

			// Scene build index n unlocks the key for level n+1, e.g. index 5 writes "Level6" = 1;
			// indices outside 1..17 unlock nothing.
			if(Application.loadedLevel == 1)
			{
				PlayerPrefs.SetInt("Level2",1);
			}
			else if(Application.loadedLevel == 2)
			{
				PlayerPrefs.SetInt("Level3",1);
			}
			else if(Application.loadedLevel == 3)
			{
				PlayerPrefs.SetInt("Level4",1);
			}
			else if(Application.loadedLevel == 4)
			{
				PlayerPrefs.SetInt("Level5",1);
			}
			else if(Application.loadedLevel == 5)
			{
				PlayerPrefs.SetInt("Level6",1);
			}
			else if(Application.loadedLevel == 6)
			{
				PlayerPrefs.SetInt("Level7",1);
			}
			else if(Application.loadedLevel == 7)
			{
				PlayerPrefs.SetInt("Level8",1);
			}
			else if(Application.loadedLevel == 8)
			{
				PlayerPrefs.SetInt("Level9",1);
			}
			else if(Application.loadedLevel == 9)
			{
				PlayerPrefs.SetInt("Level10",1);
			}
			else if(Application.loadedLevel == 10)
			{
				PlayerPrefs.SetInt("Level11",1);
			}
			else if(Application.loadedLevel == 11)
			{
				PlayerPrefs.SetInt("Level12",1);
			}
			else if(Application.loadedLevel == 12)
			{
				PlayerPrefs.SetInt("Level13",1);
			}
			else if(Application.loadedLevel == 13)
			{
				PlayerPrefs.SetInt("Level14",1);
			}
			else if(Application.loadedLevel == 14)
			{
				PlayerPrefs.SetInt("Level15",1);
			}
			else if(Application.loadedLevel == 15)
			{
				PlayerPrefs.SetInt("Level16",1);
			}
			else if(Application.loadedLevel == 16)
			{
				PlayerPrefs.SetInt("Level17",1);
			}
			else if(Application.loadedLevel == 17)
			{
				PlayerPrefs.SetInt("Level18",1);
			}
		}
		else if(other.gameObject.tag == "OBSTACLE" && !gameOver)
		{
			gameOver = true;
			gameoverPanel.SetActive(true);
			// The interstitial is only attempted when Start found its component or the Inspector
			// assigned one.
			if(admobInter !=null)
			{
				admobInter.showInterstitial();	
			}
			carMainObject.SendMessage("DisableThisScript",SendMessageOptions.DontRequireReceiver);
		}	
	}
	
	/// <summary>
	/// Repeats the GOAL branch of OnCollisionEnter for trigger colliders but also shows an
	/// interstitial after a clear; there is no OBSTACLE branch, so obstacle triggers are only
	/// logged.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		Debug.Log (""+other.gameObject.tag+"");
		if(other.gameObject.tag == "GOAL" && !gameOver)
		{
			gameOver = true;
			levelClearPanel.SetActive(true);
			carMainObject.SendMessage("DisableThisScript",SendMessageOptions.DontRequireReceiver);
			
			if(Application.loadedLevel == 1)
			{
				PlayerPrefs.SetInt("Level2",1);
			}
			else if(Application.loadedLevel == 2)
			{
				PlayerPrefs.SetInt("Level3",1);
			}
			else if(Application.loadedLevel == 3)
			{
				PlayerPrefs.SetInt("Level4",1);
			}
			else if(Application.loadedLevel == 4)
			{
				PlayerPrefs.SetInt("Level5",1);
			}
			else if(Application.loadedLevel == 5)
			{
				PlayerPrefs.SetInt("Level6",1);
			}
			else if(Application.loadedLevel == 6)
			{
				PlayerPrefs.SetInt("Level7",1);
			}
			else if(Application.loadedLevel == 7)
			{
				PlayerPrefs.SetInt("Level8",1);
			}
			else if(Application.loadedLevel == 8)
			{
				PlayerPrefs.SetInt("Level9",1);
			}
			else if(Application.loadedLevel == 9)
			{
				PlayerPrefs.SetInt("Level10",1);
			}
			else if(Application.loadedLevel == 10)
			{
				PlayerPrefs.SetInt("Level11",1);
			}
			else if(Application.loadedLevel == 11)
			{
				PlayerPrefs.SetInt("Level12",1);
			}
			else if(Application.loadedLevel == 12)
			{
				PlayerPrefs.SetInt("Level13",1);
			}
			else if(Application.loadedLevel == 13)
			{
				PlayerPrefs.SetInt("Level14",1);
			}
			else if(Application.loadedLevel == 14)
			{
				PlayerPrefs.SetInt("Level15",1);
			}
			else if(Application.loadedLevel == 15)
			{
				PlayerPrefs.SetInt("Level16",1);
			}
			else if(Application.loadedLevel == 16)
			{
				PlayerPrefs.SetInt("Level17",1);
			}
			else if(Application.loadedLevel == 17)
			{
				PlayerPrefs.SetInt("Level18",1);
			}
			if(admobInter !=null)
			{
				admobInter.showInterstitial();	
			}
		}
	}
}
