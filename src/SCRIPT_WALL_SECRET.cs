/*
 * Secret wall that the player opens by pressing Use inside its trigger, or that fires on plain
 * entry when isJustATrigger is set. Either way it sends SecretRevealed and 300 score once; only
 * the Use variant plays a sound and slides.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALL_SECRET : MonoBehaviour {
	public bool isOpened;
	public AudioSource soundSource;
	public AudioClip sound;
	public bool opensDown;
	float timePassed;
	public bool isJustATrigger;
	public SCRIPT_WALL_SECRET() {
	}
	public virtual void Update() {
		// Going up, the wall moves 1.5 units/s until timePassed reaches 1.2 s, about 1.8 units;
		// going down, it moves 1.6 units/s for 1.3 s, about 2.08 units.
		if (isOpened && !(timePassed >= 1.2f) && !opensDown && !isJustATrigger) {
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, 1.5f * Time.deltaTime * 1, 0);
		}
		if (isOpened && !(timePassed >= 1.3f) && opensDown && !isJustATrigger) {
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, -1.6f * Time.deltaTime * 1, 0);
		}
	}
	public virtual void OnTriggerEnter(Collider col) {
		if (isJustATrigger && !isOpened && col.gameObject.tag == "Player") {
			col.SendMessage("SecretRevealed", SendMessageOptions.DontRequireReceiver);
			col.SendMessage("ApplyScore", 300);
			isOpened = true;
		}
	}
	public virtual void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "Player" && hardInput.GetKeyDown("Use") && !isOpened) {
			col.SendMessage("SecretRevealed", SendMessageOptions.DontRequireReceiver);
			col.SendMessage("ApplyScore", 300);
			if (soundSource != null) soundSource.PlayOneShot(sound);
			isOpened = true;
		}
	}
	public virtual void Main() {
	}
}
