/*
 * Animates a loading label by showing zero to three trailing dots, half a second each. Update
 * starts ChangeText only while repeatText is true and clears the flag first. The coroutine sets it
 * again at the end, so one cycle runs at a time, and nothing starts until repeatText is first set
 * true.
 */
using System;
using System.Collections;
using UnityEngine.UI;

using UnityEngine;

[Serializable]
public class SCRIPT_TEXT_CHANGE : MonoBehaviour
{
	public bool repeatText;
	
	public virtual void Update()
	{
		if(repeatText)
		{
			repeatText = false;
			StartCoroutine(ChangeText());
		}
	}
	
	public virtual IEnumerator ChangeText()
	{
		((Text) GetComponent(typeof(UnityEngine.UI.Text))).text = "Get Psyched! (Loading)";
		yield return new WaitForSeconds(0.5f);
		((Text) GetComponent(typeof(UnityEngine.UI.Text))).text = "Get Psyched! (Loading.)";
		yield return new WaitForSeconds(0.5f);
		((Text) GetComponent(typeof(UnityEngine.UI.Text))).text = "Get Psyched! (Loading..)";
		yield return new WaitForSeconds(0.5f);
		((Text) GetComponent(typeof(UnityEngine.UI.Text))).text = "Get Psyched! (Loading...)";
		yield return new WaitForSeconds(0.5f);
		repeatText = true;
	}
}
