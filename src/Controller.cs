/*
 * Runs the main and level-select menus. Start hides the lock sprite of each level whose
 * PlayerPrefs flag equals 1 and looks up the interstitial object by name. Update applies the saved
 * sound setting every frame. onButtonPress routes button names to menu switches, ad calls, store
 * pages, sound-flag changes or a level load. The sound buttons only write PlayerPrefs, and Update
 * turns that flag into the audio volume and the button visibility.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	public GameObject[] lockSprite;
	private int levelnumber;
	
	public GameObject[] menus;
	public GameObject soundButton,muteButton;
	public GameObject levelsGroup1,levelsGroup2;
	public AdmobVNTIS_Interstitial admobInter;

	void Start () {
		


		// Key LevelN maps to lockSprite[N-2], so Level2 controls lockSprite[0] and Level18
		// controls lockSprite[16]. Only this first lock is also re-shown when its flag is not 1.
		if(PlayerPrefs.GetInt("Level2")==1){
			lockSprite[0].SetActive(false);
		}else{
			lockSprite[0].SetActive(true);
		}
		
			if(PlayerPrefs.GetInt("Level3")==1){
				lockSprite[1].SetActive(false);
			}
	if(PlayerPrefs.GetInt("Level4")==1){
			lockSprite[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level5")==1){
			lockSprite[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level6")==1){
			lockSprite[4].SetActive(false);
		}



		if(PlayerPrefs.GetInt("Level7")==1){
			lockSprite[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level8")==1){
			lockSprite[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level9")==1){
			lockSprite[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level10")==1){
			lockSprite[8].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level11")==1){
			lockSprite[9].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level12")==1){
			lockSprite[10].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level13")==1){
			lockSprite[11].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level14")==1){
			lockSprite[12].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level15")==1){
			lockSprite[13].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level16")==1){
			lockSprite[14].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level17")==1){
			lockSprite[15].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level18")==1){
			lockSprite[16].SetActive(false);
		}
		// Found by GameObject name; if it is absent, admobInter keeps its inspector value or null,
		// and the ad calls below are skipped when it is null.
		if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
			admobInter = GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial> ();	
		}
	}

	// Update is called once per frame
	void Update () {
		// A missing key reads as 0, so sound stays on until a non-zero soundoff is saved.
		if(PlayerPrefs.GetInt("soundoff")==0){
			AudioListener.volume=1;
			muteButton.SetActive(false);
			soundButton.SetActive(true);
		}else{
					AudioListener.volume=0;
			muteButton.SetActive(true);
			soundButton.SetActive(false);
		}
	
	}
	public void onButtonPress(string btn)
	{
		if(btn=="Play")
		{
			menus[1].SetActive(true);
			menus[0].SetActive(false);
			if (admobInter != null) {
				admobInter.showInterstitial ();
			}
		}
		else if(btn=="Back")
		{
			menus[1].SetActive(true);
			menus[2].SetActive(false);
			if (admobInter != null) {
				admobInter.showInterstitial ();
			}
		}
		else if(btn=="Rate Dialogue")
		{
			menus[4].SetActive(true);
		}
		else if(btn=="Quit")
		{
			Application.Quit();
		}
		else if(btn=="Rate")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroadgame");
		}
		else if(btn=="More")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
		}
		else if(btn=="Sound")
		{
			// Sound, shown while audio is on, saves the off flag; the next Update mutes audio and
			// swaps the two buttons.
			PlayerPrefs.SetInt("soundoff",1);

		}
		else if(btn=="Mute")
		{
			PlayerPrefs.SetInt("soundoff",0);

		}
		else if(btn=="Next")
		{
			Debug.Log("Here");
			levelsGroup1.SetActive(false);
			levelsGroup2.SetActive(true);

		}
		else if(btn=="Prev")
		{
			levelsGroup1.SetActive(true);
			levelsGroup2.SetActive(false);
			
		}
		
		else {

			// Any other name is taken as a scene build index. For example, "5" hides menus[2],
			// shows menus[3] and loads scene 5 asynchronously. A non-numeric name makes int.Parse
			// throw a FormatException.
			levelnumber = int.Parse (btn);
			menus[2].SetActive(false);
			menus[3].SetActive(true);
			Application.LoadLevelAsync(levelnumber);
		}

	}
}
