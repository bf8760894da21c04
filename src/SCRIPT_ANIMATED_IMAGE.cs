/*
 * Drives a UI Image's sprite in one of two modes. In looping mode (playsOnce false), Update picks
 * a frame from the time plus a random offset. In one-shot mode, Start steps through dyingSprites,
 * waiting frameRate seconds per frame. Afterwards the object destroys itself if canDisappear is
 * set, or if requiresAudioToBeDone is set and audioSource has stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_ANIMATED_IMAGE : MonoBehaviour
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

	public SCRIPT_ANIMATED_IMAGE()
	{
		frameRate = 0.3f;
	}

	public virtual IEnumerator Start()
	{
		hasStarted = false;
		// An offset of 0 to 60 seconds, so copies spawned together show different frames.
		randomStartTime = UnityEngine.Random.Range(0f, 60f);
		hasStarted = true;
		if (playsOnce)
		{
			int i = 0;
			for (; i < dyingSprites.Length; i++)
			{
				((Image)GetComponent(typeof(Image))).sprite = dyingSprites[i];
				yield return new WaitForSeconds(frameRate);
			}
		}
		if (requiresAudioToBeDone)
		{
			// Checked once when Start finishes; Update repeats the check every frame.
			if (!audioSource.isPlaying)
			{
				Destroy(gameObject);
			}
		}
		else if (canDisappear)
		{
			Destroy(gameObject);
		}
	}

	public virtual void Update()
	{
		if (!playsOnce)
		{
			// Here frameRate multiplies time and acts as frames per second: at 0.3 with time plus
			// offset 10, the index is 3, which with 4 sprites is frame 3.
			int frame = (int) ((Time.time + randomStartTime) * frameRate) % sprites.Length;
			((Image)GetComponent(typeof(Image))).sprite = sprites[frame];
		}
		if (requiresAudioToBeDone && !audioSource.isPlaying)
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
