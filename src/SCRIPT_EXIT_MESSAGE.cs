/*
 * Shows a randomly picked message, localised each frame, in this object's Text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_EXIT_MESSAGE : MonoBehaviour {

	public  string[]  messages ;

	public  object  randomText ;

	public virtual void Start () {
// Integer Range excludes the upper bound, so the index stays within messages.
randomText = UnityEngine.Random.Range( 0 ,messages.Length );
}

	public virtual void Update () {
(GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = LocalizationText.GetText(messages[(int) randomText]);
}
}
