/*
 * Trap wall that moves when the player enters its trigger or when enough listed SCRIPT_ENEMY_EGYPT
 * monsters have died. Update checks only the first six entries and counts each death once through
 * the alreadyDone flags. It opens the wall once deadMonsters reaches requiredDeadMonsters, then
 * slides it up or down for a fixed time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALL_TRAP_CUSTOM_EGYPT_1 : MonoBehaviour {
	public bool isOpened;
	public AudioSource soundSource;
	public AudioClip sound;
	public bool opensDown;
	float timePassed;
	public bool isTriggeredByDeath;
	public GameObject[] monsters;
	/// <summary>
	/// Running death count; it is public, so a nonzero starting value set in the inspector counts
	/// toward the requirement.
	/// </summary>
	public int deadMonsters;
	/// <summary>
	/// With the default 0, the test below passes on the first frame and the wall opens with no
	/// deaths, whether or not isTriggeredByDeath is set.
	/// </summary>
	public int requiredDeadMonsters;
	public bool alreadyDone0;
	public bool alreadyDone1;
	public bool alreadyDone2;
	public bool alreadyDone3;
	public bool alreadyDone4;
	public bool alreadyDone5;
	public SCRIPT_WALL_TRAP_CUSTOM_EGYPT_1() {
	}
	public virtual void Start() {
		alreadyDone0 = false;
		alreadyDone1 = false;
		alreadyDone2 = false;
		alreadyDone3 = false;
		alreadyDone4 = false;
		alreadyDone5 = false;
	}
	public virtual void Update() {
		if (isTriggeredByDeath) {
			// Each of the first six entries must be non-null and carry SCRIPT_ENEMY_EGYPT, or
			// reading dead throws; entries from index 6 on are never checked.
			if (0 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[0].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone0) {
				deadMonsters++;
				alreadyDone0 = true;
			}
			if (1 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[1].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone1) {
				deadMonsters++;
				alreadyDone1 = true;
			}
			if (2 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[2].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone2) {
				deadMonsters++;
				alreadyDone2 = true;
			}
			if (3 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[3].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone3) {
				deadMonsters++;
				alreadyDone3 = true;
			}
			if (4 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[4].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone4) {
				deadMonsters++;
				alreadyDone4 = true;
			}
			if (5 < monsters.Length && ((SCRIPT_ENEMY_EGYPT)(monsters[5].GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead && !alreadyDone5) {
				deadMonsters++;
				alreadyDone5 = true;
			}
		}
		// Example: with requiredDeadMonsters 2 and three monsters, the wall opens after any two of
		// them die.
		if (deadMonsters >= requiredDeadMonsters && !isOpened) isOpened = true;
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
