/*
 * Runs a boss enemy that watches the player along a raycast, fires paired projectile volleys on a
 * timer, takes several kinds of damage and plays a scripted death. Each frame Update decides line
 * of sight. Once the enemy has been hit or stunned and can see the player, Update starts
 * AttackSprites, which limits itself by attackTime, plays the attack frames and launches Attack
 * partway through. The public Apply methods lower health, set the stun flags and start Death when
 * health reaches zero. Death disables the colliders, rewards the player, spawns explosions and,
 * for a boss, activates part2 and opens exit. The flags dead, stunned, frozen, isAttacking and
 * canShoot are shared between Update and these coroutines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;

/// <summary>
/// Needs an AudioSource on the same GameObject, since every sound goes through
/// GetComponent(typeof(AudioSource)). Start also needs a GameObject tagged Player in the scene.
/// </summary>
[Serializable]
public class SCRIPT_ENEMY_EGYPT_BOSS_BODY : MonoBehaviour
{
	
	/// <summary>
	/// When true, AttackSprites plays its 14-frame sequence and the death coroutines activate part2
	/// and open exit. When false, an attack cycle only toggles isAttacking and never starts Attack.
	/// </summary>
	[Header("Type")]
	public bool boss;
	
	/// <summary>
	/// Lowered by every Apply method. Update clamps it to 0 and sets dead once it reaches zero or
	/// below.
	/// </summary>
	[Header("Stats")]
	public float health = 1000;
	/// <summary>
	/// Only the reference for the 75%, 50% and 25% thresholds in Update. Nothing here clamps health
	/// to it.
	/// </summary>
	public float maxHealth = 1000;
	/// <summary>
	/// Once true, the whole body of Update is skipped. Every animation step checks it before
	/// changing the sprite.
	/// </summary>
	public bool dead;
	/// <summary>
	/// Passed with maxExp to the integer Random.Range, whose upper bound is exclusive. With 1 and 3
	/// the player gets 1 or 2 experience, never 3.
	/// </summary>
	public int minExp = 1;
	public int maxExp = 3;
	public int minDamage = 1;
	public int maxDamage = 3;
	
	[Header("Sounds")]
	public AudioClip hurtSound;
	public AudioClip deathSound;
	public AudioClip overkillSound;
	public AudioClip detectedSound;
	public AudioClip shootSound;
	/// <summary>
	/// Latch so the detection sound and its chaseRange bonus happen once. Nothing in this class
	/// sets it back to false.
	/// </summary>
	bool playingAudio;
	
	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;
	/// <summary>
	/// Update picks from this array only while the enemy is undetected, not frozen, not stunned and
	/// out of sight. It must not be empty, because its length is the modulus of the frame index.
	/// </summary>
	public Sprite[] idleSprites;
	public Sprite[] walkingSprites;
	/// <summary>
	/// The death coroutines step through this array only when it holds exactly 20 sprites. With any
	/// other length they skip straight to the boss handling.
	/// </summary>
	public Sprite[] dyingSprites;
	/// <summary>
	/// AttackSprites plays only when this holds exactly 14 sprites.
	/// </summary>
	public Sprite[] attackSprites;
	public Sprite[] attack2Sprites;
	public Sprite[] stunnedSprites;
	/// <summary>
	/// Used two ways. Update multiplies Time.time by it, so at 0.3 an idle or stun frame lasts
	/// about 3.3 seconds. The coroutines wait frameRate / 100 (0.003 s) per step, which in practice
	/// means roughly one step per rendered frame.
	/// </summary>
	public float frameRate = 0.3f;
	/// <summary>
	/// Spawned three at a time during the death sequence, and once at the enemy's own position when
	/// ApplySMGDamage kills it.
	/// </summary>
	public GameObject explosion;
	
	/// <summary>
	/// Replaced in Start by the Player-tagged object's transform, so an inspector value does not
	/// survive play start.
	/// </summary>
	[Header("Target Properties")]
	public Transform Target;
	
	/// <summary>
	/// Grows by 10 on each damage call and once on detection, and nothing here shrinks it. The
	/// sight check therefore reaches farther the more the enemy is hit.
	/// </summary>
	[Header("Vision range Properties")]
	public float chaseRange = 15.0f;
	public float attackRange = 1.5f;
	
	/// <summary>
	/// The sight ray only hits layers in this mask. If the player's collider layer is excluded,
	/// hit.transform never equals Target and line of sight stays false.
	/// </summary>
	[Header("Detection Properties")]
	public LayerMask layerMask;
	/// <summary>
	/// Within this class it becomes true only through the damage and stun methods. Until then the
	/// enemy idles even when it can see the player.
	/// </summary>
	public bool detectedPlayer;
	/// <summary>
	/// Written only when the player is within chaseRange, visible, not entering, and the enemy is
	/// not stunned. Otherwise it keeps its last value.
	/// </summary>
	public bool isInLineOfSight;
	
	/// <summary>
	/// Attack fires only when this is true, in addition to the detection and sight conditions.
	/// </summary>
	[Header("Attacking Properties")]
	public bool isAbleToShoot;
	/// <summary>
	/// Time.time before which a new attack cycle is refused. Start randomizes its first value
	/// between 0 and 1 second.
	/// </summary>
	float attackTime;
	/// <summary>
	/// Overwritten by Update from the health fraction, so the inspector value applies only while
	/// health stays above 75%.
	/// </summary>
	public float attackRepeatTime = 1.0f;
	/// <summary>
	/// True while AttackSprites runs its sequence. While true, Update does not show stunned frames.
	/// </summary>
	public bool isAttacking;
	public bool shootsHitScan;
	/// <summary>
	/// Reset to true at the start of each attack cycle and set false after Attack's three volleys.
	/// </summary>
	public bool canShoot = true;
	public Rigidbody projectile;
	/// <summary>
	/// Projectile speed in units per second, applied to the normalized aim direction.
	/// </summary>
	public int projectileSpeed = 3;
	/// <summary>
	/// Each volley spawns one projectile at this origin and one at projectileOrigin2, so both must
	/// be assigned.
	/// </summary>
	public Transform projectileOrigin1;
	public Transform projectileOrigin2;
	
	/// <summary>
	/// Applied as the sprite tint for the length of ApplyFreeze and replaced by white when it ends.
	/// </summary>
	[Header("Hit Properties")]
	public Color frozenColor;
	/// <summary>
	/// Set by every damage and stun call. While true, Update stops updating line of sight and shows
	/// the stunned frames.
	/// </summary>
	public bool stunned;
	public bool frozen;
	/// <summary>
	/// Replaced in Start by a random 0.1 to 0.4 seconds. Only ApplyDamage waits on it.
	/// </summary>
	public float stunTime;
	public bool canMove = true;
	/// <summary>
	/// Disabled by the death coroutines without a null check, so it must be assigned.
	/// </summary>
	public BoxCollider hitCollider;
	
	/// <summary>
	/// Touched only when boss is true: the death coroutines open exit and activate part2 after the
	/// death animation.
	/// </summary>
	[Header("Hit Properties")]
	public SCRIPT_DOOR exit;
	public GameObject part2;
	
	/// <summary>
	/// Moved to a random point within one local unit of its parent before each death explosion is
	/// spawned at its position.
	/// </summary>
	[Header("End Death Properties")]
	public Transform randomSphere;
	
	/// <summary>
	/// Caches the player and staggers the first attack and the stun length, so several copies do
	/// not act in lockstep.
	/// </summary>
	public virtual void Start ()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		attackTime = UnityEngine.Random.Range(0.0f, 1.0f);
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
	}
	
	/// <summary>
	/// Runs per frame while alive: updates line of sight, plays the detection cue once, requests
	/// attacks, picks idle or stun frames, and derives attackRepeatTime from remaining health.
	/// </summary>
	public virtual void Update ()
	{
		 // Constant true, used only in the equality tests of the detection check.
		 bool z = true;
        RaycastHit hit = default(RaycastHit);
        if (dead == false){
            // hit stays default when nothing within chaseRange on layerMask is struck. Its
            // transform is then null, which counts as not seeing the player.
            Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
            // Sight is updated only when every nested condition holds. If any fails, the earlier
            // isInLineOfSight result carries over to this frame.
            if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange)){
                if (SCRIPT_PLAYER_SYSTEM.isInvisible == false){
                    if (!(stunned)){
                        if (SCRIPT_PLAYER_SYSTEM.entering == false){
                            if (hit.transform == Target){
                                if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange)){ isInLineOfSight = true; }
                            } else {isInLineOfSight = false;}
                        }
                    }
                }
            }
			
			// Runs once, the first frame the enemy is both detected and has sight. It widens
			// chaseRange by 10 and plays detectedSound.
			if (!(playingAudio) && detectedPlayer == z && isInLineOfSight == z)
			{
				chaseRange += 10;
				((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(detectedSound);
				playingAudio = true;
			}
			
			// Starts a new AttackSprites coroutine on every qualifying frame. AttackSprites checks
			// and advances attackTime before its first yield, so at most one per window gets past
			// its gate and the rest end at once.
			if (detectedPlayer && SCRIPT_PLAYER_SYSTEM.isInvisible == false && !(dead) && isInLineOfSight && !(SCRIPT_PLAYER_SYSTEM.dead))
			{
				StartCoroutine(AttackSprites());
			}
			
			if (detectedPlayer == false && !(dead) && !(frozen) && !(stunned) && !(isInLineOfSight))
			{
				// Time-based frame index. With frameRate 0.3 and 4 idle sprites, Time.time 12
				// gives 3.6 % 4 = 3.6, which becomes index 3, and Time.time 14 gives 4.2 % 4 =
				// 0.2, which becomes index 0.
				int i1 = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[i1];
			}
			
			// Uses the same time-based index as the idle frames, but over stunnedSprites. It is
			// skipped while an attack sequence is running.
			if (stunned && !(dead) && !(isAttacking))
			{
				int i1 = (int)(Time.time * frameRate % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites[i1];
			}
			
			// Strict comparisons against maxHealth. With 1000: health 600 gives 5 s, 300 gives 4 s
			// and 100 gives 3 s. Health exactly 750, 500 or 250 matches none of the bands and
			// keeps the previous value.
			if (health < maxHealth * 0.75f && health > maxHealth * 0.5f){ attackRepeatTime = 5.0f;}
			
			if (health < maxHealth * 0.5f && health > maxHealth * 0.25f){ attackRepeatTime = 4.0f;}
			
			if (health < maxHealth * 0.25f && health > 0){ attackRepeatTime = 3.0f;}
			
			// Only marks the enemy dead. The death animation is started by the damage methods or
			// ApplyFreeze, not here.
			if (health <= 0)
			{
				health = 0;
				dead = true;
			}
		}
	}
	
	/// <summary>
	/// Plays the hurt sound and waits 0.4 s. It changes no health or state.
	/// </summary>
	public virtual IEnumerator ApplyBurn ()
	{
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		yield return new WaitForSeconds(0.4f);
	}
	
	/// <summary>
	/// Coroutine form of damage: the stun lasts stunTime seconds before movement and the stun flag
	/// are restored.
	/// </summary>
	public virtual IEnumerator ApplyDamage (float damage)
	{
		// With the curse active, damage is doubled, so 40 becomes 80.
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		// Each hit lets the enemy see 10 units farther, as well as marking the player detected.
		chaseRange += 10;
		health -= damage;
		// Outside a freeze, Death starts only if the enemy is not already dead. During a freeze,
		// Death starts whenever health is at or below zero.
		if (health <= 0 && !(dead) && !(frozen))
		{
			// StartCoroutine runs Death up to its first yield immediately, so kills and experience
			// are counted before dead is set on the next line.
			StartCoroutine(Death());
			dead = true;
		}
		if (health <= 0 && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		// If ApplyStun or another ApplyDamage ends first, it clears stunned and canMove before
		// this wait does.
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Same as ApplyDamage, but it runs to completion in one call. stunned and canMove are set and
	/// cleared within it, which also ends any stun another call started.
	/// </summary>
	public virtual void ApplySMGDamage (float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		chaseRange += 10;
		health -= damage;
		if (health <= 0 && !(frozen))
		{
			// Adds an explosion at the enemy's own position on a killing hit, on top of those the
			// death sequence spawns.
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}
		if (health <= 0 && frozen)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}
		// Clearing these here ends any ongoing stun, because this method has no wait between
		// setting and clearing.
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Same flow as ApplySMGDamage without the extra explosion. It also writes the final damage to
	/// the log.
	/// </summary>
	public virtual void ApplyExplosiveDamage (float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		chaseRange += 10;
		health -= damage;
		Debug.Log((float)damage);
		if (health <= 0 && !(frozen))
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (health <= 0 && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Same flow as ApplyExplosiveDamage, for repeated small hits.
	/// </summary>
	public virtual void ApplyBurnDamage (float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		// The hurt sound starts only when the AudioSource is silent, so rapid ticks do not stack
		// sounds. Any clip still playing on that source blocks it.
		if (!(((AudioSource)this.GetComponent(typeof(AudioSource))).isPlaying))
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		}
		chaseRange += 10;
		health -= damage;
		if (health <= 0 && !(frozen))
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (health <= 0 && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Same flow as ApplyBurnDamage, including the silent-source check before the hurt sound.
	/// </summary>
	public virtual void ApplyMagicDamage (float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!(((AudioSource)this.GetComponent(typeof(AudioSource))).isPlaying))
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		}
		chaseRange += 10;
		health -= damage;
		if (health <= 0 && !(frozen))
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (health <= 0 && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Holds stunned for the given seconds and marks the player detected, without changing health.
	/// </summary>
	public virtual IEnumerator ApplyStun (float time)
	{
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		yield return new WaitForSeconds(time);
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Tints the sprite for the given seconds. While frozen is true, Update shows no idle frames.
	/// </summary>
	public virtual IEnumerator ApplyFreeze (float time)
	{
		frozen = true;
		spriteRenderer.color = frozenColor;
		yield return new WaitForSeconds(time);
		spriteRenderer.color = Color.white;
		// Health that reaches zero during a freeze without a death already started is handled
		// here when the freeze ends.
		if (health <= 0 && frozen && !(dead))
		{
			StartCoroutine(Death());
			dead = true;
		}
		// Cleared last, so the frozen branch of the death check above still sees true.
		frozen = false;
	}
	
	/// <summary>
	/// One attack cycle. It claims the next attack window, plays the 14 frames and starts Attack
	/// after the seventh frame, then clears isAttacking.
	/// </summary>
	public virtual IEnumerator AttackSprites ()
	{
		// Refused while the window is still running or the enemy is dead. In that case isAttacking
		// is left unchanged.
		if (Time.time > attackTime && !(dead))
		{
			int a = UnityEngine.Random.Range(0, 1);
			canShoot = true;
			isAttacking = true;
			// Set before the first yield, so the next cycle can begin attackRepeatTime seconds
			// after this one starts, not after it ends.
			attackTime = Time.time + attackRepeatTime;
			// With any other sprite count or a non-boss enemy, the cycle ends immediately and no
			// projectiles are fired.
			if (attackSprites.Length == 14 && !(dead) && boss)
			{
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[0];
				}
				// Each step waits frameRate / 100 seconds, about 0.003 s at 0.3, so the whole
				// sequence runs in about 20 frames.
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[1];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[2];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[3];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[4];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[5];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[6];
				}
				yield return new WaitForSeconds(frameRate / 100);
				// Attack runs as its own coroutine with its own 0.5 s waits. Its volleys continue
				// after this sequence finishes.
				if (!(dead))
				{
					StartCoroutine(Attack());
				}
				// Frames 5 and 6 alternate four times while the volleys fire, then the sequence
				// finishes on frames 7 to 13.
				spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[6];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[5];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[6];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[5];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[6];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[7];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[8];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[9];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[10];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[11];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[12];
				}
				yield return new WaitForSeconds(frameRate / 100);
				if (!(dead))
				{
					spriteRenderer.sprite = attackSprites[13];
				}
			}
			// Reached even when the 14-frame branch was skipped, so isAttacking is true only
			// during an actual sequence.
			isAttacking = false;
		}
	}
	
	/// <summary>
	/// Fires three volleys 0.5 s apart, each with one projectile from each origin. Each projectile
	/// aims at the player's position at the moment it is spawned.
	/// </summary>
	public virtual IEnumerator Attack ()
	{
		// The conditions are checked once, before the first volley. The later volleys follow on
		// the timer alone.
		if (detectedPlayer && isInLineOfSight && SCRIPT_PLAYER_SYSTEM.isInvisible == false && !(dead) && isAbleToShoot && canShoot)
		{
			 Rigidbody clone1 = default(Rigidbody);
            // Direction is normalized, so speed does not depend on distance. For example, a target
            // 10 units away still gets a projectile moving projectileSpeed units per second.
            clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin1.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin1.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin2.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin2.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			// Half-second pause between volleys, so a full attack lasts about 1 second after it
			// starts.
			yield return new WaitForSeconds(0.5f);
			
			clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin1.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin1.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin2.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin2.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			yield return new WaitForSeconds(0.5f);
			
			clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin1.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin1.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			clone1 = (Rigidbody)Instantiate(projectile, projectileOrigin2.position, Quaternion.identity);
            clone1.velocity = (Target.position - projectileOrigin2.position).normalized * projectileSpeed;
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			
			// Stays false until AttackSprites begins the next cycle.
			canShoot = false;
		}
	}
	
	/// <summary>
	/// Death sequence: shake on, colliders off, kill and experience credited, death sound, then the
	/// 20-frame animation with shake held at 0.30. Three random explosions fire on frames 1, 5, 8,
	/// 12 and 18. For a boss it ends by activating part2 and opening exit.
	/// </summary>
	public virtual IEnumerator DeathOverkill ()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		// Disabling the colliders stops physics contacts and raycasts against the dying enemy.
		if ( ((BoxCollider)this.GetComponent(typeof(BoxCollider))) != null)
			((Collider)((BoxCollider)this.GetComponent(typeof(BoxCollider)))).enabled = false;
		((Collider)hitCollider).enabled = false;
		// Experience comes from the integer Random.Range with an exclusive upper bound. With 1 and
		// 3 it is 1 or 2, converted to float.
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))).AddExp((float)UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		// The boss handling below runs immediately when the array length is not exactly 20.
		if (dyingSprites.Length == 20)
		{
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[1];
			// localPosition is a random point inside a unit sphere, so each explosion lands within
			// one local unit of randomSphere's parent.
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[5];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[8];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[12];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[18];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[19];
			// Shake is switched off only after the last frame. Every earlier step turns it back
			// on.
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		// Runs after the animation has finished, or right away when the animation was skipped.
		if (boss)
		{
			part2.SetActive(true);
			exit.isOpened = true;
		}
	}
	
	/// <summary>
	/// Runs the same steps as DeathOverkill.
	/// </summary>
	public virtual IEnumerator DeathBurn ()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		if ( ((BoxCollider)this.GetComponent(typeof(BoxCollider))) != null)
			((Collider)((BoxCollider)this.GetComponent(typeof(BoxCollider)))).enabled = false;
		((Collider)hitCollider).enabled = false;
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))).AddExp((float)UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		if (dyingSprites.Length == 20)
		{
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[1];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[5];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[8];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[12];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[18];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[19];
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		if (boss)
		{
			part2.SetActive(true);
			exit.isOpened = true;
		}
	}
	
	/// <summary>
	/// Runs the same steps as DeathOverkill. This is the version the damage methods and ApplyFreeze
	/// start.
	/// </summary>
	public virtual IEnumerator Death ()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		if ( ((BoxCollider)this.GetComponent(typeof(BoxCollider))) != null)
			((Collider)((BoxCollider)this.GetComponent(typeof(BoxCollider)))).enabled = false;
		((Collider)hitCollider).enabled = false;
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)))).AddExp((float)UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		if (dyingSprites.Length == 20)
		{
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[1];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[5];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[8];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[12];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[18];
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds(frameRate / 100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.30f;
			spriteRenderer.sprite = dyingSprites[19];
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		if (boss)
		{
			part2.SetActive(true);
			exit.isOpened = true;
		}
	}
	
	public virtual void Main () {
	}
}
