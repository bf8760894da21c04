/*
 * Trap wall that moves once the player enters its trigger, sending Trap to the player, or, with
 * isTriggeredByDeath, as soon as any listed monster is dead. Once isOpened is set, Update slides
 * the wall up or down for a fixed time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALL_TRAP : MonoBehaviour {
	public bool isOpened;
	public AudioSource soundSource;
	public AudioClip sound;
	public bool opensDown;
	float timePassed;
	public bool isFast;
	public bool isTriggeredByDeath;
	public GameObject[] monsters;
	public SCRIPT_WALL_TRAP() {
	}
	public virtual void Update() {
		if (isTriggeredByDeath) {
			// A single dead monster is enough to open it. Each entry must have a
			// SCRIPT_ENEMY_ARCTIC component, or the cast result is null and reading dead throws.
			foreach (GameObject monster in monsters) {
				if (((SCRIPT_ENEMY_ARCTIC)(monster.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC)))).dead) isOpened = true;
			}
		}
		if (!isFast) {
			if (isOpened && !(timePassed >= 1.2f) && !opensDown) {
				timePassed += Time.deltaTime * 1;
				transform.Translate(0, 1.5f * Time.deltaTime * 1, 0);
			}
			if (isOpened && !(timePassed >= 1.3f) && opensDown) {
				timePassed += Time.deltaTime * 1;
				transform.Translate(0, -1.5f * Time.deltaTime * 1, 0);
			}
		} else {
			// Fast mode doubles the speed and halves the time: 3 units/s for 0.6 s going up, still
			// about 1.8 units.
			if (isOpened && !(timePassed >= 0.6f) && !opensDown) {
				timePassed += Time.deltaTime * 1;
				transform.Translate(0, 3 * Time.deltaTime * 1, 0);
			}
			if (isOpened && !(timePassed >= 0.65f) && opensDown) {
				timePassed += Time.deltaTime * 1;
				transform.Translate(0, -3 * Time.deltaTime * 1, 0);
			}
		}
	}
	public virtual void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player" && !isOpened) {
			col.SendMessage("Trap", SendMessageOptions.DontRequireReceiver);
			soundSource.PlayOneShot(sound);
			isOpened = true;
		}
	}
	public virtual void Main() {
	}
}
