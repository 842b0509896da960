// Stand-in for the ad plugin, an ad service that isn't rebuilt here: each class only logs what it
// is asked to do, and the interstitial raises OnAdOpened as an opened ad would.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_LEFT, ALIGN_PARENT_BOTTOM, CENTER_VERTICAL }

	public static AdmobVNTIS _get()
	{
		return (AdmobVNTIS)FindObjectOfType(typeof(AdmobVNTIS));
	}

	public static void _showBanner()
	{
		if (_get() != null)
			Debug.Log("AdmobVNTIS banner shown");
	}

	public static void _hideBanner()
	{
		if (_get() != null)
			Debug.Log("AdmobVNTIS banner hidden");
	}

	public void setMargins(float horizontal, float vertical)
	{
		Debug.Log("AdmobVNTIS margins " + horizontal + ", " + vertical);
	}

	public void setRules(Rules[] rules, int count)
	{
		Debug.Log("AdmobVNTIS rules " + string.Join(", ", rules) + " (" + count + ")");
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public event System.Action OnAdOpened;

	public static AdmobVNTIS_Interstitial _get()
	{
		return (AdmobVNTIS_Interstitial)FindObjectOfType(typeof(AdmobVNTIS_Interstitial));
	}

	public static void _showInterstitialImmediately()
	{
		AdmobVNTIS_Interstitial interstitial = _get();
		if (interstitial != null)
			interstitial.showInterstitial();
	}

	public void showInterstitial()
	{
		Debug.Log("AdmobVNTIS_Interstitial shown");
		if (OnAdOpened != null)
			OnAdOpened();
	}
}

public class AdmobMIRETRA : MonoBehaviour { }

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Debug.Log("AdmobMIRETRA_Interstitial shown");
	}
}
