/*
 * Types a localized story passage into a UI Text one character at a time, every delay seconds.
 * setDelay lets a caller skip to the full passage, and getDoneWriting reports whether typing has
 * finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_PLOTWRITER : MonoBehaviour {
    public int currentPosition = 0;
    public float delay = 0.1f;
    public int whichPlot;
    public string text = "";
    public Text lblText;
    public bool doneWriting;
    public virtual System.Collections.IEnumerator Start () {
        // whichPlot 1 to 5 picks a localized passage; any other value keeps the text already set
        // on the component.
        if(whichPlot == 1) text = LocalizationText.GetText("txtStoryPlot1");
        if(whichPlot == 2) text = LocalizationText.GetText("txtStoryPlot2");
        if(whichPlot == 3) text = LocalizationText.GetText("txtStoryPlot3");
        if(whichPlot == 4) text = LocalizationText.GetText("txtStoryPlot4");
        if(whichPlot == 5) text = LocalizationText.GetText("txtStoryPlot5");
        currentPosition = 0;
        doneWriting = false;
        while (!doneWriting) {
            if (currentPosition < text.Length) {
                // Characters are appended to whatever the label already shows, so any text already
                // in the label stays in front of the passage.
                lblText.text = lblText.text + text[currentPosition++];
                yield return new WaitForSeconds (delay);
            } else {
                doneWriting = true;
            }
        }
    }
    /// <summary>
    /// Shows the whole passage at once; setting doneWriting makes the Start loop exit when its
    /// current wait ends instead of adding more characters.
    /// </summary>
    public virtual void setDelay () {
        lblText.text = text;
        doneWriting = true;
    }
    public virtual bool getDoneWriting () {
    	return doneWriting;
    }

}
