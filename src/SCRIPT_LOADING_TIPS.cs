/*
 * Shows random loading tips. Each time the object is enabled, the eleven tip strings are reloaded
 * in the current language. A tip is shown at once, then InvokeRepeating swaps in another random
 * tip every five seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_LOADING_TIPS : MonoBehaviour
{
	public SCRIPT_LOADING_TIPS()
	{
		// The size must match the eleven entries filled by prepareTips. Any extra slot would stay
		// null.
		tips = new String[11];
	}

	public virtual void OnEnable() {
		// Reloading on every enable picks up a language change made since the last showing.
		prepareTips();
		changeTips();
		InvokeRepeating("changeTips", 0, 5);
	}
	
	public virtual void changeTips()
	{
		// Picks any index from 0 to 10. The same tip can come up twice in a row.
		string selectedTip = tips[ UnityEngine.Random.Range(0, tips.Length) ];
		txtTips.text = selectedTip;
	}
	
	public virtual void prepareTips()
	{
		tips[0] = LocalizationText.GetText("txtTip01");
		tips[1] = LocalizationText.GetText("txtTip02");
		tips[2] = LocalizationText.GetText("txtTip03");
		tips[3] = LocalizationText.GetText("txtTip04");
		tips[4] = LocalizationText.GetText("txtTip05");
		tips[5] = LocalizationText.GetText("txtTip06");
		tips[6] = LocalizationText.GetText("txtTip07");
		tips[7] = LocalizationText.GetText("txtTip08");
		tips[8] = LocalizationText.GetText("txtTip09");
		tips[9] = LocalizationText.GetText("txtTip10");
		tips[10] = LocalizationText.GetText("txtTip11");
	}
	
	public virtual void Main()
	{
	}
	
	public Text txtTips;
	
	public String[] tips;
}
