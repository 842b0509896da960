/*
 * On click, sets margins 0.1 and 0 on the AdmobVNTIS instance, if found, then applies the single
 * rule ALIGN_PARENT_BOTTOM, passing a count of 1.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour 
{
	private void OnMouseDown()
	{
		AdmobVNTIS vnt = AdmobVNTIS._get();
		if (vnt != null) {
			vnt.setMargins(0.1f, 0f);
			vnt.setRules(new AdmobVNTIS.Rules[1]{ AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, 1);
			Toast.showText ("You've just clicked margin&align", Toast.LENGTH_SHORT);
		}
	}
}
