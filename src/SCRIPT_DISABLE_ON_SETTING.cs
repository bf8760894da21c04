/*
 * Each frame, turns off the Light on its object at quality levels 0 and 1 and turns it on at
 * higher levels, so quality changes apply without reloading.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_DISABLE_ON_SETTING : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        if (QualitySettings.GetQualityLevel() <= 1)
        {
            ((Light) base.gameObject.GetComponent(typeof(Light))).enabled = false;
        }
        if (QualitySettings.GetQualityLevel() > 1)
        {
            ((Light) base.gameObject.GetComponent(typeof(Light))).enabled = true;
        }
    }
}
