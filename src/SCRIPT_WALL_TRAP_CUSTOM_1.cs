/*
 * Trap wall that moves after the player enters its trigger or, with isTriggeredByDeath, once every
 * listed monster is dead or destroyed; alreadyDone keeps each death counted once it is seen.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALL_TRAP_CUSTOM_1 : MonoBehaviour {
	public AudioSource soundSource;
	public AudioClip sound;
	public bool opensDown;
	float timePassed;
	public bool isTriggeredByDeath;
	public GameObject[] monsters;
	public bool[] alreadyDone;
	public bool isOpened;
	public SCRIPT_WALL_TRAP_CUSTOM_1() {
	}
	public virtual void Awake() {
		// Sized from monsters here, replacing any inspector value; monsters must not change length
		// afterwards or the indexing below goes out of range.
		alreadyDone = new bool[monsters.Length];
		isOpened = false;
	}
	public virtual void Update() {
		if (isTriggeredByDeath) {
			for (int i = 0; i < monsters.Length; i++)
				if (monsters[i] == null) alreadyDone[i] = true;
				else if (((SCRIPT_ENEMY_ARCTIC)(monsters[i].GetComponent(typeof(SCRIPT_ENEMY_ARCTIC)))).dead && !alreadyDone[i]) alreadyDone[i] = true;
			// With an empty monsters array this stays true and the wall opens on the first frame.
			bool allAlreadyDone = true;
			for (int j = 0; j < monsters.Length; j++)
				if (!alreadyDone[j]) {
					allAlreadyDone = false;
					break;
				}
			if (allAlreadyDone) isOpened = true;
		}
		if (isOpened && !(timePassed >= 1.2f) && !opensDown) {
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, 1.5f * Time.deltaTime * 1, 0);
		}
		if (isOpened && !(timePassed >= 1.3f) && opensDown) {
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, -1.5f * Time.deltaTime * 1, 0);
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
