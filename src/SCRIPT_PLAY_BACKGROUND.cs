/*
 * On start, takes the movie texture shown by this object's RawImage, plays it and sets it to loop.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_PLAY_BACKGROUND : MonoBehaviour {

	public SCRIPT_PLAY_BACKGROUND() {
	}

	public virtual void Start () {
		MovieTexture movie = (MovieTexture)(gameObject.GetComponent("RawImage") as RawImage).texture;
		movie.Play();
		movie.loop = true;
	}
    
}
