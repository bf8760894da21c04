/*
 * Blinks this object's Image on and off, 0.4 seconds each way, in an endless coroutine started
 * each time the component is enabled.
 */
using System;
using System.Collections;
using UnityEngine.UI;

using UnityEngine;

[Serializable]
public class SCRIPT_UI_BLINKING_IMAGE : MonoBehaviour
{   
    public virtual void OnEnable()
    {
        StartCoroutine(Blink());
    }
 
    public virtual IEnumerator Blink()
    {
        while(true)
        {
            ((Image) GetComponent(typeof(UnityEngine.UI.Image))).enabled = true;
            yield return new WaitForSeconds(0.4f);
            ((Image) GetComponent(typeof(UnityEngine.UI.Image))).enabled = false;
            yield return new WaitForSeconds(0.4f);
        }
    }
}
