/*
 * Plays a one-shot explosion. Start picks one of up to three sprite sequences and a random sound
 * at a pitch from 0.9 to 1.1. Explode then flashes the light and steps through the frames every
 * frameRate seconds. Update destroys the object once the sound stops, so the clip length, not the
 * frame count, sets its lifetime.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_SPRITE_EXPLOSION : MonoBehaviour
{
	public Sprite[] explosion1 = new Sprite[]{};
	public Sprite[] explosion2 = new Sprite[]{};
	public Sprite[] explosion3 = new Sprite[]{};
	public float frameRate = 0.3f;
	public Sprite[] dyingSprites = new Sprite[]{};
	public AudioClip[] explosionSounds = new AudioClip[]{};
	public AudioSource audioSource;
	public SCRIPT_MUZZLEFLASH lightSource;
	public virtual void Start()
	{
		dyingSprites = randomExplosionSprites();
		audioSource.clip = explosionSounds[UnityEngine.Random.Range(0, explosionSounds.Length)];
		audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		audioSource.Play();
		StartCoroutine(Explode());
	}
	
	public virtual IEnumerator Explode()
	{
		lightSource.PlayMuzzle();
		for (int i = 0; i < dyingSprites.Length; i++)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = dyingSprites[i];
			yield return new WaitForSeconds(frameRate);
		}
	}
	
	/// <summary>
	/// Counts the non-empty arrays and picks a number from 1 to that count; integer Random.Range
	/// excludes its upper bound, hence the +1. Example: explosion1 and explosion2 filled give a
	/// count of 2, so Range(1, 3) returns 1 or 2.
	/// </summary>
	public virtual Sprite[] randomExplosionSprites()
	{
		int explosionSpritesNumber = 0;
		if (((System.Array)explosion1).Length > 0)
		{
			explosionSpritesNumber = 1;
		}
		if (((System.Array)explosion2).Length > 0)
		{
			explosionSpritesNumber++;
		}
		if (((System.Array)explosion3).Length > 0)
		{
			explosionSpritesNumber++;
		}
		int randomExplosion = UnityEngine.Random.Range(1, explosionSpritesNumber + 1);
		switch (randomExplosion)
		{
			case 1:
			{
				return explosion1;
			}
			case 2:
			{
				return explosion2;
			}
			case 3:
			{
				return explosion3;
			}
			default:
			{
				return null;
			}
		}
	}
	
	public virtual void Update()
	{
		if (!audioSource.isPlaying)
		{
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
