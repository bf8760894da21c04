/*
 * A wall that slides open once, either when the player enters its trigger or, if death-triggered,
 * when enough of its listed enemies have died. Update counts each enemy's death once, sets
 * isOpened when the count reaches the requirement, then moves the wall for 1.5 seconds: up at 1.5
 * units per second, or down at 2 if opensDown.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_WALL_TRAP_CUSTOM_INDUSTRIAL : MonoBehaviour
{
	public bool isOpened;
	public AudioSource soundSource;
	public AudioClip sound;
	public bool opensDown;
	private float timePassed;
	public bool isTriggeredByDeath;
	public GameObject[] monsters;
	public int deadMonsters;
	public int requiredDeadMonsters;
	public bool alreadyDone0;
	public bool alreadyDone1;
	public bool alreadyDone2;
	public bool alreadyDone3;
	public bool alreadyDone4;
	public bool alreadyDone5;
	
	public SCRIPT_WALL_TRAP_CUSTOM_INDUSTRIAL()
	{
	}
	
	public virtual void Start()
	{
		alreadyDone0 = false;
		alreadyDone1 = false;
		alreadyDone2 = false;
		alreadyDone3 = false;
		alreadyDone4 = false;
		alreadyDone5 = false;
	}
	
	public virtual void Update()
	{
		// Only the first six entries of monsters are checked, and each alreadyDone flag keeps one
		// death from being counted again on later frames.
		if (isTriggeredByDeath)
		{
			if (0 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[0].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone0)
			{
				deadMonsters++;
				alreadyDone0 = true;
			}
			if (1 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[1].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone1)
			{
				deadMonsters++;
				alreadyDone1 = true;
			}
			if (2 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[2].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone2)
			{
				deadMonsters++;
				alreadyDone2 = true;
			}
			if (3 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[3].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone3)
			{
				deadMonsters++;
				alreadyDone3 = true;
			}
			if (4 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[4].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone4)
			{
				deadMonsters++;
				alreadyDone4 = true;
			}
			if (5 < monsters.Length && ((SCRIPT_ENEMY_INDUSTRIAL)monsters[5].GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !alreadyDone5)
			{
				deadMonsters++;
				alreadyDone5 = true;
			}
		}
		// This check runs even when the wall is not death-triggered, so with requiredDeadMonsters
		// at 0 the wall opens on the first frame.
		if (deadMonsters >= requiredDeadMonsters && !isOpened)
		{
			isOpened = true;
		}
		// Movement stops once timePassed reaches 1.5 s, giving about 2.25 units of travel up or 3
		// units down.
		if (isOpened && !(timePassed >= 1.5f) && !opensDown)
		{
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, 1.5f * Time.deltaTime * 1, 0);
		}
		if (isOpened && !(timePassed >= 1.5f) && opensDown)
		{
			timePassed += Time.deltaTime * 1;
			transform.Translate(0, -2 * Time.deltaTime * 1, 0);
		}
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && !isOpened)
		{
			// Only this trigger path plays the sound. The !isOpened check keeps it from firing
			// again after the wall has opened by either path.
			col.SendMessage("Trap", SendMessageOptions.DontRequireReceiver);
			soundSource.PlayOneShot(sound);
			isOpened = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
