/*
 * Drives a car selection menu from one static index, count, which the Next and Previous buttons
 * change through onButtonPress. Every frame, Update shows the car at that index among the first
 * four, hides the rest, sets five stat sliders to fixed values for that car and toggles the
 * navigation buttons. Back and Select swap the active menu, and Back also shows an interstitial
 * when one was found at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Carselection : MonoBehaviour {

	public GameObject[] menus;

	public GameObject[] cars;

	public GameObject nextButton;

	public GameObject previousButton;

	public Slider speedSlider;

	public Slider energySlider;

	public Slider rechargeSlider;

	public Slider accelSlider;

	public Slider agilitySlider;

	/// <summary>
	/// Static, so CarTextureScript reads the same index every frame.
	/// </summary>
	public static int count=0;

	public AdmobVNTIS_Interstitial admobInter;

	private void Start ()
	{
		if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
			admobInter = GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial> ();	
		}
	}
	void Update () {
		// Only cars[0] to cars[3] are visited, so for any count outside 0–3 all four are hidden.
		for(int i=0;i<4;i++){
			if(i==count){
				cars[i].SetActive(true);
			}else{
				cars[i].SetActive(false);
			}
		}
		// Each branch touches one button only; for example, Previous, hidden at 0, is shown again
		// only when count reaches 1.
		if(count==0){
			previousButton.SetActive(false);
			speedSlider.value=0.1f;
			energySlider.value=0.2f;
			rechargeSlider.value=0.4f;
			accelSlider.value=0.15f;
			agilitySlider.value=0.3f;
		}else if(count==1){
			previousButton.SetActive(true);
			speedSlider.value=0.3f;
			energySlider.value=0.35f;
			rechargeSlider.value=0.5f;
			accelSlider.value=0.3f;
			agilitySlider.value=0.4f;
		}else if(count==2){
			nextButton.SetActive(true);
			speedSlider.value=0.5f;
			energySlider.value=0.5f;
			rechargeSlider.value=0.6f;
			accelSlider.value=0.45f;
			agilitySlider.value=0.5f;
		}else if(count==3){
			nextButton.SetActive(false);
			speedSlider.value=0.7f;
			energySlider.value=0.65f;
			rechargeSlider.value=0.7f;
			accelSlider.value=0.6f;
			agilitySlider.value=0.65f;
		}
	}
	public void onButtonPress(string btn)
	{
		if (btn == "Next") {
			count++;
		} else if(btn == "Previous") {
			count--;
		}
		else if(btn == "Back") {
			menus[0].SetActive(true);
			menus[1].SetActive(false);
			if (admobInter != null) {
				admobInter.showInterstitial ();
			}
		}
		else if(btn == "Select") {
			menus[2].SetActive(true);
			menus[1].SetActive(false);
		}

	}
}
