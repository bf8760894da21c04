/*
 * Plays footstep sounds for a CharacterController. Update tracks how long the body has moved
 * horizontally, and the collision and trigger callbacks set groundType from the tag of what it
 * touches. The Start coroutine loops forever, playing a random clip for the current ground with
 * slight volume and pitch jitter, or polling every delayBeforeSteps when no sound applies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_PLAYER_FOOTSTEPS : MonoBehaviour
{
	public GameObject waterSplash;

	public AudioClip[] stepGeneric;

	public AudioClip[] stepSnow;

	public AudioClip[] stepSlush;

	[NonSerialized]
	public static float audioStepLength;

	public AudioClip[] stepSand;

	public AudioClip[] stepMetal;

	public AudioSource footSource1;

	public float delayBeforeSteps;

	public float delayBetweenSteps;

	/// <summary>
	/// Surface codes are 1 Map, 2 Snow, 3 Water, 4 Sand and 5 Metal; the initial 0 matches no
	/// branch, so no steps sound until a tagged surface is touched.
	/// </summary>
	public int groundType;

	/// <summary>
	/// Seconds of continuous horizontal movement, reset to 0 as soon as both x and z velocity are
	/// zero; vertical motion alone never counts.
	/// </summary>
	public float isPlayerWalking;

	public float footAudioRandomness;

	public float soundEffectPitchRandomness;

	public SCRIPT_PLAYER_FOOTSTEPS()
	{
		delayBeforeSteps = 0.2f;
		delayBetweenSteps = 0.45f;
		footAudioRandomness = 0.1f;
		soundEffectPitchRandomness = 0.05f;
	}

	static SCRIPT_PLAYER_FOOTSTEPS()
	{
		audioStepLength = 0.6f;
	}

	public virtual void Update()
	{
		if (((CharacterController)GetComponent(typeof(CharacterController))).velocity.x != 0 || ((CharacterController)GetComponent(typeof(CharacterController))).velocity.z != 0)
		{
			isPlayerWalking += Time.deltaTime;
		}
		else
		{
			isPlayerWalking = 0;
		}
	}

	public virtual IEnumerator Start()
	{
		while (true)
		{
			// Each branch waits delayBetweenSteps before playing, so with the defaults the first
			// step sounds 0.45 s after walking starts and later ones roughly every 0.45 s; snow
			// needs 0.1 s of walking instead of 0.03 s.
			if (isPlayerWalking >= 0.03f && groundType == 1)
			{
				yield return new WaitForSeconds(delayBetweenSteps);
				// Random.Range with int bounds excludes the max, so any clip can be chosen; each
				// array needs at least one clip, because Range(0, 0) returns 0.
				footSource1.clip = stepGeneric[UnityEngine.Random.Range(0, stepGeneric.Length)];
				// With the defaults, volume is drawn from 0.9 to 1.1 and pitch from 0.95 to 1.05.
				footSource1.volume = UnityEngine.Random.Range(1f - footAudioRandomness, 1f + footAudioRandomness);
				footSource1.pitch = UnityEngine.Random.Range(1f - soundEffectPitchRandomness, 1f + soundEffectPitchRandomness);
				footSource1.Play();
				if (isPlayerWalking == 0)
				{
					yield return null;
				}
				continue;
			}
			if (isPlayerWalking >= 0.1f && groundType == 2)
			{
				yield return new WaitForSeconds(delayBetweenSteps);
				footSource1.clip = stepSnow[UnityEngine.Random.Range(0, stepSnow.Length)];
				footSource1.volume = UnityEngine.Random.Range(1f - footAudioRandomness, 1f + footAudioRandomness);
				footSource1.pitch = UnityEngine.Random.Range(1f - soundEffectPitchRandomness, 1f + soundEffectPitchRandomness);
				footSource1.Play();
				if (isPlayerWalking == 0)
				{
					yield return null;
				}
				continue;
			}
			if (isPlayerWalking >= 0.03f && groundType == 3)
			{
				yield return new WaitForSeconds(delayBetweenSteps);
				footSource1.clip = stepSlush[UnityEngine.Random.Range(0, stepSlush.Length)];
				footSource1.volume = UnityEngine.Random.Range(1f - footAudioRandomness, 1f + footAudioRandomness);
				footSource1.pitch = UnityEngine.Random.Range(1f - soundEffectPitchRandomness, 1f + soundEffectPitchRandomness);
				footSource1.Play();
				if (isPlayerWalking == 0)
				{
					yield return null;
				}
				continue;
			}
			if (isPlayerWalking >= 0.03f && groundType == 4)
			{
				yield return new WaitForSeconds(delayBetweenSteps);
				footSource1.clip = stepSand[UnityEngine.Random.Range(0, stepSand.Length)];
				footSource1.volume = UnityEngine.Random.Range(1f - footAudioRandomness, 1f + footAudioRandomness);
				footSource1.pitch = UnityEngine.Random.Range(1f - soundEffectPitchRandomness, 1f + soundEffectPitchRandomness);
				footSource1.Play();
				if (isPlayerWalking == 0)
				{
					yield return null;
				}
				continue;
			}
			if (isPlayerWalking >= 0.03f && groundType == 5)
			{
				yield return new WaitForSeconds(delayBetweenSteps);
				footSource1.clip = stepMetal[UnityEngine.Random.Range(0, stepMetal.Length)];
				footSource1.volume = UnityEngine.Random.Range(1f - footAudioRandomness, 1f + footAudioRandomness);
				footSource1.pitch = UnityEngine.Random.Range(1f - soundEffectPitchRandomness, 1f + soundEffectPitchRandomness);
				footSource1.Play();
				if (isPlayerWalking == 0)
				{
					yield return null;
				}
			}
			else
			{
				// This idle case also covers groundType 0 or any unknown value; the loop rechecks
				// after 0.2 s.
				yield return new WaitForSeconds(delayBeforeSteps);
			}
		}
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "Map")
		{
			groundType = 1;
		}
		else if (hit.gameObject.tag == "Snow")
		{
			groundType = 2;
		}
		else if (hit.gameObject.tag == "Sand")
		{
			groundType = 4;
		}
		else
		{
			// Contacts with any other tag, untagged objects included, leave groundType as it was.
			if (!(hit.gameObject.tag == "Metal"))
			{
				return;
			}
			groundType = 5;
		}
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		if (hit.gameObject.tag == "Water")
		{
			// Water is detected only through triggers, so groundType stays 3 until a later
			// controller hit on a tagged surface overwrites it.
			groundType = 3;
		}
	}

	public virtual void Main()
	{
	}
}
