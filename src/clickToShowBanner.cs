/*
 * On a click on this object's collider, shows the banner and posts a message.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour
{
	private void OnMouseDown()
	{
		AdmobVNTIS._showBanner ();
		Toast.showText ("You've just clicked showBanner", Toast.LENGTH_SHORT);
	}
}
