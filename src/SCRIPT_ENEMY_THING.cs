/*
 * Runs one enemy. It waits until a raycast inside chaseRange reaches the Player-tagged object,
 * plays an unravel animation, then chases with a NavMeshAgent and attacks at close or far range on
 * a timer. Outside code hits it through the public Apply methods, which share health, stunned,
 * canMove, frozen and the burn and freeze timers with Update. Update counts those timers down and
 * starts the frozen or burn death when health runs out. Each death path sets dead, may drop loot,
 * counts a kill, gives experience, animates and then turns off the colliders. Start must run
 * first, since it finds Target and the agent.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_ENEMY_THING : MonoBehaviour
{
	/// <summary>
	/// Start fills this from the same object. Its speed doubles when the FastMonsters setting is 1.
	/// </summary>
	public NavMeshAgent ai;
	public Material materialNormal;
	public Material materialBurning;
	public Material materialFrozen;
	public Material materialDeath;

	[Header("Stats")]
	public float health = 3;
	public float maxHealth;
	public TextMesh display;
	/// <summary>
	/// Once true, Update does nothing more, and the animation coroutines stop changing sprites on
	/// their guarded frames.
	/// </summary>
	public bool dead;
	/// <summary>
	/// Passed to the int form of Random.Range, which excludes the upper bound, so 1 and 3 give 1 or
	/// 2 experience.
	/// </summary>
	public int minExp = 1;
	public int maxExp = 3;

	[Header("Damage")]
	public int minDamage = 1;
	public int maxDamage = 3;

	[Header("Sounds")]
	public AudioClip hurtSound;
	public AudioClip deathSound;
	public AudioClip overkillSound;
	public AudioClip detectedSound;
	public AudioClip shootSound;
	/// <summary>
	/// Set after the detected sound plays and never cleared in this class, so each enemy plays that
	/// sound at most once.
	/// </summary>
	private bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;
	public Sprite[] idleSprites;
	public Sprite[] walkingSprites;
	public Sprite[] unravelSprites;
	public Sprite[] dyingSprites;
	public Sprite[] overkillSprites;
	public GameObject overkillParticles;
	public Sprite[] magicSprites;
	public Sprite[] burnSprites;
	public Sprite[] attackSprites;
	public Sprite[] alternativeAttackSprites;
	public Sprite[] stunnedSprites;
	public Sprite spriteNone;
	public GameObject frozenParticle;
	/// <summary>
	/// Serves as the speed of the stunned loop and, divided by 100 and then by 3 (or by 2 in
	/// Unravel), as the wait between hand-stepped frames. The default 0.3 gives 0.001 s, so those
	/// animations advance about one frame per rendered frame.
	/// </summary>
	public float frameRate = 0.3f;
	public GameObject explosion;
	public GameObject fireLight;

	[Header("Target Properties")]
	public RaycastHit hit;
	public Transform Target;

	[Header("Vision range Properties")]
	public float chaseRange = 15f;
	/// <summary>
	/// Below this distance the melee attack applies, and from here up to attackRangeFar the spike
	/// attack applies. Update also picks the attack repeat time from these two bands.
	/// </summary>
	public float attackRangeClose = 1.5f;
	public int attackRangeFar = 10;

	[Header("Detection Properties")]
	public LayerMask layerMask;
	public bool detectedPlayer;
	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	private float attackTime;
	public int indexAttack;
	/// <summary>
	/// Seconds between attack starts. Update overwrites it with the primary time inside the close
	/// range and the secondary time inside the far band. Beyond attackRangeFar it keeps its last
	/// value.
	/// </summary>
	public float attackRepeatTime = 1f;
	public float primaryAttackRepeatTime = 2f;
	public float secondaryAttackRepeatTime = 4f;
	public bool isAttacking;
	public bool isAbleToShoot;

	[Header("Shooting Properties")]
	public bool canShoot = true;
	public GameObject spikes;

	[Header("Hit Properties")]
	public bool stunned;
	public bool frozen;
	/// <summary>
	/// Stun length after ApplyDamage and ApplyExplosiveDamage. Start draws it once, between 0.1 and
	/// 0.4 s.
	/// </summary>
	public float stunTime;
	public bool canMove = true;
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. Update counts it down and drains health in proportion to it, and
	/// touching water zeroes it.
	/// </summary>
	public float burnTime;
	/// <summary>
	/// Seconds of freeze left. ApplyFreeze adds to it, so repeated freezes stack, and Update counts
	/// it down to clear frozen.
	/// </summary>
	public float freezeTime;
	public float burnDamage;

	[Header("Loot Properties")]
	public GameObject[] drop;
	public GameObject[] dropPlus;
	public GameObject manaSoul;
	/// <summary>
	/// Percent chance of a drop, compared with an int from 0 to 99. The death paths multiply it in
	/// place for perks and settings. Death halves it by integer division, so 60 gives a 30 percent
	/// chance there.
	/// </summary>
	public int lootChance = 60;

	/// <summary>
	/// Finds the player and the agent, then applies the two saved settings. With UnlockedGuns
	/// non-zero, health, the damage bounds and the loot odds rise, and attackRepeatTime shrinks to
	/// 0.6 of its value, so 1 s becomes 0.6 s.
	/// </summary>
	public virtual void Start()
	{
		// If no object has the Player tag, the lookup returns null and reading transform throws,
		// so the scene must hold one.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ai = (NavMeshAgent) GetComponent(typeof(NavMeshAgent));
		if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1) ai.speed = ai.speed * 2;
		attackTime = UnityEngine.Random.Range(0, 1.0f);
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
		if (FileBasedPrefs.GetInt("UnlockedGuns") != 0)
		{
			health *= 2;
			maxHealth *= 2;
			lootChance = 90;
			minDamage *= 2;
			maxDamage *= 2;
			attackRepeatTime *= 0.6f;
		}
	}

	public virtual void Update()
	{
		// Stays true throughout. It serves only as the right side of the equality checks below.
		bool monsterLight = true;
		// All the work below is skipped while the sprite is off screen, so the burn and freeze
		// timers and the burn damage pause until the enemy is visible again.
		if (!dead && spriteRenderer.isVisible)
		{
			// Casts toward the player, no farther than chaseRange and only against layerMask. The
			// block below reads the result through hit.
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is tested only while the player is inside chaseRange, not invisible and not
			// entering, the level is still running, and this enemy is not stunned. Otherwise
			// isInLineOfSight keeps its last value until the two checks after this block.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete)
				if (hit.transform == Target)
				{
					if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange)) isInLineOfSight = true;
					// On the first sighting, detection is latched and Unravel starts. This happens
					// once, since nothing in this class sets detectedPlayer back to false.
					if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !detectedPlayer)
					{
						detectedPlayer = true;
						StartCoroutine(Unravel());
					}
				}
				else
				{
					isInLineOfSight = false;
				}

			// These two checks clear line of sight even when the test above was skipped, for a
			// distance past chaseRange or a finished level.
			if (!(Vector3.Distance(transform.position, Target.position) <= chaseRange)) isInLineOfSight = false;
			if (SCRIPT_PLAYER_SYSTEM.levelComplete == monsterLight) isInLineOfSight = false;

			if (!playingAudio && detectedPlayer == monsterLight && isInLineOfSight == monsterLight)
			{
				((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(detectedSound);
				playingAudio = true;
			}

			// Chasing needs detection and a distance inside chaseRange, and it stops while frozen,
			// stunned or mid-attack. chase itself re-checks canMove, dead and stunned.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && detectedPlayer && !frozen && !isAttacking &&
			    !stunned && detectedPlayer)
			{
				if (canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !(Vector3.Distance(Target.position, transform.position) <= chaseRange) && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete) chase();
				if (canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete) chase();
			}

			if (detectedPlayer && canMove && !stunned && !frozen && !isAttacking)
			{
				// Picks a walking frame from game time at 7 frames per second, wrapping by the
				// array length. With 8 sprites at Time.time 2.5, the index is 17.5 mod 8,
				// truncated to 1.
				var framePlayer = (int) (Time.time * 7 % (walkingSprites.Length));
				spriteRenderer.sprite = walkingSprites[framePlayer];
			}

			// Started on every qualifying frame. AttackSprites does nothing until attackTime has
			// passed, so only one attack runs per repeat window.
			if (!(Vector3.Distance(Target.position, transform.position) >= chaseRange) && detectedPlayer && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible &&
			    !stunned && !dead && canMove && isInLineOfSight)
				StartCoroutine(AttackSprites());

			// With the defaults, a distance up to 1.5 units uses the 2 s primary time and one
			// above 1.5 up to 10 uses the 4 s secondary time. Past 10 the value stays as last set.
			if (!(Vector3.Distance(Target.position, transform.position) > attackRangeClose)) attackRepeatTime = primaryAttackRepeatTime;
			if (!(Vector3.Distance(Target.position, transform.position) > attackRangeFar) &&
			    !(Vector3.Distance(Target.position, transform.position) <= attackRangeClose)) attackRepeatTime = secondaryAttackRepeatTime;

			if (stunned && !dead && canMove)
			{
				// The stunned loop advances at frameRate frames per second. With 0.3 and 4
				// sprites, Time.time 10 gives 3 mod 4, which is frame 3.
				var frame = (int) (Time.time * frameRate % (stunnedSprites.Length));
				spriteRenderer.sprite = stunnedSprites[frame];
			}

			if (!(burnTime <= 0))
			{
				// The burn drain scales with the time left, so it fades out. ApplyBurnDamage(2)
				// sets 5 s and burnDamage 2, and the drain over those 5 s totals about 2 × 12.5 =
				// 25 health.
				burnTime -= Time.deltaTime * 1;
				isBurning = true;
				fireLight.SetActive(true);
				health -= burnDamage * burnTime * Time.deltaTime;
				if (!isBurning)
				{
					isBurning = true;
					StartCoroutine(ApplyBurn());
				}
			}

			// When the timer runs out, burning ends and the fire light goes off. The normal
			// material returns unless the enemy is frozen, and both burn values reset so a later
			// burn starts from zero.
			if (!(burnTime > 0))
			{
				isBurning = false;
				fireLight.SetActive(false);
				if (!frozen) spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 0;
			}

			// A burning enemy that reaches zero health here gets the burn death. Setting dead
			// keeps this check and the frozen one below from firing again.
			if (!(health > 0) && isBurning && !dead)
			{
				StartCoroutine(DeathBurn());
				dead = true;
			}

			if (!(freezeTime <= 0))
			{
				freezeTime -= Time.deltaTime * 1;
				frozen = true;
			}

			if (!(freezeTime > 0))
			{
				frozen = false;
				// The normal material returns only when the enemy is not burning, so the burn
				// material stays after a thaw.
				if (!isBurning) spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}

			// DeathFrozen runs in this same frame. It plays no sprite animation and only spawns
			// particles.
			if (!(health > 0) && frozen && !dead)
			{
				DeathFrozen();
				dead = true;
			}

			if (!(health > 0)) health = 0;

			// Stops the agent from sliding while the enemy may not move, is frozen, or stands
			// within 1.5 units of the player.
			if (!canMove || Vector3.Distance(Target.position, transform.position) <= 1.5f || frozen) ai.velocity = Vector3.zero;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Touching a trigger tagged Water ends the burn. Update then clears the burn state and the
		// light on its next visible frame.
		if (col.gameObject.tag == "Water") burnTime = 0;
	}

	public virtual void chase()
	{
		// Sets a new path goal on each call. Update calls it on every chasing frame, so the goal
		// follows the player.
		if (canMove && !dead && !stunned) ai.destination = Target.position;
	}

	/// <summary>
	/// Takes one burnDamage hit and plays the hurt clip. After half a second it starts the burn
	/// death if health is at zero while still burning.
	/// </summary>
	public virtual IEnumerator ApplyBurn()
	{
		health -= burnDamage;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = hurtSound;
		((AudioSource) GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.5f);
		if (!(health > 0) && isBurning && !dead)
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}

		isBurning = false;
	}

	/// <summary>
	/// Handles an ordinary hit. The enemy is stunned and made non-kinematic so physics can move it
	/// for stunTime, then it recovers. The curse and frozen each double the damage, so 3 becomes 12
	/// with both. A killing hit starts Death and skips the recovery.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		// Being hit counts as detection, so an enemy struck before it sees the player chases
		// without the Unravel animation.
		detectedPlayer = true;
		canMove = false;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = hurtSound;
		((AudioSource) GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen) damage *= 2;
		health -= damage;
		if (!(health > 0) && !dead)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
			yield break;
		}

		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
	}

	/// <summary>
	/// Follows the same steps as ApplyDamage, but a killing hit starts DeathOverkill instead of
	/// Death.
	/// </summary>
	public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = hurtSound;
		((AudioSource) GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen) damage *= 2;
		health -= damage;
		if (!(health > 0))
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(DeathOverkill());
			dead = true;
			yield break;
		}

		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
	}

	/// <summary>
	/// Adds 3 s plus the damage, after the curse doubling, to the burn time, and replaces
	/// burnDamage rather than adding to it. The frozen doubling applies only to the immediate hit.
	/// With the curse active, damage 2 becomes 4 and adds 7 s of burn.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		burnTime += 3 + damage;
		burnDamage = damage;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = hurtSound;
		((AudioSource) GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen) damage *= 2;
		health -= damage;
		if (!(health > 0))
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}

		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Applies the hit at once with no wait. The stun flags are set and cleared within the same
	/// call.
	/// </summary>
	public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = hurtSound;
		((AudioSource) GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen) damage *= 2;
		health -= damage;
		// The magic death sets dead first, so a frozen kill or a later hit starts no second death.
		if (!(health > 0) && !dead)
		{
			StartCoroutine(DeathMagic());
			dead = true;
		}

		if (!(health > 0) && frozen && !dead)
		{
			DeathFrozen();
			dead = true;
		}

		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Holds the enemy for the given seconds. It also counts as detection, so no Unravel follows.
	/// </summary>
	public virtual IEnumerator ApplyStun(float time)
	{
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		yield return new WaitForSeconds(time);
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Freeze time adds up over calls. Update decrements it and, when it ends, restores the normal
	/// material unless the enemy is burning.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
	}

	/// <summary>
	/// Runs one attack once attackTime has passed. It blocks movement and sets isAttacking, which
	/// keeps Update from chasing or drawing walk frames. It pushes attackTime forward before any
	/// wait, so later starts in the same window do nothing. The close animation needs exactly 18
	/// attack sprites and the far one exactly 27. Attack is called on the ninth close frame or the
	/// eighth far frame and checks the range again itself.
	/// </summary>
	public virtual IEnumerator AttackSprites()
	{
		if (Time.time > attackTime && !dead)
		{
			canMove = false;
			// Clears stunned, so the frame guards below pass unless a hit arrives mid-animation.
			stunned = false;
			isAttacking = true;
			attackTime = Time.time + attackRepeatTime;
			if (attackSprites.Length == 18 && !stunned && !dead && Vector3.Distance(Target.position, transform.position) < attackRangeClose)
			{
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				Attack();
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
			}

			if (alternativeAttackSprites.Length == 27 && !stunned && !dead && Vector3.Distance(Target.position, transform.position) < attackRangeFar &&
			    Vector3.Distance(Target.position, transform.position) > attackRangeClose)
			{
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[7];
				Attack();
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[10];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[11];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[12];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[13];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[14];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[15];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[16];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[17];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[18];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[19];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[20];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[21];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[22];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[23];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[24];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[25];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned) spriteRenderer.sprite = alternativeAttackSprites[26];
			}

			// Movement returns even when neither animation ran, as when the sprite counts differ
			// or the distance lies outside both bands.
			isAttacking = false;
			canMove = true;
		}
	}

	/// <summary>
	/// Deals damage by sending ApplyDamage to the player with an int Random.Range between minDamage
	/// and maxDamage. Nothing happens unless the player is still detected, in sight and not
	/// invisible, and this enemy can act.
	/// </summary>
	public virtual void Attack()
	{
		if (detectedPlayer && isInLineOfSight && !frozen && !stunned && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			if (!(Vector3.Distance(Target.position, transform.position) >= attackRangeClose))
			{
				Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			}
			// Only a target beyond the close range gets the far-range spikes.
			else if (!(Vector3.Distance(Target.position, transform.position) >= attackRangeFar))
			{
				// Spikes appear at the player's position and rotation as the visible part of the
				// far attack.
				Instantiate(spikes, Target.position, Target.rotation);
				Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(shootSound);
			}
		}
	}

	/// <summary>
	/// Plays the 17 unravel frames with the agent turned off, so the enemy stays in place. It also
	/// turns on the capsule collider and widens chaseRange by 15. Movement and the agent come back
	/// after the last frame.
	/// </summary>
	public virtual IEnumerator Unravel()
	{
		canMove = false;
		ai.enabled = false;
		((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = true;
		chaseRange += 15;
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[0];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[1];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[2];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[3];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[4];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[5];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[6];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[7];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[8];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[9];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[10];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[11];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[12];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[13];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[14];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[15];
		yield return new WaitForSeconds(frameRate / 100 / 2);
		if (!dead && !stunned) spriteRenderer.sprite = unravelSprites[16];
		ai.enabled = true;
		canMove = true;
	}

	/// <summary>
	/// Handles a frozen kill in one call with no waits. It changes the layer, makes the body
	/// kinematic, turns off the colliders, rolls loot, and adds the kill and the experience. Then
	/// spriteNone hides the sprite and frozenParticle marks the spot.
	/// </summary>
	public virtual void DeathFrozen()
	{
		gameObject.layer = 2;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
		fireLight.SetActive(false);
		int frame = UnityEngine.Random.Range(0, drop.Length);
		int chance = UnityEngine.Random.Range(0, 100);

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		// Perk 2 doubles the chance and this setting triples it, so 90 becomes 540 with both and
		// every roll from 0 to 99 drops.
		if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1) lootChance *= 3;

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		// With UnlockedGuns at 0 the drop comes from drop, otherwise from dropPlus at the same
		// index.
		if (chance < lootChance)
			if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
				Instantiate(drop[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			else
				Instantiate(dropPlus[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
		Instantiate(frozenParticle, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		spriteRenderer.sprite = spriteNone;
		ai.enabled = false;
	}

	/// <summary>
	/// Handles a kill from an explosive hit. The body turns non-kinematic and the agent turns off
	/// while 18 overkill frames play over the particles. Afterwards the body turns kinematic again
	/// and the colliders turn off.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
		gameObject.layer = 2;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		((Behaviour) ai).enabled = false;
		fireLight.SetActive(false);
		int frame = UnityEngine.Random.Range(0, drop.Length);
		int chance = UnityEngine.Random.Range(0, 100);

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (chance < lootChance) Instantiate(drop[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z), transform.rotation);
		Instantiate(overkillParticles, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(overkillSound);
		spriteRenderer.sprite = overkillSprites[0];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[1];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[2];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[3];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[4];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[5];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[6];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[7];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[8];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[9];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[10];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[11];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[12];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[13];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[14];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[15];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[16];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = overkillSprites[17];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
	}

	/// <summary>
	/// Handles a burn kill. The burning material shows through 22 burn frames, then the normal
	/// material returns, the body turns kinematic and the colliders turn off.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{
		gameObject.layer = 2;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialBurning;
		((Behaviour) ai).enabled = false;
		fireLight.SetActive(false);
		int frame = UnityEngine.Random.Range(0, drop.Length);
		int chance = UnityEngine.Random.Range(0, 100);

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (chance < lootChance) Instantiate(drop[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		spriteRenderer.sprite = burnSprites[0];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[1];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[2];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[3];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[4];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[5];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[6];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[7];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[8];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[9];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[10];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[11];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[12];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[13];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[14];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[15];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[16];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[17];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[18];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[19];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[20];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = burnSprites[21];
		spriteRenderer.material = materialNormal;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
	}

	/// <summary>
	/// Handles a magic kill. The first Collider on the object turns off at once, then 10 frames
	/// play with materialDeath. Afterwards the normal material returns and the box and capsule
	/// colliders turn off.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
		gameObject.layer = 2;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialDeath;
		((Behaviour) ai).enabled = false;
		((Collider) GetComponent(typeof(Collider))).enabled = false;
		int frame = UnityEngine.Random.Range(0, drop.Length);
		int chance = UnityEngine.Random.Range(0, 100);

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (chance < lootChance)
			Instantiate(drop[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		spriteRenderer.sprite = magicSprites[0];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[1];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[2];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[3];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[4];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[5];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[6];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[7];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[8];
		yield return new WaitForSeconds(frameRate / 100 / 3);
		spriteRenderer.sprite = magicSprites[9];
		spriteRenderer.material = materialNormal;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;

		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
	}

	/// <summary>
	/// Handles an ordinary kill. The drop chance is half of lootChance by integer division, 60
	/// giving 30 percent, or 60 percent after perk 2 doubles it first.
	/// </summary>
	public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialNormal;
		((Behaviour) ai).enabled = false;
		fireLight.SetActive(false);
		int frame = UnityEngine.Random.Range(0, drop.Length);
		int chance = UnityEngine.Random.Range(0, 100);

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;

		if (((SCRIPT_MANAGER_PERKS) Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (chance < lootChance / 2) Instantiate(drop[frame], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		var i = 0;
		// Loops over whatever length dyingSprites has, so an empty array goes straight to the
		// kinematic and collider step.
		while (i < dyingSprites.Length)
		{
			spriteRenderer.sprite = dyingSprites[i];
			yield return new WaitForSeconds(frameRate / 100 / 3);
			i++;
		}

		((Rigidbody) GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ((BoxCollider) GetComponent(typeof(BoxCollider)) != null) ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
		if ((CapsuleCollider) GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).enabled = false;
	}
}
