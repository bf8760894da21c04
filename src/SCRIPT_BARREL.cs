/*
 * Breakable barrel that loses whole-number life to hits and burn damage, breaks once into a broken
 * sprite with a random treasure drop, and can be restored to its starting state.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public partial class SCRIPT_BARREL : MonoBehaviour
{
	public int life = 1;
	public GameObject[] treasure;
	public Sprite okSprite;
	public Sprite brokenSprite;
	public GameObject breakParticles;
	public SpriteRenderer spriteRenderer;
	public AudioClip breakSound;
	public AudioSource audioSource;
	public Light lightSource;
	public bool isBurning;
	public float burnTime;
	public float burnDamage;
	/// <summary>
	/// Keeps Break from running twice once life has reached zero.
	/// </summary>
	private bool alreadyDone;
	
	public virtual void Start()
	{
		this.spriteRenderer.sprite = this.okSprite;
	}
	
	public virtual void ApplyDamage(float damage)
	{
		// Life is an int, so the result truncates: life 1 with damage 0.4 gives (int)0.6 = 0,
		// which breaks the barrel.
		this.life = (int) (this.life - damage);
		if (life <= 0 && !this.alreadyDone)
		{
			this.alreadyDone = true;
			Break();
		}
	}
	
	public virtual void ApplyBurnDamage(float damage)
	{
		// Each call adds 3 plus the damage to burn time; this path breaks the barrel only while
		// isBurning is already true.
		this.burnTime = this.burnTime + (3 + damage);
		this.burnDamage = this.burnDamage + damage;
		this.life = (int) (this.life - damage);
		if (life <= 0 && this.isBurning && !this.alreadyDone)
		{
			this.alreadyDone = true;
			Break();
		}
	}
	
	private int startLife;

	public virtual void Awake()
	{
		// Records the configured life so ResetBarrel can restore it.
		startLife = life;
	}

	/// <summary>
	/// Shows the broken barrel: sprite, particles, sound, light off, collider off and one treasure
	/// dropped at random.
	/// </summary>
	public virtual void Break()
	{
		spriteRenderer.sprite = brokenSprite;
		if (breakParticles != null)
			Instantiate(breakParticles, transform.position, transform.rotation);
		audioSource.PlayOneShot(breakSound);
		if (lightSource != null)
			lightSource.enabled = false;
		Collider barrelCollider = GetComponent<Collider>();
		if (barrelCollider != null)
			barrelCollider.enabled = false;
		if (treasure.Length > 0)
			Instantiate(treasure[UnityEngine.Random.Range(0, treasure.Length)], transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Makes the barrel whole again for the next endless wave.
	/// </summary>
	public virtual void ResetBarrel()
	{
		life = startLife;
		alreadyDone = false;
		isBurning = false;
		burnTime = 0;
		burnDamage = 0;
		spriteRenderer.sprite = okSprite;
		Collider barrelCollider = GetComponent<Collider>();
		if (barrelCollider != null)
			barrelCollider.enabled = true;
		if (lightSource != null)
			lightSource.enabled = true;
	}

	public virtual void Main()
	{
	}
}
