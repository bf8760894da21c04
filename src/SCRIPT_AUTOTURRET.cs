/*
 * Runs an automatic sentry that sweeps a 20-unit ray around itself, locks onto an enemy it hits,
 * turns toward it and fires hitscan shots that spend a shared static SMG ammo count. Each frame
 * Update picks a sprite set from the shooting flag, then rotateTurret either keeps sweeping
 * through scanArea or, once detected is set, tracks target and starts the shoot coroutine. The
 * detected, target, scanHit and shooting fields carry state between these calls. scanArea sets the
 * first three, and shoot reads scanHit to learn when the locked enemy dies and then clears the
 * lock. The shooting flag keeps a second shot from starting while one is still in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SCRIPT_AUTOTURRET : MonoBehaviour
{
	/// <summary>
	/// Eight direction frames, indexed 0 to 7 by 45-degree sector of the sprite transform's yaw;
	/// drawSpritesIdle reads up to index 7, so an array with fewer entries throws.
	/// </summary>
	public Sprite[] spritesIdle;
	/// <summary>
	/// Same eight-sector layout as spritesIdle, shown while a shot's 0.08-second window is open.
	/// </summary>
	public Sprite[] spritesShooting;
	public SpriteRenderer spriteRenderer;
	public AudioSource audioSource;
	public AudioClip soundShoot;
	public AudioClip soundScanner;
	public LineRenderer scanningLineRenderer;
	public GameObject shellParticle;
	public SCRIPT_MUZZLEFLASH muzzleFlash;
	public SCRIPT_BLOOD_MANAGER bloodManager;
	public Transform target;
	public LayerMask layermask;
	/// <summary>
	/// Sent as an int, through the ApplyDamage message, to whatever the shot ray hits.
	/// </summary>
	public int damage = 3;
	public Vector3 scanningDirection;
	/// <summary>
	/// Kept between frames: scanArea only runs while nothing is detected, so after a lock this
	/// still holds the hit that found the target, and shoot uses it to check that enemy's dead
	/// flag.
	/// </summary>
	public RaycastHit scanHit;
	public Vector3 shootingDirection;
	public RaycastHit shootHit;
	/// <summary>
	/// Used two ways: as degrees per second while sweeping, and as the per-second Slerp factor
	/// while tracking a target.
	/// </summary>
	public float rotationSpeed = 10;
	/// <summary>
	/// Largest random offset added to each component of the forward vector before a shot ray is
	/// cast.
	/// </summary>
	public float spreadFactor = 0.1f;
	/// <summary>
	/// True from the start of shoot until its 0.08-second wait ends; it blocks new shots, pauses
	/// sweeping and selects the shooting sprites.
	/// </summary>
	public bool shooting;
	/// <summary>
	/// Set by scanArea on a valid enemy hit, and cleared by shoot when that enemy is dead or ammo
	/// runs out.
	/// </summary>
	public bool detected;
	
	public virtual void Awake()
	{
		// Looked up by the scene object name BLOODMANAGER; Find returns null when no such object
		// exists, and this line then throws, so the scene needs that object before the turret
		// wakes.
		bloodManager = (SCRIPT_BLOOD_MANAGER)(GameObject.Find("BLOODMANAGER").GetComponent(typeof(SCRIPT_BLOOD_MANAGER)));
	}
	
	public virtual void Update()
	{
		if (!shooting)
		{
			drawSpritesIdle();
		}
		else
		{
			drawSpritesShooting();
		}
		rotateTurret();
	}
	
	public virtual void rotateTurret()
	{
		// Three outcomes: sweep when nothing is detected and no shot is pending, track and fire
		// when detected with ammo and a target, otherwise do nothing this frame.
		if (!this.detected)
		{
			if (!shooting)
			{
				// Starts the looping scanner clip only when the source is idle, so it is not
				// restarted every frame; detection and shots stop it, and it starts again here
				// once sweeping resumes.
				if (!this.audioSource.isPlaying)
				{
					this.audioSource.loop = true;
					this.audioSource.clip = this.soundScanner;
					this.audioSource.Play();
				}
				// Example: with rotationSpeed 10 the sweep turns 10 degrees per second, one full
				// circle in 36 seconds.
				this.transform.Rotate(Vector3.up * this.rotationSpeed * Time.deltaTime);
				scanArea();
			}
		}
		else if (SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && this.target != null)
		{
			Vector3 relativePos = target.position - this.transform.position;
			// Flattening the offset keeps the turret turning only about the vertical axis, even
			// when the target stands higher or lower.
			relativePos.y = 0;
			Quaternion rotation = Quaternion.LookRotation(relativePos);
			// Example: rotationSpeed 10 at 50 frames per second gives a factor of 0.2, closing a
			// fifth of the remaining angle each frame, so the turn eases in rather than snapping.
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * this.rotationSpeed);
			// The shooting check allows one coroutine at a time; while the lock holds, a new shot
			// starts on the first frame after each 0.08-second wait.
			if (!shooting && detected)
			{
				StartCoroutine(shoot());
			}
		}
	}
	
	public virtual void scanArea()
	{
		scanningLineRenderer.SetPosition(0, this.transform.position);
		this.scanningDirection = this.transform.forward;
		// The scan ray reaches 20 units along the turret's current facing and collides only with
		// layers in layermask.
		bool scanHitSomething = Physics.Raycast(this.transform.position, this.scanningDirection, out scanHit, 20f, layermask);
		// The beam ends at whatever the scan ray hit in this frame, or at full range on a miss.
		this.scanningLineRenderer.SetPosition(1, scanHitSomething ? this.scanHit.point : this.transform.position + this.scanningDirection * 20);
		// A hit counts only if it has a transform and its tag contains the substring Enemy, so any
		// tag with Enemy anywhere in it passes this test.
		if (!RuntimeServices.EqualityOperator(this.scanHit, null) && this.scanHit.transform != null && scanHit.transform.tag.Contains("Enemy"))
		{
			// The first listed enemy component found on the hit object makes the lock: target
			// becomes that transform, detected is set and the scanner sound stops; a tagged object
			// with none of these components is ignored and the sweep goes on.
			if ((SCRIPT_ENEMY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_GHOUL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_ARCTIC)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_EGYPT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_HELL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_THING)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_THING))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_BOSS_ARCTIC_TENTACLE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_ARCTIC_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_BOSS_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_EGYPT_BOSS_BODY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_EGYPT_BOSS_HEAD)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_MEDIEVAL_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_BOSS_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_BOSS_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
			else if ((SCRIPT_ENEMY_EXIT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EXIT))) != null)
			{
				this.target = this.scanHit.transform;
				this.detected = true;
				this.audioSource.Stop();
			}
		}
	}
	
	/// <summary>
	/// Fires one shot per call and then holds shooting for 0.08 seconds, which limits the rate to
	/// at most about 12.5 shots per second, less with frame timing.
	/// </summary>
	public virtual IEnumerator shoot()
	{
		this.shooting = true;
		this.muzzleFlash.PlayMuzzle();
		// The shot clip plays only if the source is idle, so rapid shots do not cut each other
		// off.
		if (!this.audioSource.isPlaying)
		{
			this.audioSource.clip = this.soundShoot;
			this.audioSource.Play();
		}
		UnityEngine.Object.Instantiate(this.shellParticle, this.transform.position, this.transform.rotation);
		// The count is a static field on SCRIPT_PLAYER_SYSTEM, so every turret draws from the same
		// pool.
		SCRIPT_PLAYER_SYSTEM.smgAmmo--;
		this.shootingDirection = this.transform.forward;
		// Example: forward (0, 0, 1) with spreadFactor 0.1 and offsets 0.05, -0.1 and 0.02 gives
		// (0.05, -0.1, 1.02), a few degrees off axis; the vector is not renormalized, so the
		// spread is relative to its unit length.
		this.shootingDirection.x = this.shootingDirection.x + UnityEngine.Random.Range(-this.spreadFactor, this.spreadFactor);
		this.shootingDirection.y = this.shootingDirection.y + UnityEngine.Random.Range(-this.spreadFactor, this.spreadFactor);
		this.shootingDirection.z = this.shootingDirection.z + UnityEngine.Random.Range(-this.spreadFactor, this.spreadFactor);
		// The shot ray uses the jittered direction and stops at whatever on layermask comes first,
		// not necessarily the target.
		Physics.Raycast(this.transform.position, this.shootingDirection, out shootHit, 20f, layermask);
		if (!RuntimeServices.EqualityOperator(this.shootHit, null))
		{
			if (this.shootHit.transform != null)
			{
				// DontRequireReceiver lets objects without an ApplyDamage method take the shot
				// without an error; blood is still spawned at the hit point.
				this.shootHit.transform.SendMessage("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				bloodManager.InstantiateBloodRaycast(this.shootHit, false);
			}
		}
		// Death is read from the scan hit that made the lock, not from the shot hit, by checking
		// each enemy component type in turn; once that enemy is dead the lock clears and the next
		// frame resumes sweeping.
		if ((SCRIPT_ENEMY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY))) != null)
		{
			if (((SCRIPT_ENEMY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_GHOUL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))) != null)
		{
			if (((SCRIPT_ENEMY_GHOUL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_GHOUL)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_ARCTIC)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))) != null)
		{
			if (((SCRIPT_ENEMY_ARCTIC)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_EGYPT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))) != null)
		{
			if (((SCRIPT_ENEMY_EGYPT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))) != null)
		{
			if (((SCRIPT_ENEMY_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_BOSS_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))) != null)
		{
			if (((SCRIPT_ENEMY_BOSS_INDUSTRIAL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_HELL))) != null)
		{
			if (((SCRIPT_ENEMY_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_HELL)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_THING)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_THING))) != null)
		{
			if (((SCRIPT_ENEMY_THING)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_THING)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_BOSS_ARCTIC_TENTACLE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))) != null)
		{
			if (((SCRIPT_BOSS_ARCTIC_TENTACLE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_ARCTIC_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))) != null)
		{
			if (((SCRIPT_ENEMY_ARCTIC_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_BOSS_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))) != null)
		{
			if (((SCRIPT_ENEMY_BOSS_HELL)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_EGYPT_BOSS_BODY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))) != null)
		{
			if (((SCRIPT_ENEMY_EGYPT_BOSS_BODY)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_EGYPT_BOSS_HEAD)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))) != null)
		{
			if (((SCRIPT_ENEMY_EGYPT_BOSS_HEAD)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_MEDIEVAL_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))) != null)
		{
			if (((SCRIPT_ENEMY_MEDIEVAL_BOSS)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))) != null)
		{
			if (((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		else if ((SCRIPT_ENEMY_EXIT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EXIT))) != null)
		{
			if (((SCRIPT_ENEMY_EXIT)(this.scanHit.transform.GetComponent(typeof(SCRIPT_ENEMY_EXIT)))).dead)
			{
				this.detected = false;
				this.target = null;
				this.audioSource.Stop();
			}
		}
		// Running out of ammo ends the lock and sets smgCanShoot false on the shared player
		// system; the turret returns to sweeping, and rotateTurret will not fire again until the
		// count is above zero.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0)
		{
			this.detected = false;
			this.target = null;
			this.audioSource.Stop();
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		}
		// Waiting before clearing shooting keeps the shooting sprites on screen and stops
		// rotateTurret from starting another shot during these 0.08 seconds.
		yield return new WaitForSeconds(0.08f);
		this.shooting = false;
	}
	
	/// <summary>
	/// Destroys the whole turret object, and its running coroutine and state go with it.
	/// </summary>
	public virtual void destroyOnPickup()
	{
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Picks one of eight idle frames from the sprite renderer transform's local yaw, each covering
	/// 45 degrees centred on a multiple of 45; for example, 100 degrees passes the 67.5 to 112.5
	/// tests and shows index 2.
	/// </summary>
	public virtual void drawSpritesIdle()
	{
		// Sector 0 wraps around zero: above 337.5 or below 22.5. The tests run in order and a
		// later match overwrites an earlier one; an angle exactly on a boundary such as 22.5
		// matches none and keeps the previous sprite.
		if (spriteRenderer.transform.localRotation.eulerAngles.y > 337.5f || !(spriteRenderer.transform.localRotation.eulerAngles.y >= 22.5f))
		{
			this.spriteRenderer.sprite = this.spritesIdle[0];
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 22.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 67.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[1];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 67.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 112.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[2];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 112.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 157.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[3];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 157.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 202.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[4];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 202.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 247.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[5];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 247.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 292.6f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[6];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 292.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 337.5f))
			{
				this.spriteRenderer.sprite = this.spritesIdle[7];
			}
		}
	}
	
	/// <summary>
	/// Uses the same sector tests as drawSpritesIdle but takes its frames from spritesShooting.
	/// </summary>
	public virtual void drawSpritesShooting()
	{
		if (spriteRenderer.transform.localRotation.eulerAngles.y > 337.5f || !(spriteRenderer.transform.localRotation.eulerAngles.y >= 22.5f))
		{
			this.spriteRenderer.sprite = this.spritesShooting[0];
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 22.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 67.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[1];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 67.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 112.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[2];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 112.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 157.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[3];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 157.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 202.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[4];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 202.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 247.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[5];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 247.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 292.6f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[6];
			}
		}
		if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 292.5f))
		{
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y >= 337.5f))
			{
				this.spriteRenderer.sprite = this.spritesShooting[7];
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
