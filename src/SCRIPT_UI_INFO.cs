/*
 * A temporary message label. createMessage sets the Text content and color and starts a
 * five-second countdown. After that, Update lowers alpha by one unit per second and destroys the
 * object once alpha reaches zero.
 */
using System;
using System.Collections;
using UnityEngine.UI;

using UnityEngine;

[Serializable]
public class SCRIPT_UI_INFO : MonoBehaviour
{
    public bool canRemove;

    public virtual void createMessage( string @string , Color color )
    {
        ((Text) GetComponent(typeof(UnityEngine.UI.Text))).text = @string;
        ((Text) GetComponent(typeof(UnityEngine.UI.Text))).color = color;
        StartCoroutine(removeCountDown());
    }

    public virtual IEnumerator removeCountDown()
    {
        yield return new WaitForSeconds(5);
        canRemove = true;
    }

    public virtual void Update()
    { 
        if(canRemove)
        {
            Color fadedColor = ((Text) GetComponent(typeof(UnityEngine.UI.Text))).color;
            fadedColor.a -= Time.deltaTime * 1.0f;
            ((Text) GetComponent(typeof(UnityEngine.UI.Text))).color = fadedColor;
        }
        
        // This runs every frame whether or not canRemove is set, so a message given a color with
        // alpha 0 is destroyed on the next Update without waiting.
        if(((Text) GetComponent(typeof(UnityEngine.UI.Text))).color.a <= 0)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

    }
}
