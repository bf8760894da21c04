/*
 * Animates a SpriteRenderer, either looping through a set of frames or playing a one-shot sequence
 * of dying frames, and can destroy the object afterwards. Update drives the looping frames from
 * the global clock, while Start runs as a coroutine that steps the one-shot sequence. When
 * requiresAudioToBeDone is set, the object is destroyed as soon as its audio source is found not
 * playing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class SCRIPT_ANIMATED_SPRITE : MonoBehaviour
{
	public Sprite[] sprites;
	public float frameRate;
	public bool canDisappear;
	public bool playsOnce;
	public Sprite[] dyingSprites;
	public bool usesLights;
	public bool requiresAudioToBeDone;
	public AudioSource audioSource;
	public bool hasStarted;
	public float randomStartTime;
	
	public SCRIPT_ANIMATED_SPRITE()
	{
		frameRate = 0.3f;
	}
	
	public virtual IEnumerator Start()
	{
		hasStarted = false;
		// Shifts the loop phase by 0 to 60 seconds so instances spawned together show different
		// frames.
		randomStartTime = UnityEngine.Random.Range(0f, 60f);
		hasStarted = true;
		if(playsOnce)
		{
			for(int i = 0; i < dyingSprites.Length; i++)
			{
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = dyingSprites[i];
				yield return new WaitForSeconds(frameRate);
			}
		}
		if(requiresAudioToBeDone)
		{
			if(!audioSource.isPlaying)
			{
				GameObject.Destroy(gameObject);
			}
		}
		else
		{
			if(canDisappear)
			{
				GameObject.Destroy(gameObject);
			}
		}
	}
	
	public virtual void Update()
	{
		if(!playsOnce)
		{
			// With frameRate 0.3, randomStartTime 10 and Time.time 2: 12 / 0.3 = 40, 40 % 4 frames
			// = 0, so frame 0 is shown.
			int step = (int)((Time.time + randomStartTime) / frameRate % (sprites).Length);
			(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = sprites[step];
		}
		if(requiresAudioToBeDone)
		{
			if(!audioSource.isPlaying)
			{
				GameObject.Destroy(gameObject);
			}
		}
	}
}
