/*
 * Plays a frame animation on a UI Image: each time the object is enabled it shows the first frame
 * and steps through sprites at frameRate seconds per frame. When a caller runs playBreakSprites,
 * it plays the break frames the same way and then deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_PLAY_SPRITES_ONACTIVE : MonoBehaviour {
	public Image spritesRenderer;
	public Sprite[] sprites;
	public Sprite[] breakSprites;
	public float frameRate = 0.1f;
    public virtual void OnEnable(){
        // sprites must hold at least one frame, since index 0 is read before the coroutine starts.
        spritesRenderer.sprite = sprites[0];
        StartCoroutine (playSprites());
    }
    public virtual System.Collections.IEnumerator playSprites () {
        for (int i = 0; i < sprites.Length; i++) {
            spritesRenderer.sprite = sprites [i];
            yield return new WaitForSeconds (frameRate);
        }
    }
    public virtual System.Collections.IEnumerator playBreakSprites () {
        for (int i = 0; i < breakSprites.Length; i++) {
            spritesRenderer.sprite = breakSprites [i];
            yield return new WaitForSeconds (frameRate);
        }
        // Deactivating stops this object's coroutines, and enabling it again restarts the normal
        // animation through OnEnable.
        gameObject.SetActive (false);
    }
	
}
