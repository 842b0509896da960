/*
 * At Start, subscribes to the interstitial's OnAdOpened event, if an instance exists, so a long
 * message follows each open. A click calls _showInterstitialImmediately.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour
{
	private void Start()
	{
		AdmobVNTIS_Interstitial interAd = AdmobVNTIS_Interstitial._get ();
		if (interAd != null) {
			interAd.OnAdOpened += callThisMethodWhenAdOpened;
		}
	}

	private void OnMouseDown()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately ();
	}

	private void callThisMethodWhenAdOpened()
	{
		Toast.showText ("this text show when AdOpened", Toast.LENGTH_LONG);
	}
}
