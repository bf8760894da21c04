/*
 * Blinks this object's Text on and off, 0.4 seconds each way, in an endless coroutine started each
 * time the component is enabled.
 */
using System;
using System.Collections;
using UnityEngine.UI;

using UnityEngine;

[Serializable]
public class SCRIPT_UI_BLINKING : MonoBehaviour
{   
    public virtual void OnEnable()
    {
        StartCoroutine(Blink());
    }
 
    public virtual IEnumerator Blink()
    {
        while(true)
        {
            ((Text) GetComponent(typeof(UnityEngine.UI.Text))).enabled = true;
            yield return new WaitForSeconds(0.4f);
            ((Text) GetComponent(typeof(UnityEngine.UI.Text))).enabled = false;
            yield return new WaitForSeconds(0.4f);
        }
    }
}
