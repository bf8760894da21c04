/*
 * Runs a traffic light with an endless coroutine started in Start, switching both the sprite and
 * three Light components.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SCRIPT_TRAFFIC_LIGHT : MonoBehaviour
{  
    public SpriteRenderer spriteRenderer;
    public Sprite spriteRed;
    public Sprite spriteOrange;
    public Sprite spriteGreen;
    public Light lightRed;
    public Light lightOrange;
    public Light lightGreen;
    
    public virtual void Start()
    {
        StartCoroutine(changingLights());
    }
   
    public virtual IEnumerator changingLights()
    {
        // One cycle lasts 32 seconds: orange for 1, red for 20, red plus orange for 1, then green
        // for 10. Each pass turns green off first, so the cycle starts from orange no matter how
        // green was lit in the scene.
        while(true)
        {
            lightGreen.enabled = false;
            lightOrange.enabled = true;
            spriteRenderer.sprite = spriteOrange;
            yield return new WaitForSeconds(1);
            spriteRenderer.sprite = spriteRed;
            lightOrange.enabled = false;
            lightRed.enabled = true;
            yield return new WaitForSeconds(20);
            // Orange joins red as a warning before green, but the sprite stays red because no
            // red-and-orange sprite exists.
            lightOrange.enabled = true;
            yield return new WaitForSeconds(1);
            spriteRenderer.sprite = spriteGreen;
            lightRed.enabled = false;
            lightOrange.enabled = false;
            lightGreen.enabled = true;
            yield return new WaitForSeconds(10);
        }
    }   
}
