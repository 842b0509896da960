/*
 * On a click on this object's collider, hides the banner and posts a message.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour
{
	private void OnMouseDown()
	{
		AdmobVNTIS._hideBanner ();
		Toast.showText ("You've just clicked hideBanner", Toast.LENGTH_SHORT);
	}
}
