/*
 * On click, applies two rules, ALIGN_PARENT_LEFT and CENTER_VERTICAL, on the AdmobVNTIS instance,
 * if found, then posts a message.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour 
{
	private void OnMouseDown()
	{
		AdmobVNTIS vnt = AdmobVNTIS._get();
		if (vnt != null) {
			vnt.setRules(new AdmobVNTIS.Rules[2]{ AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, 2);
			Toast.showText ("You've just clicked rules", Toast.LENGTH_SHORT);
		}
	}
}
