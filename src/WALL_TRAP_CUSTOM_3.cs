/*
 * Moves a wall out of the way once it opens. It opens when the player enters its trigger, which
 * also sends Trap to the player and plays a sound. With isTriggeredByDeath, it also opens once
 * every listed monster is destroyed or dead. After opening, Update slides it up for about 1.2
 * seconds or down for about 1.3 seconds at 1.5 units per second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WALL_TRAP_CUSTOM_3 : MonoBehaviour
{
    public AudioSource soundSource;

    public AudioClip sound;
	public bool opensDown;

    private float timePassed;
	
	public bool isTriggeredByDeath;
	
	public GameObject[] monsters;
	public bool[] alreadyDone;
	
	public bool isOpened;

    public WALL_TRAP_CUSTOM_3()
    {
    }

    public virtual void Awake()
    {
		// Awake sizes alreadyDone to match monsters, so the monsters array must be set before the
		// object wakes.
		this.alreadyDone = new bool[monsters.Length];
		this.isOpened = false;
    }

    public virtual void Update()
    {
		if (isTriggeredByDeath) {
			
			for (int i=0; i<monsters.Length; i++) {
				if (monsters[i] == null) {
					this.alreadyDone[i] = true;
				} else if (((SCRIPT_ENEMY_EGYPT)monsters[i].GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).dead
				&& (!this.alreadyDone[i])) {
					this.alreadyDone[i] = true;
				} 
			}
			
			// With an empty monsters array allDone stays true, so the wall opens on the first
			// frame.
			var allDone = true;
			for (int i=0; i<monsters.Length; i++) {
				if (!this.alreadyDone[i]) {
					allDone = false;
					break;
				}
			}
			
			if (allDone) this.isOpened = true;
			
			
		}
    
	if ((this.isOpened) && (!(this.timePassed >= 1.2f)) && !opensDown)	{
            this.timePassed += UnityEngine.Time.deltaTime * 1;
            this.transform.Translate(0, 1.5f * UnityEngine.Time.deltaTime * 1 , 0);
        }
		
		if ((this.isOpened) && (!(this.timePassed >= 1.3f)) && opensDown)	{
            this.timePassed += UnityEngine.Time.deltaTime * 1;
            this.transform.Translate(0, -1.5f * UnityEngine.Time.deltaTime * 1 , 0);
        }
		


    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !this.isOpened)
        {
            col.SendMessage("Trap", SendMessageOptions.DontRequireReceiver);
            this.soundSource.PlayOneShot(this.sound);
            this.isOpened = true;
        }
    }

    public virtual void Main()
    {
    }

}
