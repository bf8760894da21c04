/*
 * Drives one enemy. Each frame it raycasts toward the player-tagged Target to detect it, steers a
 * NavMeshAgent to a point beside the player, animates the sprite and counts down the burn and
 * freeze timers. Attacks run as coroutines: AttackSprites waits for attackTime, picks a frame
 * sequence by type flag and array length, and calls Attack, or attackPriest for a priest, on one
 * chosen frame. Other code deals damage through the Apply methods, which lower health and start
 * one of the Death variants according to damage kind and frozen state. Setting dead right after a
 * death starts blocks Update and any second death, and each death variant counts a kill, grants
 * experience and may spawn loot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class SCRIPT_ENEMY_EGYPT : MonoBehaviour
{
	/// <summary>
	/// Fetched again in Start, so whatever the inspector assigns here is replaced by this object's
	/// own agent.
	/// </summary>
	public NavMeshAgent ai;
	public Material materialNormal;
	public Material materialBurning;
	public Material materialFrozen;
	public Material materialDeath;
	/// <summary>
	/// Random value in [0, 1], redrawn in Update every moveTimerMax seconds, that chase uses to
	/// pick which side of the player to aim for.
	/// </summary>
	public float moveValue;
	public float moveTimer;
	/// <summary>
	/// Set in Start to a random 0.1 to 0.6 seconds, so enemies change sides at different rates.
	/// </summary>
	public float moveTimerMax;
	public Vector3 moveDirection;

	/// <summary>
	/// The attack and death code checks these flags one by one, and AttackSprites also needs the
	/// matching sprite array length, so each enemy should set exactly one flag.
	/// </summary>
	[Header("Type")]
	public bool mummy;

	public bool bastet;
	public bool golem;
	public bool scorpion;
	public bool anubis;
	public bool scarab;
	public bool priest;
	public bool crocman;
	public bool mummyTough;

	[Header("Stats")]
	public float health = 3;

	/// <summary>
	/// Scaled with health in Start, but nothing here reads it; health alone decides death.
	/// </summary>
	public float maxHealth;
	public TextMesh display;
	public bool dead;

	/// <summary>
	/// Experience is a float drawn between minExp and maxExp when the enemy dies.
	/// </summary>
	public float minExp = 1;

	public float maxExp = 3;

	/// <summary>
	/// Damage sent to the player is a random float between minDamage and maxDamage, taken fresh for
	/// each hit.
	/// </summary>
	public float minDamage = 1;

	public float maxDamage = 3;

	[Header("Sounds")]
	public AudioClip[] hurtSound;

	public AudioClip[] deathSound;

	public AudioClip overkillSound;

	public AudioClip[] deathFrozen;

	public AudioClip[] detectedSound;

	public AudioClip[] shootSound;
	/// <summary>
	/// Last clip chosen from one of the arrays, kept between calls, so the melee branch of Attack
	/// plays whichever clip was chosen last.
	/// </summary>
	AudioClip randomSound;

	/// <summary>
	/// Once set it is never cleared, so the detection sound and its chaseRange bonus happen only
	/// once per enemy.
	/// </summary>
	bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;

	public Sprite[] idleSprites;

	public Sprite[] walkingSprites;

	public Sprite[] dyingSprites;

	public Sprite[] overkillSprites;

	public GameObject overkillParticles;

	public Sprite[] magicSprites;

	public Sprite[] burnSprites;

	public Sprite[] attackSprites;

	public Sprite[] attackSpritesSecondAttack;

	public Sprite[] stunnedSprites;

	public Sprite spriteNone;

	public GameObject frozenParticle;

	/// <summary>
	/// Used two ways: as frames per second for looping animations in Update, and as a base for
	/// attack and death frame delays, which divide it by 100 and by a speed factor.
	/// </summary>
	public float frameRate = 0.3f;

	public GameObject explosion;

	public GameObject burnParticles;

	public GameObject fireLight;

	[Header("Target Properties")]
	public RaycastHit hit;

	public Transform Target;

	[Header("Vision range Properties")]
	public float chaseRange = 15;

	public float attackRange = 1.5f;

	public float attackMeleeRange = 2;

	public float attackRangedRange = 15;

	[Header("Detection Properties")]
	public LayerMask layerMask;

	public bool detectedPlayer;

	public bool isInLineOfSight;

	[Header("Attacking Properties")]

	public bool hasBothAttacks;

	public bool isAbleToShoot;

	/// <summary>
	/// Next Time.time at which an attack may start; Start randomises it within the first second so
	/// enemies don't attack in step.
	/// </summary>
	private float attackTime;

	public int indexAttack;

	public float attackRepeatTime = 1f;

	public float primaryAttackRepeatTime = 1f;

	public float secondaryAttackRepeatTime = 3f;

	public bool isAttacking;

	[Header("Shooting Properties")]
	public bool shootsHitScan;

	/// <summary>
	/// AttackSprites sets this on each attack and firing a projectile clears it, so each attack
	/// cycle fires at most one volley.
	/// </summary>
	public bool canShoot = true;
	public GameObject spikes;
	public Rigidbody projectile;
	public int projectileSpeed = 3;

	[Header("Hit Properties")]
	public bool stunned;

	public bool frozen;

	/// <summary>
	/// Length of the stun after direct or explosive damage, randomised in Start to 0.1 to 0.4
	/// seconds.
	/// </summary>
	public float stunTime;
	public bool canMove = true;
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. While positive, Update drains health at burnDamage times burnTime
	/// per second, so the burn weakens as it runs out.
	/// </summary>
	public float burnTime;
	public float burnDamage;
	/// <summary>
	/// Seconds of freeze left. ApplyFreeze adds to it and Update counts it down, clearing frozen at
	/// zero.
	/// </summary>
	public float freezeTime;
	public GameObject additionalCollider;

	[Header("Loot Properties")]
	public GameObject[] drop;

	public GameObject[] dropPlus;

	public GameObject manaSoul;

	/// <summary>
	/// Percent chance out of 100 of dropping loot. Start raises it to 90 with UnlockedGuns, and
	/// each death can multiply it further.
	/// </summary>
	public int lootChance = 60;

	/// <summary>
	/// Keeps attackRepeatTime as set before Start scales it.
	/// </summary>
	float attackRepeatTimeSlow;

	/// <summary>
	/// Used by a priest. Dead entries are pruned in Update and summoning is allowed only while
	/// fewer than 3 remain.
	/// </summary>
	public List<GameObject> monsterList = new List<GameObject>();

	/// <summary>
	/// Must run before Update, which relies on Target and ai. The FastMonsters and UnlockedGuns
	/// settings are read once here, so changing them later does not affect enemies already spawned.
	/// </summary>
	public virtual void Start()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ai = GetComponent<NavMeshAgent>();
		if (FileBasedPrefs.GetInt("FastMonsters") == 1)
		{
			ai.speed = ai.speed * 2;
		}
		spriteRenderer.material = materialNormal;
		attackRepeatTimeSlow = attackRepeatTime;
		moveTimerMax = Random.Range(0.1f, 0.6f);
		attackTime = Random.Range(0, 1f);
		stunTime = Random.Range(0.1f, 0.4f);

		// With UnlockedGuns set, health and damage double and attacks repeat every 0.6 of the
		// time, for example 1 s becomes 0.6 s.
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
		if (!dead)
		{

			// The list shrinks as the priest's summons die, which lets AttackSprites summon again.
			if (priest == true)
			{
				for (int i = 0; i < monsterList.Count; i++)
				{
					if (monsterList[i].GetComponent<SCRIPT_ENEMY_EGYPT>().dead)
					{
						monsterList.RemoveAt(i);
					}
				}
			}
			// Casts from 0.4 above the enemy's local position toward the player, limited to
			// chaseRange and layerMask. If the first thing hit is the player, the enemy has line
			// of sight.
			Physics.Raycast(new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z), Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is updated only when the player is within range and visible, the enemy isn't
			// stunned, and the player isn't entering or finishing the level; otherwise the
			// previous value stands until the checks below clear it.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && stunned == false && SCRIPT_PLAYER_SYSTEM.entering == false && SCRIPT_PLAYER_SYSTEM.levelComplete == false)
			{

				if (hit.transform == Target)
				{
					if (Vector3.Distance(transform.position, Target.position) < chaseRange)
					{
						isInLineOfSight = true;
					}
					if (Vector3.Distance(transform.position, Target.position) < chaseRange && detectedPlayer == false)
					{
						detectedPlayer = true;
					}
				}
				else
				{
					isInLineOfSight = false;
				}
			}

			if (Vector3.Distance(transform.position, Target.position) > chaseRange)
			{
				isInLineOfSight = false;
			}

			if (SCRIPT_PLAYER_SYSTEM.levelComplete == true)
			{
				isInLineOfSight = false;
			}

			// Fires once, on the first frame with both detection and sight, and widens chaseRange
			// by 10 then.
			if (playingAudio == false && detectedPlayer == true && isInLineOfSight == true)
			{
				chaseRange += 10;
				randomSound = detectedSound[Random.Range(0, detectedSound.Length)];
				GetComponent<AudioSource>().PlayOneShot(randomSound);
				playingAudio = true;



			}

			int walkFrame;
			int anubisWalkFrame;
			// The walk animation and movement run only while in range, detected, and not frozen,
			// attacking or stunned.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && detectedPlayer == true && frozen == false && isAttacking == false && stunned == false)

			{
				if (anubis == false)
				{
					// Frame index is time times rate, modulo the array length. For example, at
					// Time.time 10 with frameRate 0.3 and 6 sprites: 10 × 0.3 = 3, 3 mod 6 = 3, so
					// sprite 3.
					walkFrame = (int)(Time.time * frameRate % walkingSprites.Length);
					spriteRenderer.sprite = walkingSprites[walkFrame];
				}
				if (anubis == true)
				{
					// Anubis uses a fixed rate of 7 frames per second instead of frameRate.
					anubisWalkFrame = (int)(Time.time * 7 % walkingSprites.Length);
					spriteRenderer.sprite = walkingSprites[anubisWalkFrame];
				}

				if (detectedPlayer == true)
				{
					// Melee enemies stop chasing once inside attackRange; the next check keeps
					// shooters moving even while in range.
					if (canMove == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && !(Vector3.Distance(Target.position, transform.position) <= attackRange) && dead == false && SCRIPT_PLAYER_SYSTEM.levelComplete == false)
					{
						chase();
					}

					if (canMove == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && isAbleToShoot && dead == false && SCRIPT_PLAYER_SYSTEM.levelComplete == false)
					{
						chase();
					}
				}
			}


			// Update may start this coroutine on every frame in range, but AttackSprites exits at
			// once until attackTime passes, so only one attack starts per repeat time.
			if (!(Vector3.Distance(Target.position, transform.position) >= attackRange) && detectedPlayer == true && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && stunned == false && dead == false && isInLineOfSight == true)
			{
				StartCoroutine(AttackSprites());
			}

			// A two-attack enemy at melee distance uses the primary repeat time; between melee and
			// ranged distance it uses the secondary one.
			if (!(Vector3.Distance(Target.position, transform.position) > attackMeleeRange))
			{
				if (hasBothAttacks)
				{
					attackRepeatTime = primaryAttackRepeatTime;
				}
			}

			if (!(Vector3.Distance(Target.position, transform.position) > attackRangedRange))
			{
				if (!(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange))
				{
					if (hasBothAttacks)
					{
						attackRepeatTime = secondaryAttackRepeatTime;
					}
				}
			}

			int idleFrame;
			if (detectedPlayer == false && dead == false && frozen == false && stunned == false && isInLineOfSight == false)
			{
				idleFrame = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[idleFrame];
			}

			int stunnedFrame;
			if (stunned == true)
			{
				if (!(dead == true))
				{
					stunnedFrame = (int)(Time.time * frameRate % stunnedSprites.Length);
					spriteRenderer.sprite = stunnedSprites[stunnedFrame];
				}
			}

			// Every moveTimerMax seconds a new moveValue is drawn, so the side chase aims for
			// changes at random.
			moveTimer += Time.deltaTime * 1;

			if (!(moveTimer < moveTimerMax))
			{

				moveTimer = 0;
				moveValue = Random.Range(0, 1f);


			}



			// Example: burnDamage 2, burnTime 2 and a 0.02 s frame remove 2 × 2 × 0.02 = 0.08
			// health.
			if (!(burnTime <= 0))
			{
				burnTime -= Time.deltaTime * 1;
				isBurning = true;
				fireLight.SetActive(true);
				health -= burnDamage * burnTime * Time.deltaTime;
			}

			// When the burn ends, burnDamage resets to 1 and the material goes back to normal
			// unless the enemy is still frozen.
			if (!(burnTime > 0))
			{

				isBurning = false;
				fireLight.SetActive(false);

				if (frozen == false)
				{
					spriteRenderer.material = materialNormal;
				}
				burnTime = 0;
				burnDamage = 1;

			}

			// Death from burn ticks is caught here rather than in ApplyBurnDamage, because
			// isBurning only becomes true in Update.
			if (!(health > 0) && isBurning == true && dead == false)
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
				if (isBurning == false)
				{
					spriteRenderer.material = materialNormal;
				}
				freezeTime = 0;

			}

			// Burning was handled above, so a frozen enemy at zero health gets the shatter death
			// instead.
			if (!(health > 0) && frozen == true && dead == false)
			{
				DeathFrozen();
				dead = true;
			}

			if (!(health > 0))
			{
				health = 0;
			}

			// Zeroing the agent's velocity each frame holds the enemy still while it can't move,
			// is frozen, or is within 1.5 units of the player.
			if (canMove == false || Vector3.Distance(Target.position, transform.position) <= 1.5f || frozen == true)
			{
				ai.velocity = Vector3.zero;
			}

		}

	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Clearing burnTime lets the next Update end the burn and restore the material.
		if (col.gameObject.tag == "Water")
		{
			burnTime = 0;
		}
	}

	/// <summary>
	/// Aims one unit to the enemy's right or left of the player, using moveValue. A value of
	/// exactly 0.5 matches neither branch, so the previous direction is kept.
	/// </summary>
	public virtual void chase()
	{
		if (canMove == true && dead == false && frozen == false)
		{

			if (moveValue > 0.5f)
			{
				moveDirection = transform.right * 1;
			}

			if (moveValue < 0.5f)
			{
				moveDirection = -transform.right * 1;
			}

			ai.destination = Target.position + (moveDirection * 1);
		}
	}

	public virtual IEnumerator ApplyBurn()
	{
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
	}

	/// <summary>
	/// Makes the body non-kinematic while stunned so physics can push it. Damage doubles under the
	/// curse and again while frozen; for example, 5 becomes 20. A kill exits before the stun wait,
	/// so canMove and stunned are never restored after death.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
		GetComponent<Rigidbody>().isKinematic = false;
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		if (health <= 0 && !dead && !frozen)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
			yield break;
		}
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen();
			dead = true;
			yield break;
		}
		// Movement and kinematic state come back only after the stun; hits that land meanwhile
		// start their own waits, and the first wait to end frees the enemy.
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		GetComponent<Rigidbody>().isKinematic = true;
	}

	/// <summary>
	/// Same flow as ApplyDamage, but a kill that isn't frozen plays the overkill death.
	/// </summary>
	public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
		GetComponent<Rigidbody>().isKinematic = false;
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		if (health <= 0 && !dead && !frozen)
		{
			isBurning = false;
			burnTime = 0;
			StartCoroutine(DeathOverkill());
			dead = true;
			yield break;
		}
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen();
			dead = true;
			yield break;
		}
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		GetComponent<Rigidbody>().isKinematic = true;
	}

	/// <summary>
	/// Adds the damage to burnTime, so repeated hits stack the burn, and clears any freeze. Stun
	/// and movement are released before returning, so burning does not hold the enemy in place. If
	/// isBurning is not yet true, death waits for the next Update.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (frozen)
		{
			damage *= 2;
		}
		burnTime += damage;
		freezeTime = 0;
		burnDamage = damage;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play();
		chaseRange += 10;
		health -= damage;
		if (health <= 0 && isBurning == true && !dead)
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen();
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Takes effect at once, with no stun delay. A kill that isn't frozen plays the magic death.
	/// </summary>
	public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		if (health <= 0 && !dead && !frozen)
		{
			StartCoroutine(DeathMagic());
			dead = true;
		}
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen();
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Holds the enemy for the given seconds without damage; a later call's wait runs alongside any
	/// earlier one.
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
	/// Adds time to any freeze still running and cancels burning; Update clears frozen once
	/// freezeTime reaches zero.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
		burnTime = 0;
	}

	private float DistanceToTarget()
	{
		return Vector3.Distance(Target.position, transform.position);
	}

	/// <summary>
	/// Gives the indices 0 to count − 1 in order, for attacks that play every frame once.
	/// </summary>
	private static int[] FrameOrder(int count)
	{
		int[] order = new int[count];
		for (int i = 0; i < count; i++)
		{
			order[i] = i;
		}
		return order;
	}

	/// <summary>
	/// Steps through frames in the given order, waiting frameRate / 100 / speed between steps; with
	/// frameRate 0.3 and speed 3 that is 0.001 s. The hit or summon fires on step hitStep even if
	/// the sprite is held by death or stun, and there is no wait after the last step.
	/// </summary>
	private IEnumerator PlayAttackFrames(Sprite[] frames, int[] order, int hitStep, float speed, bool summon)
	{
		for (int step = 0; step < order.Length; step++)
		{
			if (!dead && !stunned)
			{
				spriteRenderer.sprite = frames[order[step]];
			}
			if (step == hitStep)
			{
				if (summon)
				{
					attackPriest();
				}
				else
				{
					StartCoroutine(Attack());
				}
			}
			if (step < order.Length - 1)
			{
				yield return new WaitForSeconds(frameRate / 100 / speed);
			}
		}
	}

	public virtual IEnumerator AttackSprites()
	{
		// attackTime is set before the first yield, so later calls in the same period return at
		// once.
		if (!(Time.time > attackTime) || dead)
		{
			yield break;
		}
		canMove = false;
		canShoot = true;
		isAttacking = true;
		attackTime = Time.time + attackRepeatTime;

		IEnumerator frames;

		// Each branch needs a type flag, an exact sprite count and a distance band. For the mummy
		// and bastet the melee and ranged bands cannot both hold, so only one of their attacks
		// plays.
		if (attackSprites.Length == 12 && !stunned && !dead && mummy && hasBothAttacks && DistanceToTarget() < attackMeleeRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(12), 8, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSpritesSecondAttack.Length == 13 && !stunned && !dead && mummy && hasBothAttacks && DistanceToTarget() < attackRangedRange && DistanceToTarget() > attackMeleeRange)
		{
			frames = PlayAttackFrames(attackSpritesSecondAttack, FrameOrder(13), 7, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 14 && !stunned && !dead && bastet && hasBothAttacks && DistanceToTarget() < attackRangedRange && DistanceToTarget() > attackMeleeRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(14), 8, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSpritesSecondAttack.Length == 11 && !stunned && !dead && bastet && hasBothAttacks && DistanceToTarget() < attackMeleeRange)
		{
			frames = PlayAttackFrames(attackSpritesSecondAttack, FrameOrder(11), 4, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 19 && !stunned && !dead && golem)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(19), 12, 2, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 15 && !stunned && !dead && scorpion && DistanceToTarget() < attackRange)
		{
			// Frames 9 and 10 repeat to hold the pose. Step 13 is the third copy of frame 10,
			// where the sting lands.
			int[] scorpionOrder = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 9, 10, 10, 10, 11, 12, 13, 14 };
			frames = PlayAttackFrames(attackSprites, scorpionOrder, 13, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 18 && !stunned && !dead && anubis && DistanceToTarget() < attackRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(18), 10, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 9 && !stunned && !dead && scarab && DistanceToTarget() < attackRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(9), 5, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		// The priest summons through attackPriest, passing summon as true, and only while its list
		// holds fewer than 3 entries.
		if (attackSprites.Length == 10 && !stunned && !dead && priest && monsterList.Count < 3 && DistanceToTarget() < attackRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(10), 7, 3, true);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 9 && !stunned && !dead && crocman && DistanceToTarget() < attackRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(9), 7, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		if (attackSprites.Length == 29 && !stunned && !dead && mummyTough && DistanceToTarget() < attackRange)
		{
			frames = PlayAttackFrames(attackSprites, FrameOrder(29), 12, 3, false);
			while (frames.MoveNext()) yield return frames.Current;
		}

		// Movement resumes only once the chosen sequence, or none, has finished.
		isAttacking = false;
		canMove = true;
	}

	/// <summary>
	/// Spawns one projectile 0.4 above the priest, aims it at a point 0.4 above the player, and
	/// gives it a reference back to this priest.
	/// </summary>
	public virtual void attackPriest()
	{
		Rigidbody rigidbody = null;
		Vector3 vector = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z);
		rigidbody = Object.Instantiate<Rigidbody>(projectile, vector, Quaternion.identity);
		rigidbody.velocity = (Target.position + new Vector3(0, 0.4f, 0) - vector).normalized * projectileSpeed;
		rigidbody.GetComponent<SCRIPT_PROJETILE_PRIEST>().priestParent = this;
		randomSound = shootSound[Random.Range(0, shootSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		canShoot = false;
	}

	/// <summary>
	/// Velocity is the unit vector from origin to 0.4 above the player, times projectileSpeed, so
	/// shots travel at the same speed at any distance.
	/// </summary>
	private void FireProjectile(Vector3 origin, Quaternion rotation)
	{
		Rigidbody shot = Object.Instantiate<Rigidbody>(projectile, origin, rotation);
		shot.velocity = (Target.position + new Vector3(0, 0.4f, 0) - origin).normalized * projectileSpeed;
		randomSound = shootSound[Random.Range(0, shootSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
	}

	public virtual IEnumerator Attack()
	{
		// Rechecks the state when the attack frame fires, since the enemy may have been stunned,
		// frozen or lost sight during the windup.
		if (!detectedPlayer || !isInLineOfSight || stunned || frozen || SCRIPT_PLAYER_SYSTEM.isInvisible || dead)
		{
			yield break;
		}

		if (isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && shootsHitScan && isInLineOfSight)
		{
			// Hitscan damage reaches the player through SendMessage, so the player object needs an
			// ApplyDamage method that takes a float.
			Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
			randomSound = shootSound[Random.Range(0, shootSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
			if (scorpion)
			{
				Object.Instantiate<GameObject>(spikes, Target.position, Target.rotation);
			}
			if (anubis)
			{
				// The beam uses the LineRenderer on the spikes object, shown from the enemy to the
				// player for 0.4 seconds.
				LineRenderer beam = spikes.GetComponent<LineRenderer>();
				beam.enabled = true;
				beam.SetPosition(0, transform.position);
				beam.SetPosition(1, Target.position);
				yield return new WaitForSeconds(0.4f);
				beam.enabled = false;
			}
		}

		// Plain melee: only single-attack enemies that neither shoot nor use hitscan, and only
		// within attackRange.
		if (DistanceToTarget() < attackRange && !isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks)
		{
			Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		if (DistanceToTarget() < attackRange && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks)
		{
			Vector3 vector = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z);
			if (bastet)
			{
				if (!dead)
				{
					FireProjectile(vector, Quaternion.identity);
				}
				yield return new WaitForSeconds(0.1f);
				if (!dead)
				{
					FireProjectile(vector, Quaternion.identity);
				}
			}
			if (mummyTough)
			{
				if (!dead)
				{
					FireProjectile(vector, transform.rotation);
				}
				yield return new WaitForSeconds(0.3f);
				if (!dead)
				{
					FireProjectile(vector, transform.rotation);
				}
			}
			else
			{
				FireProjectile(vector, Quaternion.identity);
			}
			canShoot = false;
		}

		if (DistanceToTarget() < attackMeleeRange && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks)
		{
			Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
			randomSound = shootSound[Random.Range(0, shootSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// A two-attack enemy fires one projectile when the player is between melee and ranged
		// range, if it hasn't fired yet in this cycle.
		if (DistanceToTarget() > attackMeleeRange && DistanceToTarget() < attackRangedRange && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks)
		{
			Vector3 vector2 = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z);
			FireProjectile(vector2, Quaternion.identity);
			canShoot = false;
		}
	}

	/// <summary>
	/// Runs at once rather than as a coroutine: the sprite becomes spriteNone and frozen particles
	/// play in its place. Loot comes from dropPlus when UnlockedGuns is set, using an index drawn
	/// from drop's length, so dropPlus needs at least as many entries as drop.
	/// </summary>
	public virtual void DeathFrozen()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		spriteRenderer.material = materialFrozen;
		ai.enabled = false;
		fireLight.SetActive(false);
		GetComponent<Collider>().enabled = false;
		int dropIndex = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		// The perk doubles and UnlockedGuns triples lootChance; for example, 90 becomes 180 then
		// 540, above any roll from 0 to 99.
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1)
		{
			lootChance *= 3;
		}
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1)
		{
			Object.Instantiate<GameObject>(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if (lootRoll < lootChance)
		{
			if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
			{
				Object.Instantiate<GameObject>(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
			else
			{
				Object.Instantiate<GameObject>(dropPlus[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
		}
		Object.Instantiate<GameObject>(frozenParticle, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		randomSound = deathFrozen[Random.Range(0, deathFrozen.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		spriteRenderer.sprite = spriteNone;
		spriteRenderer.material = materialNormal;
	}

	/// <summary>
	/// Turns off the extra collider and any box or capsule collider, then the first Collider, so
	/// the body stops blocking and taking hits.
	/// </summary>
	private void DisableBody()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		if (additionalCollider != null)
		{
			additionalCollider.SetActive(false);
		}
		if (GetComponent<BoxCollider>() != null)
		{
			GetComponent<BoxCollider>().enabled = false;
		}
		if (GetComponent<CapsuleCollider>() != null)
		{
			GetComponent<CapsuleCollider>().enabled = false;
		}
		GetComponent<Collider>().enabled = false;
	}

	/// <summary>
	/// Plays exactly 18 overkill frames, so overkillSprites needs at least 18 entries.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody>().isKinematic = false;
		ai.enabled = false;
		fireLight.SetActive(false);
		Object.Instantiate<GameObject>(overkillParticles, transform.position, transform.rotation);
		int dropIndex = Random.Range(0, drop.Length);
		int roll = Random.Range(0, 100);
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1)
		{
			Object.Instantiate<GameObject>(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if (roll < lootChance)
		{
			Object.Instantiate<GameObject>(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(overkillSound);
		for (int frame = 0; frame < 18; frame++)
		{
			spriteRenderer.sprite = overkillSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
		DisableBody();
	}

	/// <summary>
	/// Plays frames 0 to 20 and then holds frame 21, so burnSprites needs at least 22 entries.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody>().isKinematic = false;
		spriteRenderer.material = materialBurning;
		ai.enabled = false;
		fireLight.SetActive(false);
		int dropIndex = Random.Range(0, drop.Length);
		int roll = Random.Range(0, 100);
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1)
		{
			Object.Instantiate<GameObject>(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if (roll < lootChance)
		{
			Object.Instantiate<GameObject>(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		randomSound = deathSound[Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		for (int frame = 0; frame < 21; frame++)
		{
			spriteRenderer.sprite = burnSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
		spriteRenderer.sprite = burnSprites[21];
		spriteRenderer.material = materialNormal;
		DisableBody();
	}

	/// <summary>
	/// Plays frames 0 to 8 and then holds frame 9, so magicSprites needs at least 10 entries.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody>().isKinematic = false;
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		int dropIndex = Random.Range(0, drop.Length);
		int roll = Random.Range(0, 100);
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1)
		{
			Object.Instantiate<GameObject>(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if (roll < lootChance)
		{
			Object.Instantiate<GameObject>(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		randomSound = deathSound[Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		for (int frame = 0; frame < 9; frame++)
		{
			spriteRenderer.sprite = magicSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
		spriteRenderer.sprite = magicSprites[9];
		spriteRenderer.material = materialNormal;
		DisableBody();
	}

	public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody>().isKinematic = false;
		spriteRenderer.material = materialNormal;
		ai.enabled = false;
		fireLight.SetActive(false);
		int dropIndex = Random.Range(0, drop.Length);
		int roll = Random.Range(0, 100);
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1)
		{
			Object.Instantiate<GameObject>(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		// Integer division halves the chance: 60 becomes 30, so a roll from 0 to 29 drops loot.
		if (roll < lootChance / 2)
		{
			Object.Instantiate<GameObject>(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		randomSound = deathSound[Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		for (int frame = 0; frame < dyingSprites.Length; frame++)
		{
			spriteRenderer.sprite = dyingSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
		DisableBody();
	}
}
