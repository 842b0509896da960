/*
 * On click, sets margins 0.3 and 0.3 on the AdmobVNTIS instance, if one is found, then posts a
 * message.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour 
{
	private void OnMouseDown()
	{
		AdmobVNTIS vnt = AdmobVNTIS._get();
		if (vnt != null) {
			vnt.setMargins(0.3f, 0.3f);
			Toast.showText ("You've just clicked margin", Toast.LENGTH_SHORT);
		}
	}
}
