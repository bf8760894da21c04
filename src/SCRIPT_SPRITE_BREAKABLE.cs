/*
 * A breakable sprite that takes damage through four damage messages, shows a more broken sprite as
 * health falls, and can be frozen. Start caches the renderer's material and plays the activation
 * sprites in sequence. Update swaps the cached material back once freezeTime runs out, and
 * processDamage handles the broken state.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class SCRIPT_SPRITE_BREAKABLE : MonoBehaviour
{
	public float health = 18;
	public float maxHealth = 18;
	public SpriteRenderer spriteRenderer;
	public Sprite[] activationSprites = new Sprite[]{};
	public Sprite broken10;
	public Sprite broken25;
	public Sprite broken50;
	public Sprite broken75;
	public Sprite broken100;
	public bool canBeTriggerBroken;
	public bool playsSound;
	public Light lightToDisable;
	public bool destroyable;
	public GameObject deathParticles;
	public Material materialFrozen;
	private Material materialNormal;
	public float freezeTime;
	public virtual IEnumerator Start()
	{
		if (spriteRenderer == null)
		{
			spriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
		}
		// Cached to restore after a freeze; reading .material gives this renderer its own material
		// instance.
		materialNormal = spriteRenderer.material;
		yield return StartCoroutine(activate());
	}
	
	public virtual IEnumerator activate()
	{
		if (activationSprites.Length > 0)
		{
			for (int i = 0; i < activationSprites.Length; i++)
			{
				spriteRenderer.sprite = activationSprites[i];
				yield return new WaitForSeconds(0);
			}
		}
	}
	
	public virtual void Update()
	{
		// The countdown runs only while a camera sees the sprite, so an off-screen frozen sprite
		// keeps the frozen material until seen.
		if (spriteRenderer.isVisible)
		{
			if (!(freezeTime <= 0))
			{
				freezeTime -= Time.deltaTime * 1;
			}
			else
			{
				spriteRenderer.material = materialNormal;
			}
		}
	}
	
	public virtual void ApplyDamage(float Damage)
	{
		processDamage(Damage);
	}
	
	public virtual void ApplyExplosiveDamage(float Damage)
	{
		processDamage(Damage);
	}
	
	public virtual void ApplyMagicDamage(float Damage)
	{
		processDamage(Damage);
	}
	
	public virtual void ApplyBurnDamage(float Damage)
	{
		processDamage(Damage);
	}
	
	/// <summary>
	/// Freezes add up: two 2-second freezes leave 4 seconds.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
	}
	
	/// <summary>
	/// Lowers health and shows the broken sprite for the share of health lost; at 0 the light goes
	/// off, the sound plays, the particles spawn and a destroyable sprite is removed.
	/// </summary>
	public virtual void processDamage(float damage)
	{
		health -= damage;
		// The fraction of health left picks the sprite. With maxHealth 18, 9 damage leaves 0.5 and
		// shows broken50, while 14 damage leaves about 0.22 and shows broken75. A share of 1 or
		// more keeps the current sprite.
		float share = health / maxHealth;
		if (share <= 0)
			spriteRenderer.sprite = broken100;
		else if (share <= 0.25f)
			spriteRenderer.sprite = broken75;
		else if (share <= 0.5f)
			spriteRenderer.sprite = broken50;
		else if (share <= 0.75f)
			spriteRenderer.sprite = broken25;
		else if (share < 1)
			spriteRenderer.sprite = broken10;

		// Runs on every hit that leaves health at or below 0, not only the first.
		if (health <= 0)
		{
			if (lightToDisable != null)
				lightToDisable.enabled = false;
			// Needs an AudioSource on this object when playsSound is set.
			if (playsSound)
				GetComponent<AudioSource>().Play();
			if (deathParticles != null)
				Instantiate(deathParticles, transform.position, transform.rotation);
			if (destroyable)
				Destroy(gameObject);
		}
	}

	/// <summary>
	/// Any trigger contact counts as 1 damage when canBeTriggerBroken is set, whatever the
	/// collider.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (canBeTriggerBroken)
		{
			ApplyDamage(1);
		}
	}
	
	public virtual void Main()
	{
	}
}
