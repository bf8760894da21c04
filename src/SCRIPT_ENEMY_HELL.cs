/*
 * Controls one hell-level enemy. Each frame, Update casts a ray toward the object tagged Player to
 * settle detection and line of sight. It then steers a NavMeshAgent to a point just beside the
 * player, runs down the burn and freeze timers, and starts the AttackSprites coroutine when the
 * player is close. AttackSprites picks a hard-coded frame sequence from the boolean type flags,
 * the sprite-array lengths and the distance band, and on a set frame it calls Attack,
 * AttackCybermon, AttackIncubus, AttackIncubusDamaged or an egg-laying method. The public Apply
 * methods take hits and share health, burnTime, freezeTime, stunned and chaseRange with Update.
 * When a hit drops health to zero, it sets dead and starts the death routine for that kind of
 * damage, which grants loot, experience and a kill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

/// <summary>
/// Enemy component whose boolean type flags choose the attack sequences and the death behaviour.
/// Most attack sequences also require their sprite arrays to have an exact length, so a flag set
/// without matching arrays gives that enemy no attack sequence at all.
/// </summary>
[System.Serializable]
public class SCRIPT_ENEMY_HELL : MonoBehaviour 
{
	/// <summary>
	/// Start replaces this with GetComponent, so any Inspector value is overwritten. chase sets its
	/// destination, and Update zeroes its velocity whenever the enemy must hold still.
	/// </summary>
	public NavMeshAgent ai;
	public Material materialNormal;
	public Material materialBurning;
	public Material materialFrozen;
	public Material materialDeath;
	/// <summary>
	/// Random roll between 0 and 1, refreshed by the move timer in Update. chase and flee read it
	/// to pick a side: above 0.5 means right and below 0.5 means left. Exactly 0.5 keeps the
	/// previous direction.
	/// </summary>
	public float moveValue = 0;
	/// <summary>
	/// Seconds since moveValue was last rolled. Update resets it once it reaches moveTimerMax,
	/// which Start rolls between 0.1 and 0.6 so that enemies change side at different rhythms.
	/// </summary>
	public float moveTimer;
	public float moveTimerMax;
	/// <summary>
	/// One-unit sideways offset along transform.right, added to the navigation goal so the enemy
	/// approaches a point beside the player rather than the player's exact position.
	/// </summary>
	public Vector3 moveDirection = Vector3.zero;

	/// <summary>
	/// AttackSprites and Death test these flags directly, and eater or fatboy also turn on the
	/// monsterList pruning in Update. The checks are independent ifs, so nothing here stops two
	/// flags from being set together.
	/// </summary>
	[Header("Type")]
	public bool eyebat;
	public bool eater;
	public bool tapeWorm;
	public bool succubus;
	public bool hellhound;
	public bool hellhoundDamaged;
	public bool fatboy;
	public bool fatboyCrawling;
	public bool hellguard;
	public bool hellguardDamaged;
	public bool hellguardDamagedHeavy;
	public bool incubus;
	public bool incubusDamaged;
	public bool cybermon;
	public bool cybermonDamaged;
	public bool cybermonDamagedHeavy;
	/// <summary>
	/// Death sets this when the spell book's insta-gib flag is active. When it is true, Death
	/// spawns overkillParticles in addition to the normal dying frames.
	/// </summary>
	public bool gibOnDeath;

	/// <summary>
	/// health is lowered by every Apply method and by the burn timer, and Update clamps it at zero.
	/// Start doubles both health and maxHealth when UnlockedGuns is non-zero, so the default 3
	/// becomes 6.
	/// </summary>
	[Header("Stats")]
	public float health = 3;
	public float maxHealth;
	public bool dead;
	public float minExp = 1;
	public float maxExp = 3;
	public float minDamage = 1;
	public float maxDamage = 3;
	/// <summary>
	/// Seconds the player must stay detected before the first attack. Update counts it down only
	/// after detectedPlayer is true, and the attack check requires it to be at or below zero.
	/// </summary>
	public float timeBeforeAttack = 2;

	[Header("Sounds")]
	public AudioClip[] hurtSound;
	public AudioClip[] deathSound;
	public AudioClip overkillSound;
	public AudioClip[] frozenSound;
	public AudioClip[] detectedSound;
	public AudioClip[] shootSound;
	public AudioClip randomSound;
	/// <summary>
	/// Private and only ever set to true, so the detection sound and its one-time 10-unit
	/// chaseRange bonus happen at most once per enemy.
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
	public Sprite[] attackSpritesThirdAttack;
	public Sprite[] stunnedSprites;
	public Sprite spriteNone;
	public GameObject frozenParticle;
	/// <summary>
	/// Used in two ways. Looping animations index by Time.time * frameRate, so 0.3 advances one
	/// frame every 3.33 seconds. One-shot sequences wait frameRate/100/3 seconds per frame, which
	/// is 0.001 seconds at 0.3, so in practice each step lasts one rendered frame.
	/// </summary>
	public float frameRate = 0.3f;

	public GameObject explosion;
	public GameObject burnParticles;
	public GameObject fireLight;

	/// <summary>
	/// The Update raycast fills hit, and sight counts only when hit.transform is Target. Start
	/// finds Target by the Player tag, and the death routines read the perk and player-system
	/// components from it.
	/// </summary>
	[Header("Target Properties")]
	public RaycastHit hit;
	public Transform Target;

	/// <summary>
	/// chaseRange limits both detection and the raycast length. It grows by 10 on first detection
	/// and on every damage-dealing Apply call, so a 15-unit enemy that has spotted the player and
	/// taken two hits chases out to 45 units. attackRange gates the start of AttackSprites, and the
	/// melee and ranged ranges split two-attack enemies into distance bands.
	/// </summary>
	[Header("Vision range Properties")]
	public float chaseRange = 15;
	public float attackRange = 1.5f;
	public float attackMeleeRange = 2;
	public float attackRangedRange = 15;

	[Header("Detection Properties")]
	public LayerMask layerMask;
	/// <summary>
	/// detectedPlayer is only ever set to true, by sight or by being hit. isInLineOfSight is
	/// recomputed by the raycast and cleared when the player leaves chaseRange or the level is
	/// complete.
	/// </summary>
	public bool detectedPlayer;
	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	public bool hasBothAttacks;
	/// <summary>
	/// For single-attack enemies this flag, together with shootsHitScan, selects the Attack branch:
	/// hitscan damage, a physical projectile, or plain melee when it is false.
	/// </summary>
	public bool isAbleToShoot;
	/// <summary>
	/// For an eater with both attacks, this replaces the ranged projectile in Attack with a new
	/// instance of enemyToSpawn.
	/// </summary>
	public bool spawnsEnemy;
	/// <summary>
	/// Earliest Time.time at which AttackSprites may begin a new cycle. Start seeds it with 0 to 1
	/// seconds so that enemies placed together do not strike on the same frame.
	/// </summary>
	float attackTime;
	public int indexAttack;
	/// <summary>
	/// Cooldown added to attackTime when a cycle starts. Start multiplies it by 0.6 under
	/// UnlockedGuns, so 1 second becomes 0.6.
	/// </summary>
	public float attackRepeatTime = 1;
	public float primaryAttackRepeatTime = 1;
	public float secondaryAttackRepeatTime = 3;
	public bool isAttacking;

	[Header("Shooting Properties")]
	public bool shootsHitScan;
	/// <summary>
	/// AttackSprites sets this to true at the start of each cycle. Attack's projectile and spawn
	/// branches require it and clear it, so each of them fires at most once per cycle.
	/// </summary>
	public bool canShoot = true;
	public Transform originRight;
	public Transform originLeft;
	public Rigidbody projectile;
	/// <summary>
	/// Roll from 0 to 2, made by the fatboy branch of AttackSprites, that picks one of the three
	/// egg sequences.
	/// </summary>
	public int monsterToSpawn;
	/// <summary>
	/// Prefab that Death instantiates in place of this enemy for the staged types, just before this
	/// object is destroyed.
	/// </summary>
	public GameObject monsterNextStage;
	public GameObject enemyToSpawn;
	public GameObject enemyToSpawn2;
	public GameObject enemyToSpawn3;
	public Transform spawnOrigin;
	/// <summary>
	/// Projectile speed in units per second. Every aim vector is normalized first, so the speed
	/// does not depend on the distance to the player.
	/// </summary>
	public int projectileSpeed = 3;

	[Header("Hit Properties")]
	public bool stunned;
	public bool frozen;
	/// <summary>
	/// Seconds that ApplyDamage and ApplyExplosiveDamage hold the enemy still. Start rolls it once
	/// between 0.1 and 0.4, so every hit on this enemy uses the same value.
	/// </summary>
	public float stunTime;
	public bool canMove = true;
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. ApplyBurnDamage adds the damage value, Update counts it down, and
	/// ApplyFreeze or contact with water sets it to zero.
	/// </summary>
	public float burnTime = 0;
	/// <summary>
	/// Seconds of freeze left. ApplyFreeze adds to it and ApplyBurnDamage zeroes it. Update counts
	/// it down and keeps frozen true while it is positive.
	/// </summary>
	public float freezeTime = 0;
	/// <summary>
	/// Burn rate that Update multiplies by the remaining burnTime. It is reset to 1 whenever
	/// burnTime reaches zero.
	/// </summary>
	public float burnDamage;
	/// <summary>
	/// Optional extra collider object. Every death routine deactivates it when it is assigned.
	/// </summary>
	public GameObject additionalCollider;

	[Header("Loot Properties")]
	public GameObject[] drop;
	public GameObject[] dropPlus;
    public GameObject manaSoul;
    /// <summary>
    /// Percent chance of a drop, compared with a roll from 0 to 99, so 100 or more makes the drop
    /// certain. The death routines may double or triple this field before the roll, and Death
    /// compares against half of it.
    /// </summary>
    public int lootChance = 60;
	float attackRepeatTimeSlow;
    /// <summary>
    /// Children laid by layEggWorm. Its Count caps egg laying at three. Update removes entries that
    /// lack this component or are dead, which lets new eggs be laid again.
    /// </summary>
    public List<GameObject> monsterList = new List<GameObject>();


    /// <summary>
    /// Must run before Update, because Update and the death routines dereference Target and ai. An
    /// object tagged Player must already exist, or reading .transform throws.
    /// </summary>
    public virtual void Start()
	{
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
		ai = GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		// A saved FastMonsters value of 1 doubles the agent's speed, so 3.5 becomes 7.
		if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
			ai.speed = ai.speed * 2;
		spriteRenderer.material = materialNormal;
		attackRepeatTimeSlow = attackRepeatTime;
		// Per-instance random timings so that groups of the same enemy do not turn, attack or
		// recover in lockstep.
		moveTimerMax = Random.Range (0.1f, 0.6f); 
		attackTime = Random.Range (0.0f, 1.0f);
		stunTime = Random.Range (0.1f, 0.4f);

		#region Difficulty
		// Any non-zero UnlockedGuns value marks the harder mode. Health and the damage range
		// double, loot chance is set to 90, and the cooldown drops to 60 percent. With the
		// defaults, damage of 1 to 3 becomes 2 to 6.
		if (FileBasedPrefs.GetInt ("UnlockedGuns") != 0) {
			health = health * 2;
			maxHealth = maxHealth * 2;
			lootChance = 90;

			minDamage = minDamage * 2;
			maxDamage = maxDamage * 2;

			attackRepeatTime = attackRepeatTime * 0.6f;
		}
		#endregion
	}

	/// <summary>
	/// Per-frame logic that runs only while the enemy is alive and has a target. Sight and
	/// detection are settled first so that the movement and attack checks in the same frame see
	/// them. The timers then change health, and the death checks come after those changes, so a
	/// burn or freeze kill starts its routine on the frame it happens.
	/// </summary>
	public virtual void Update()
	{
		bool v = true;
		if (!dead && Target != null)
		{
			// Only egg-laying types prune their list, so monsterList.Count reflects living
			// children when AttackSprites checks the limit of three.
			if (eater || fatboy)
			{
				for (int i = 0; i < monsterList.Count; i++)
					if (monsterList[i].GetComponent(typeof(SCRIPT_ENEMY_HELL)) == null || ((SCRIPT_ENEMY_HELL)monsterList[i].GetComponent(typeof(SCRIPT_ENEMY_HELL))).dead)
						monsterList.RemoveAt(i);
			}
			
			// Check if player is in line of sight
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is updated only while the player is in range, visible, not entering, and the
			// level is still running, and only while this enemy is not stunned. Otherwise the
			// previous isInLineOfSight carries over until the range or level checks below clear
			// it. Sight counts only when the closest hit along layerMask is the player's own
			// transform.
			if ((Vector3.Distance (transform.position, Target.position) < chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible 
				&& !stunned && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete) {
				if (hit.transform == Target) {
					if (Vector3.Distance (transform.position, Target.position) < chaseRange)
						isInLineOfSight = true;
					if (Vector3.Distance (transform.position, Target.position) < chaseRange && !detectedPlayer)
						detectedPlayer = true;
				} else {
					isInLineOfSight = false;
				}
			}

            // The countdown that determines if the monster is going to attack the player right away
            if (timeBeforeAttack > 0 && detectedPlayer)
            {
                // The countdown starts only after detection, so with the default 2 seconds the
                // enemy attacks no sooner than 2 seconds after first noticing the player.
                timeBeforeAttack -= (Time.deltaTime * 1);
            }

			// When out of sight
			if (Vector3.Distance (transform.position, Target.position) > chaseRange)
				isInLineOfSight = false;

			//When the level is complete
			if (SCRIPT_PLAYER_SYSTEM.levelComplete == v)
				isInLineOfSight = false;

			//Detection
			if (!playingAudio && detectedPlayer == v && isInLineOfSight == v)
			{
				// Widens the chase range once on detection, so a player who then steps just beyond
				// the original range is still followed.
				chaseRange += 10;
				// detectedSound needs at least one clip. The integer Random.Range excludes its
				// upper bound, so the index runs from 0 to Length - 1.
				randomSound = detectedSound[Random.Range(0, detectedSound.Length)];
				GetComponent<AudioSource>().PlayOneShot(randomSound);
				playingAudio = true;
			}

			// Sprite displaying
			if (Vector3.Distance (Target.position, transform.position) < chaseRange 
				&& detectedPlayer && !frozen && !isAttacking && !stunned)
			{
				// Looping frame index. For example, Time.time 10 and frameRate 0.3 give 3.0, and 3
				// modulo 4 walking sprites gives index 3.
				int spriteWalkIndex = (int)(Time.time * frameRate % walkingSprites.Length);
				spriteRenderer.sprite = walkingSprites [spriteWalkIndex];

				// chase only moves the agent's destination. The NavMeshAgent does the walking, and
				// the velocity reset at the end of Update stops it when the enemy must hold still.
				if (detectedPlayer && canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible
					&& Vector3.Distance (Target.position, transform.position) < chaseRange && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete)
					chase ();
				
				if (detectedPlayer && canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete)
					chase ();
			}


			// Attack
			if (Vector3.Distance (Target.position, transform.position) < attackRange && detectedPlayer && !frozen 
				&& !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned
				&& !dead && timeBeforeAttack <= 0 && isInLineOfSight)
			{
                // Started on every frame these conditions hold. Only one start per cooldown passes
                // the attackTime check inside AttackSprites; the others yield once and end.
                StartCoroutine(AttackSprites());
			}
			
			// Two-attack enemies re-pick their cooldown from distance every frame. With a melee
			// range of 2, a ranged range of 15 and the player 5 units away,
			// secondaryAttackRepeatTime (3 seconds by default) is chosen. Beyond the ranged range,
			// the last value stays.
			if (Vector3.Distance (Target.position, transform.position) <= attackMeleeRange && hasBothAttacks)
				attackRepeatTime = primaryAttackRepeatTime;
			if (Vector3.Distance (Target.position, transform.position) <= attackRangedRange && Vector3.Distance (Target.position, transform.position) > attackMeleeRange && hasBothAttacks)
				attackRepeatTime = secondaryAttackRepeatTime;

			// Idle
			if (!detectedPlayer && !dead && !frozen && !stunned && !isInLineOfSight)
			{
				// Uses the same time-based index as walking, so idleSprites must not be empty.
				int spriteIdleIndex = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites [spriteIdleIndex];
			}

			//When Stunned
			if (stunned && !dead && !tapeWorm)
			{
				// The tapeWorm type keeps its current sprite while stunned instead of showing
				// stunnedSprites.
				int spriteStunIndex = (int)(Time.time * frameRate % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites [spriteStunIndex];
			}
			
			// Move Timer
			moveTimer += (Time.deltaTime * 1);
			// Every moveTimerMax seconds a new moveValue is rolled, which chase turns into a left
			// or right offset.
			if (moveTimer >= moveTimerMax) {
				moveTimer = 0;
				moveValue = Random.Range (0.0f, 1.0f);
			}
			
			// Burn Timer
			if (burnTime > 0)
			{
				// Damage per second is burnDamage times the seconds left, so it tapers to zero.
				// With burnDamage 2 and 3 seconds left, the rate starts at 6 per second and adds
				// up to about 2 × 3² / 2 = 9 over the burn.
				burnTime -= (Time.deltaTime * 1);
				isBurning = v;
				// fireLight must be assigned, because this block and the one below toggle it every
				// frame.
				fireLight.SetActive (v);
				health -= (burnDamage * burnTime) * Time.deltaTime;
				if (!isBurning)
				{
					isBurning = v;
					StartCoroutine(ApplyBurn());
				}
			}

			// When the burn runs out, the light goes off and the sprite returns to the normal
			// material unless a freeze is still tinting it. burnDamage also falls back to 1.
			if (burnTime <= 0) 
			{
				isBurning = false;
				fireLight.SetActive (false);
				if (!frozen)
					spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 1;
			}

			// Burn Death
			if (health <= 0 && isBurning && !dead)
			{
				StartCoroutine(DeathBurn());
				dead = v;
			}
			
			
			// Freeze Timer
			if (freezeTime > 0)
			{
				// The freeze lasts while freezeTime is positive. On thaw, the material goes back
				// to normal unless the enemy is still burning.
				freezeTime -= (Time.deltaTime * 1);
				frozen = v;
			}
			if (freezeTime <= 0)
			{
				frozen = false;
				if (!isBurning)
					spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}
			
			// Frozen Death
			if (health <= 0 && frozen && !dead)
			{
				// DeathFrozen is a plain method, so it finishes completely before dead is set.
				DeathFrozen();
				dead = v;
			}

			//Don't allow the health to go to negative
			if (health <= 0)
				health = 0;

			//Straighten when attacking
			if (!canMove || Vector3.Distance (Target.position, transform.position) <= 1.5f || frozen || isAttacking)
				ai.velocity = Vector3.zero;
		}
	}
    
	/// <summary>
	/// Touching a trigger tagged Water ends a burn. The next Update then clears isBurning, turns
	/// off the fire light and removes the burning material.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Water")
			burnTime = 0;
	}

	/// <summary>
	/// Sets the agent goal one unit to the enemy's right or left of the player. With the player at
	/// (10, 0, 5), transform.right (1, 0, 0) and moveValue 0.7, the goal is (11, 0, 5). When the
	/// enemy cannot move, is dead or is frozen, the previous destination is left in place.
	/// </summary>
	public virtual void chase()
	{
		if (canMove && !dead && !frozen) {
			if (moveValue > 0.5f)
				moveDirection = transform.right * 1;
			if (moveValue < 0.5f)
				moveDirection = transform.right * -1;
			ai.destination = Target.position + (moveDirection * 1);
		}
	}

	/// <summary>
	/// Targets the player's position mirrored through the world origin, plus the side offset. A
	/// player at (10, 0, 5) with offset (1, 0, 0) gives (-9, 0, -5), so the goal depends on where
	/// the player stands relative to the origin, not on the enemy's own position.
	/// </summary>
	public virtual void flee()
	{
		if (canMove && !dead && !frozen) {
			if (moveValue > 0.5f)
				moveDirection = transform.right * 1;
			if (moveValue < 0.5f)
				moveDirection = transform.right * -1;
			ai.destination = -Target.position + moveDirection;
		}
	}

	#region Elements

    /// <summary>
    /// Short hurt reaction. The rigidbody is made non-kinematic, a hurt clip plays after 0.5
    /// seconds, and after another 0.4 seconds isBurning is cleared and the body becomes kinematic
    /// again. hurtSound needs at least one clip.
    /// </summary>
    public virtual IEnumerator ApplyBurn()
	{
		GetComponent<Rigidbody>().isKinematic = false;

		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(0.4f);
		isBurning = false;

		GetComponent<Rigidbody>().isKinematic = true;
	}

    /// <summary>
    /// Normal hit, run as a coroutine so the stun can end after stunTime. The hit forces detection
    /// and doubles damage under the curse and again while frozen, so 3 becomes 12 with both. A
    /// killing hit starts Death, or DeathFrozen if the enemy is frozen. The !dead checks stop later
    /// hits from starting a second death.
    /// </summary>
    public virtual IEnumerator ApplyDamage(float damage)
	{
		// The body is non-kinematic only during the stun window and is made kinematic again after
		// the wait.
		GetComponent<Rigidbody> ().isKinematic = false;

		if (SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play ();

		chaseRange += 10;

		// This check comes after the curse check, so the two doublings stack.
		if (frozen)
			damage = damage * 2;
		health -= damage;

		if (health <= 0 && !dead && !frozen)
		{
			burnTime = 0;
			isBurning = false;
			// StartCoroutine runs Death up to its first yield immediately, so loot, experience and
			// the kill count are granted before dead is set on the next line.
			StartCoroutine(Death());
			dead = true;
		}

		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen ();
			dead = true;
		}

		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;

		GetComponent<Rigidbody> ().isKinematic = true;
	}

    /// <summary>
    /// Same steps as ApplyDamage, but a killing hit on an unfrozen enemy plays DeathOverkill
    /// instead of Death. Staged enemies killed this way are therefore not replaced by
    /// monsterNextStage.
    /// </summary>
    public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
		GetComponent<Rigidbody> ().isKinematic = false;

		if (SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play ();
		chaseRange += 10;

		if (frozen)
			damage = damage * 2;
		health -= damage;

		if (health <= 0 && !dead && !frozen)
		{
			isBurning = false;
			burnTime = 0;
			StartCoroutine(DeathOverkill());
			dead = true;
		}

		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen ();
			dead = true;
		}
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;

		GetComponent<Rigidbody> ().isKinematic = true;
	}

    /// <summary>
    /// Sets the enemy alight. Damage is taken at once and is also added to burnTime and stored as
    /// burnDamage for the tapering burn in Update. For example, 2 on an unburnt enemy costs 2 now
    /// and about 2 × 2² / 2 = 4 more as the timer runs down, 6 in total. A second call adds to the
    /// remaining time and replaces burnDamage.
    /// </summary>
    public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (frozen)
			damage = damage * 2;
		// The frozen doubling has already been applied above, so zeroing freezeTime on the next
		// line ends the freeze only after this hit has profited from it.
		burnTime += damage;
		freezeTime = 0;
		burnDamage = damage;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play ();
		chaseRange += 10;

		health -= damage;

		// isBurning becomes true only after an Update has seen burnTime above zero. If the first
		// burn hit is fatal, this check does not fire and the death is left to Update's burn check
		// on the next frame.
		if (health <= 0 && isBurning && !dead)
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}
		
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen ();
			dead = true;
		}

		// Stun flags are restored before the method returns, so unlike ApplyDamage this hit does
		// not hold the enemy still across frames.
		canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Immediate magic hit with the same curse and frozen doublings as the other hits. A kill on an
    /// unfrozen enemy plays DeathMagic and a frozen kill plays DeathFrozen. Like ApplyBurnDamage,
    /// it clears its own stun before returning.
    /// </summary>
    public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		GetComponent<AudioSource>().clip = hurtSound[Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().Play ();
		chaseRange += 10;

		if (frozen)
			damage = damage * 2;
		health -= damage;

		if (health <= 0 && !dead && !frozen)
		{
			StartCoroutine(DeathMagic());
			dead = true;
		}
		
		if (health <= 0 && frozen && !dead)
		{
			DeathFrozen ();
			dead = true;
		}
		canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Pure stun for the given number of seconds, with no damage. Overlapping stuns are not merged:
    /// the first wait to finish clears stunned and canMove.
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
    /// Freeze time accumulates, so two 2-second freezes leave 4 seconds, and any burn is put out.
    /// Until Update thaws the enemy, frozen doubles incoming damage and routes kills to
    /// DeathFrozen.
    /// </summary>
    public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
		burnTime = 0;
	}

    #endregion

    #region Attack

    /// <summary>
    /// Plays at most one attack cycle per cooldown. The cooldown is claimed first, movement stops,
    /// and isAttacking replaces the walk animation. Then each type block steps through its frames
    /// one wait apart and calls its attack method on one frame. The blocks are separate ifs checked
    /// in order, and each re-reads the distance after any earlier block has finished. A frame is
    /// drawn only while the enemy is alive and not stunned, but the waits and the attack calls go
    /// ahead, and the attack methods do their own checks.
    /// </summary>
    public virtual IEnumerator AttackSprites()
    {

        // Setting attackTime before any yield makes every other start during the cooldown fall
        // straight through to the final yield.
        if (Time.time > attackTime && !dead)
        {
            // canShoot is re-armed here, which lets Attack's projectile or spawn branch fire once
            // in this cycle.
            canMove = false;
            canShoot = true;
            isAttacking = true;
            attackTime = Time.time + attackRepeatTime;
            #region eyebat
            // Eyebat: seven frames, with Attack on the fifth, while the player is inside
            // attackRangedRange. Update also requires attackRange before it starts this coroutine
            // at all.
            if (attackSprites.Length == 7 && !stunned && !dead && eyebat 
				&& Vector3.Distance(Target.position, transform.position) < attackRangedRange)
            {
                // Wind up
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
                yield return new WaitForSeconds(frameRate/100/3);

                // Shoot
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
                yield return new WaitForSeconds(frameRate/100 / 3);

                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
                yield return new WaitForSeconds(frameRate/100 / 3);

                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
                yield return new WaitForSeconds(frameRate/100 / 3);

                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
                Attack();
                yield return new WaitForSeconds(frameRate/100 / 3);

                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
                yield return new WaitForSeconds(frameRate/100 / 3);

                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
            }
            #endregion eyebat
            #region eater
            // Eater melee: sixteen frames with Attack on the seventh, only for eaters with both
            // attacks and the player inside attackMeleeRange.
            if (attackSprites.Length == 16 && !stunned && !dead && eater && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
            {
                // Attack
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
                Attack();
                yield return new WaitForSeconds(frameRate / 100 / 3);
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
                yield return new WaitForSeconds(frameRate / 100 / 3);
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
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
                yield return new WaitForSeconds(frameRate / 100 / 3);
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
                yield return new WaitForSeconds(frameRate / 100 / 3);
                if (!dead && !stunned) spriteRenderer.sprite = attackSprites[15];
            }
            #endregion
            #region eater second attack

            // Eater ranged: lays a worm egg on the tenth of twelve frames while monsterList holds
            // fewer than three children and the player is between the melee and ranged ranges.
            // layEggWorm adds the new child, so three eggs fill the list.
            if (attackSpritesSecondAttack.Length == 12 && !stunned && !dead && eater && monsterList.Count < 3 && hasBothAttacks && Vector3.Distance(Target.position, transform.position) > attackMeleeRange && Vector3.Distance(Target.position, transform.position) < attackRangedRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);

				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);

				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);

				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				layEggWorm ();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
			}
			#endregion
			#region tapeworm
			// Tapeworm: 26 frames inside attackRange, with Attack on the fourteenth.
			if (attackSprites.Length == 26 && !stunned && !dead && tapeWorm && Vector3.Distance(Target.position, transform.position) < attackRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
				Attack ();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[17];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[18];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[19];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[20];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[21];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[22];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[23];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[24];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[25];
			}
			#endregion
			#region succubus
			// Succubus ranged: 15 frames, with Attack on the eighth, while the player is strictly
			// between the melee and ranged ranges.
			if (attackSprites.Length == 15 && !stunned && !dead && succubus && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
			}
			#endregion succubus
			#region succubus melee
			// Succubus melee: 10 frames from the second array, with Attack on the fourth. Because
			// the distance is re-read, both succubus blocks can run in one cycle if the player
			// closes to melee range during the ranged frames.
			if (attackSpritesSecondAttack.Length == 10 && !stunned && !dead && succubus && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				Attack ();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
			}
			#endregion succubus melee
			#region hellguard
			// Hellguard ranged: 10 frames with Attack on the eighth. The melee block below uses a
			// 16-frame second array with Attack on the seventh.
			if (attackSprites.Length == 10 && !stunned && !dead && hellguard && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
			}
			if (attackSpritesSecondAttack.Length == 16 && !stunned && !dead && hellguard && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[12];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[13];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[14];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[15];
			}
			#endregion hellguard
			#region hellguard damaged
			// Hellguard damaged: an 11-frame ranged sequence with Attack on the sixth, and a
			// 12-frame melee sequence below with Attack on the eighth.
			if (attackSprites.Length == 11 && !stunned && !dead && hellguardDamaged && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
			}
			if (attackSpritesSecondAttack.Length == 12 && !stunned && !dead && hellguardDamaged && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
			}
			#endregion hellguard damaged
			#region hellguard damaged heavy
			// Hellguard damaged heavy: a single 9-frame sequence inside attackRange with Attack on
			// the fifth. hasBothAttacks is not required.
			if (attackSprites.Length == 9 && !stunned && !dead && hellguardDamagedHeavy 
				&& Vector3.Distance (Target.position, transform.position) < attackRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				Attack ();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
			}
			#endregion hellguard damaged heavy
			#region incubus
			// Incubus ranged: on the sixth of 15 frames, AttackIncubus is started as its own
			// coroutine, so its four-shot burst runs alongside the remaining frames instead of
			// delaying them.
			if (attackSprites.Length == 15 && !stunned && !dead && incubus && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				StartCoroutine(AttackIncubus());
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
			}
			#endregion incubus
			#region incubus melee
			// Incubus melee: 12 frames from the second array, with Attack on the fourth.
			if (attackSpritesSecondAttack.Length == 12 && !stunned && !dead && incubus && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				Attack ();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
			}
			#endregion incubus melee
			#region incubus damaged
			// Incubus damaged: 31 frames, with AttackIncubusDamaged started on the seventh. Its
			// eleven shots, 0.1 seconds apart, run in parallel with the rest of the animation.
			// hasBothAttacks is not required.
			if (attackSprites.Length == 31 && !stunned && !dead && incubusDamaged 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				StartCoroutine(AttackIncubusDamaged());
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[17];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[18];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[19];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[20];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[21];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[22];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[23];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[24];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[25];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[26];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[27];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[28];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[29];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[30];
			}
			#endregion incubus damaged
			#region cybermon
			// Cybermon melee uses the 11-frame second array with Attack on the fifth. The ranged
			// block below uses 23 frames and fires AttackCybermon on the thirteenth.
			if (attackSpritesSecondAttack.Length == 11 && !stunned && !dead && cybermon && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
			}
			if (attackSprites.Length == 23 && !stunned && !dead && cybermon 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				AttackCybermon();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[17];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[18];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[19];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[20];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[21];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[22];
			}
			#endregion
			#region cybermon damaged
			// Cybermon damaged: melee only, 9 frames with Attack on the third.
			if (attackSprites.Length == 9 && !stunned && !dead && cybermonDamaged && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
			}
			#endregion cybermon damaged
			#region cybermon damaged heavy
			// These two blocks have no array-length checks, so attackSpritesSecondAttack must hold
			// at least 7 sprites and attackSprites at least 11.
			if (!stunned && !dead && cybermonDamagedHeavy && hasBothAttacks 
				&& Vector3.Distance (Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
			}
			if (!stunned && !dead && cybermonDamagedHeavy 
				&& Vector3.Distance (Target.position, transform.position) < attackRangedRange
				&& Vector3.Distance (Target.position, transform.position) > attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				AttackCybermon();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
			}
			#endregion
			#region hellhound
			// Hellhound: 11 frames inside attackRange, with Attack on the sixth.
			if (attackSprites.Length == 11 && !stunned && !dead && hellhound 
				&& Vector3.Distance (Target.position, transform.position) < attackRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
			}
			#endregion
			#region hellhound damaged
			// Hellhound damaged: 7 frames inside attackRange, with Attack on the fourth.
			if (attackSprites.Length == 7 && !stunned && !dead && hellhoundDamaged 
				&& Vector3.Distance (Target.position, transform.position) < attackRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
			}
			#endregion
			#region fatboy
			// Crawling fatboy: a 7-frame melee inside attackMeleeRange with Attack on the fourth.
			// This flag is separate from fatboy, which drives the egg sequences below.
			if (attackSprites.Length == 7 && !stunned && !dead && fatboyCrawling && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				// Wind up
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds (frameRate/100/3);
				
				// Attack
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds (frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/3);
				
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				Attack();
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/3);
				if (!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
			}
            #endregion
            // Egg laying is skipped once three children are tracked. The roll picks one of three
            // sequences with equal odds. If the chosen sequence has the wrong array length or the
            // player is outside attackRange, nothing is laid this cycle; another sequence is not
            // tried.
            if (fatboy && monsterList.Count < 3)
            {
                monsterToSpawn = Random.Range(0, 3);
                if (monsterToSpawn == 0)
                {
                    #region spawn a monster1
                    // Roll 0: 23 frames, then a worm egg that is added to monsterList.
                    if (attackSprites.Length == 23 && !stunned && !dead && fatboy 
						&& Vector3.Distance (Target.position, transform.position) < attackRange)
                    {
                        // Wind up
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        // Attack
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
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[15];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[16];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[17];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[18];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[19];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[20];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[21];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSprites[22];
                        layEggWorm();
                    }
                    #endregion monster1
                }
                if (monsterToSpawn == 1)
                {
                    #region spawn a monster2
                    // Roll 1: 12 frames from the second array, then an eater egg. It is linked
                    // through fatguyParent but not added to monsterList.
                    if (attackSpritesSecondAttack.Length == 12 && !stunned && !dead && fatboy 
						&& Vector3.Distance (Target.position, transform.position) < attackRange)
                    {
                        // Wind up
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        // Attack
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
                        layEggEater();
                    }
                    #endregion monster2
                }
                if (monsterToSpawn == 2)
                {
                    #region spawn a monster3
                    // Roll 2: 12 frames from the third array, then a hellhound egg, also linked
                    // through fatguyParent rather than monsterList.
                    if (attackSpritesThirdAttack.Length == 12 && !stunned && !dead && fatboy 
						&& Vector3.Distance (Target.position, transform.position) < attackRange)
                    {
                        // Wind up
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[0];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        // Attack
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[1];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[2];
                        yield return new WaitForSeconds(frameRate / 100 / 3);

                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[3];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[4];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[5];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[6];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[7];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[8];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[9];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[10];
                        yield return new WaitForSeconds(frameRate / 100 / 3);
                        if (!dead && !stunned) spriteRenderer.sprite = attackSpritesThirdAttack[11];
                        layEggHellhound();
                    }
                    #endregion monster3
                }
            }
            // Reached after whichever blocks ran, so movement and the walking animation resume
            // even when no block matched this enemy.
            isAttacking = false;
			canMove = true;
        }
		yield return null;
    }

    #endregion

	#region Death
    /// <summary>
    /// Instant shatter with no animation. Movement, physics and every collider are switched off, a
    /// perk mana soul and a loot roll may spawn, frozen particles play, the kill and experience are
    /// credited, and the body sprite is replaced with spriteNone. It runs synchronously, so callers
    /// set dead straight afterwards.
    /// </summary>
    public virtual void DeathFrozen()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody> ().isKinematic = true;
		spriteRenderer.material = materialFrozen;
		ai.enabled = false;
		fireLight.SetActive (false);
		GetComponent<Collider>().enabled = false;
		// Drop index and percent roll. dropPlus is indexed with the same number, so it needs at
		// least as many entries as drop.
		int rand = Random.Range(0, drop.Length);
		int rand2 = Random.Range (0, 100);

		// Loot chance doubles with the second perk and triples again when UnlockedGuns is 1, so 60
		// becomes 120 and then 360. Any value of 100 or more makes the drop certain, because rand2
		// is at most 99. The change is stored on the field itself.
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent (typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought () == 1)
			lootChance = lootChance * 2;
		if (FileBasedPrefs.GetInt ("UnlockedGuns", 0) == 1)
			lootChance = lootChance * 3;

        // The mana soul spawns at a fixed height of 1.5 and half a unit along z from the enemy,
        // the same spot as the loot.
        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
            Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

        if (rand2 < lootChance)
        {
            if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
                Instantiate(drop[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
            else
                Instantiate(dropPlus[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
        }

		if (additionalCollider != null)
			additionalCollider.SetActive (false);

		if (GetComponent(typeof(BoxCollider)) != null)
			GetComponent<BoxCollider>().enabled = false;

		if (GetComponent(typeof(CapsuleCollider)) != null)
			GetComponent<CapsuleCollider>().enabled = false;

		Instantiate (frozenParticle, transform.position, transform.rotation);
		// kills is a static counter shared by all enemies. Experience is a float drawn between
		// minExp and maxExp.
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM))).AddExp (Random.Range(minExp, maxExp));

		randomSound = frozenSound[Random.Range(0, frozenSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		spriteRenderer.sprite = spriteNone;
		spriteRenderer.material = materialNormal;
	}

    /// <summary>
    /// Explosive death. It disables the agent, spawns overkillParticles, and handles the perk soul,
    /// loot roll and experience like the other deaths, taking loot only from drop. It then plays 18
    /// overkill frames, so overkillSprites needs at least 18 entries. Colliders go off only after
    /// the animation, and no next stage is spawned.
    /// </summary>
    public virtual IEnumerator DeathOverkill()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody> ().isKinematic = false;
		ai.enabled = false;
		fireLight.SetActive (false);
		spriteRenderer.material = materialNormal;
		Instantiate(overkillParticles, transform.position, transform.rotation);
		int rand =  Random.Range(0, drop.Length);
		int rand2 = Random.Range (0, 100);

		// Only the perk doubling applies here, so 60 becomes 120, which guarantees a drop.
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent (typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought () == 1)
			lootChance = lootChance * 2;
        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
            Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

        if (rand2 < lootChance)
            Instantiate(drop[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
        
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM))).AddExp (Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(overkillSound);

		spriteRenderer.sprite = overkillSprites [0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [9];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [10];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [11];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [12];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [13];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [14];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [15];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [16];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites [17];
		yield return new WaitForSeconds(frameRate/100/3);
		// Physics and colliders are switched off only after the last frame, so the body keeps its
		// colliders throughout the animation.
		GetComponent<Rigidbody> ().isKinematic = true;

		if (additionalCollider != null)
			additionalCollider.SetActive (false);

		if (GetComponent (typeof(BoxCollider)) != null)
			GetComponent<BoxCollider>().enabled = false;
		
		if (GetComponent (typeof(CapsuleCollider)) != null)
			GetComponent<CapsuleCollider>().enabled = false;

		GetComponent<Collider>().enabled = false;
	}
    
    /// <summary>
    /// Fire death. Loot, soul and experience are handled like the other deaths, then 22 burnSprites
    /// frames play on the burning material, so burnSprites needs at least 22 entries. The normal
    /// material is restored on the last frame before the colliders are disabled.
    /// </summary>
    public virtual IEnumerator DeathBurn()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody> ().isKinematic = false;
		// The burning tint stays on through the whole animation and is only removed after the
		// final frame.
		spriteRenderer.material = materialBurning;

		ai.enabled = false;
		fireLight.SetActive (false);
		int rand =  Random.Range(0, drop.Length);
		int rand2 = Random.Range (0, 100);
		
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent (typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought () == 1)
			lootChance = lootChance * 2;
        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
            Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

        if (rand2 < lootChance)
            Instantiate(drop[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM))).AddExp (Random.Range(minExp, maxExp));
		randomSound = deathSound[Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);

		spriteRenderer.sprite = burnSprites [0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [9];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [10];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [11];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [12];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [13];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [14];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [15];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [16];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [17];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [18];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [19];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [20];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites [21];
		spriteRenderer.material = materialNormal;
		GetComponent<Rigidbody> ().isKinematic = true;
		
		if (additionalCollider != null)
			additionalCollider.SetActive (false);
		
		if (GetComponent (typeof(BoxCollider)) != null)
			GetComponent<BoxCollider>().enabled = false;
		
		if (GetComponent (typeof(CapsuleCollider)) != null)
			GetComponent<CapsuleCollider>().enabled = false;
		
		GetComponent<Collider>().enabled = false;
	}

    /// <summary>
    /// Magic death. The main collider is disabled at once and the death material is shown over ten
    /// magicSprites frames. After that, the normal material returns and the remaining colliders are
    /// switched off. Loot, soul and experience follow the other deaths.
    /// </summary>
    public virtual IEnumerator DeathMagic()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody> ().isKinematic = false;
		// Unlike the other animated deaths, the main collider goes off before the animation
		// starts.
		GetComponent<Collider>().enabled = false;
		spriteRenderer.material = materialDeath;

		ai.enabled = false;
		int rand =  Random.Range(0, drop.Length);
		int rand2 = Random.Range (0, 100);
		
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent (typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought () == 1)
			lootChance = lootChance * 2;
        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
            Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

        if (rand2 < lootChance)
            Instantiate(drop[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM))).AddExp (Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);

		spriteRenderer.sprite = magicSprites [0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites [9];
		spriteRenderer.material = materialNormal;
		GetComponent<Rigidbody> ().isKinematic = true;

		if (additionalCollider != null)
			additionalCollider.SetActive (false);
		if (GetComponent (typeof(BoxCollider)) != null)
			GetComponent<BoxCollider>().enabled = false;
		if (GetComponent (typeof(CapsuleCollider)) != null)
			GetComponent<CapsuleCollider>().enabled = false;
		GetComponent<Collider>().enabled = false;
	}

    /// <summary>
    /// Normal death, and the only death routine that replaces staged enemies. Loot is rolled at
    /// half the chance, and however many dyingSprites exist are played. Physics and colliders are
    /// then shut down, and for the staged types the enemy spawns monsterNextStage where it stood
    /// and destroys itself.
    /// </summary>
    public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		GetComponent<Rigidbody> ().isKinematic = false;
		spriteRenderer.material = materialNormal;

		ai.enabled = false;
		fireLight.SetActive (false);
		int rand = UnityEngine.Random.Range(0, drop.Length);
		int rand2 = UnityEngine.Random.Range (0, 100);

        // While the spell book's insta-gib is active, the flag is set on this enemy, so the
        // overkill particles appear along with the normal dying frames.
        if (SCRIPT_SPELLBOOK.instaGibActive)
            gibOnDeath = true;

        if (gibOnDeath)
            Instantiate(overkillParticles, transform.position, transform.rotation);

        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent (typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought () == 1)
			lootChance = lootChance * 2;
        if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
            Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

        // Integer halving: 60 gives a 30 percent chance, 120 after the perk gives 60 percent, and
        // an odd value such as 45 gives 22.
        if (rand2 < lootChance / 2)
            Instantiate(drop[rand], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM))).AddExp (UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);

		// This loop adapts to the array length, so an empty dyingSprites just skips the animation.
		for (int i = 0; i < dyingSprites.Length; i++)
		{
			spriteRenderer.sprite = dyingSprites [i];
			yield return new WaitForSeconds(frameRate/100/3);
		}

		GetComponent<Rigidbody> ().isKinematic = true;
		if (additionalCollider != null)
			additionalCollider.SetActive (false);
		if (GetComponent (typeof(BoxCollider)) != null)
			GetComponent<BoxCollider>().enabled = false;
		if (GetComponent (typeof(CapsuleCollider)) != null)
			GetComponent<CapsuleCollider>().enabled = false;
		GetComponent<Collider>().enabled = false;

		// Replace with the next stage of the monster
		if (fatboy || hellhound || hellguard || hellguardDamaged || incubus || cybermon || cybermonDamaged)
		{
			// monsterNextStage must be assigned for these types. The new stage takes this enemy's
			// position and rotation before this object is destroyed.
			Instantiate(monsterNextStage, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	#endregion

	#region Hitscan

    /// <summary>
    /// Single shot from originRight. Its velocity is the normalized vector from originRight to the
    /// player's pivot, times projectileSpeed. It needs detection, sight and a visible player, and
    /// it plays shootSound[3], so shootSound needs at least four clips.
    /// </summary>
    public virtual void AttackCybermon()
	{
		Rigidbody clone = null;
		// direction simply holds originRight's world position and is used as the starting point of
		// the aim vector.
		float originX = originRight.position.x;
		float originY = originRight.position.y;
		Vector3 direction = new Vector3(originX, originY, originRight.position.z);
		if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - direction).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[3]);
			}
			canShoot = false;
		}
	}

    /// <summary>
    /// Spawns enemyToSpawn at spawnOrigin and records it in monsterList, whose size limits further
    /// egg laying. There is no distance or stun check here; the calling sequence decides when this
    /// runs.
    /// </summary>
    public virtual void layEggWorm()
	{
		object clone = null;
		clone = Instantiate (enemyToSpawn, spawnOrigin.position, spawnOrigin.rotation);
		monsterList.Add((GameObject)clone);
		randomSound = shootSound[Random.Range(0, shootSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		canShoot = false;
	}

    /// <summary>
    /// Spawns enemyToSpawn2 and links it back to this enemy through fatguyParent. The result of
    /// GetComponent is used directly, so the prefab must carry SCRIPT_ENEMY_EGG_SPAWN.
    /// </summary>
    public virtual void layEggEater()
	{
		GameObject clone = null;
		clone = Instantiate (enemyToSpawn2, spawnOrigin.position, spawnOrigin.rotation) as GameObject;
		clone.GetComponent<SCRIPT_ENEMY_EGG_SPAWN>().fatguyParent = this;
		randomSound = shootSound[Random.Range(0, shootSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		canShoot = false;
	}

    /// <summary>
    /// Same as layEggEater, but it spawns enemyToSpawn3, which must also carry
    /// SCRIPT_ENEMY_EGG_SPAWN.
    /// </summary>
    public virtual void layEggHellhound()
	{
		GameObject clone = null;
		clone = Instantiate (enemyToSpawn3, spawnOrigin.position, spawnOrigin.rotation) as GameObject;
		clone.GetComponent<SCRIPT_ENEMY_EGG_SPAWN>().fatguyParent = this;
		randomSound = shootSound[Random.Range(0, shootSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);
		canShoot = false;
	}

    /// <summary>
    /// Eleven-shot burst, 0.1 seconds apart, alternating between originLeft and originRight and
    /// starting and ending on the left. Detection, sight and visibility are checked once at the
    /// start. After that, each shot only needs the enemy to be alive and not stunned, and a skipped
    /// shot also skips its wait. shootSound needs at least one clip.
    /// </summary>
    public virtual IEnumerator AttackIncubusDamaged()
	{
		Rigidbody clone = null;
		// The aim origins are captured once, so each shot aims from where the muzzles were at the
		// start while spawning at their current positions. The player's position is read again for
		// every shot.
		Vector3 directionRight = new Vector3(originRight.position.x, originRight.position.y, originRight.position.z);
		Vector3 directionLeft = new Vector3(originLeft.position.x, originLeft.position.y, originLeft.position.z);
		if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionRight).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionRight).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionRight).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionRight).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionRight).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originLeft.position, originLeft.rotation) as Rigidbody;
				clone.velocity = (Target.position - directionLeft).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[0]);
				yield return new WaitForSeconds(.1f);
			}
			canShoot = false;
		}
	}

    /// <summary>
    /// Four shots from originRight, 0.1 seconds apart, using shootSound[3]. A shot skipped because
    /// of stun or death also skips its wait.
    /// </summary>
    public virtual IEnumerator AttackIncubus()
	{
		Rigidbody clone = null;
		// The aim origin is captured once; the player's position is read again for each shot.
		Vector3 direction = new Vector3(originRight.position.x, originRight.position.y, originRight.position.z);
		if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - direction).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[3]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - direction).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[3]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - direction).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[3]);
				yield return new WaitForSeconds(.1f);
			}
			if (!stunned && !dead)
			{
				clone = Instantiate(projectile, originRight.position, originRight.rotation) as Rigidbody;
				clone.velocity = (Target.position - direction).normalized * projectileSpeed;
				GetComponent<AudioSource>().PlayOneShot(shootSound[3]);
				yield return new WaitForSeconds(.1f);
			}
			canShoot = false;
		}
	}

    /// <summary>
    /// Delivers the actual hit after a shared check that the player is detected, in sight and
    /// visible, and that the enemy is not stunned, frozen or dead. Melee and hitscan damage reach
    /// the player through SendMessage("ApplyDamage") with a float between minDamage and maxDamage.
    /// The branch conditions are mutually exclusive on the shootsHitScan, isAbleToShoot,
    /// hasBothAttacks and spawnsEnemy flags and the distance bands, so at most one branch acts per
    /// call.
    /// </summary>
    public virtual void Attack()
    {
        if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
        {
            // Shoot Hitscan
            if (isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible     
                && !dead && shootsHitScan && isInLineOfSight)
            {
                // The hitscan branch has no range test of its own. The damage roll is a float, for
                // example between 2 and 6 under UnlockedGuns.
                Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
                randomSound = shootSound[Random.Range(0, shootSound.Length)];
                GetComponent<AudioSource>().PlayOneShot(randomSound);
            }

            // Shoot Melee attack
            if (Vector3.Distance (Target.position, transform.position) < attackRange && !isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible        
                && !dead && !shootsHitScan && !hasBothAttacks && !fatboy
				&& Target.position != transform.position)
            {
                // Enemies with the fatboy flag are excluded here. An enemy with only
                // fatboyCrawling set still qualifies.
                Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
                randomSound = shootSound[Random.Range(0, shootSound.Length)];
                GetComponent<AudioSource>().PlayOneShot(randomSound);
            }

            // Shoot Projectile
            if (Vector3.Distance (Target.position, transform.position) < attackRange && isAbleToShoot && canShoot && !stunned && !frozen 
				&& !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks
				&& Target.position != transform.position) {
				// Spawns at the enemy position raised by 0.4 and aims at the player raised by the
				// same 0.4, so the height difference is kept. An enemy at y 0 and a player at y 1
				// give a start of 0.4 and an aim point of 1.4. The position check above keeps the
				// aim vector from being zero.
				Rigidbody clone = null;
				float originX = transform.localPosition.x;
				float originY = transform.localPosition.y + 0.4f;
				Vector3 direction = new Vector3 (originX, originY, transform.localPosition.z);
				clone = Instantiate (projectile, direction, transform.rotation) as Rigidbody;
				clone.velocity = (Target.position + new Vector3 (0, 0.4f, 0) - direction).normalized * projectileSpeed;
				randomSound = shootSound [Random.Range (0, shootSound.Length)];
				GetComponent<AudioSource> ().PlayOneShot (randomSound);
				// Clearing canShoot limits this branch to one projectile per cycle until
				// AttackSprites re-arms it.
				canShoot = false;
			}

            // Shoot Melee Attack 2
            if (Vector3.Distance(Target.position, transform.position) < attackMeleeRange && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible   
                && !dead && !shootsHitScan && hasBothAttacks && Target.position != transform.position)
            {
                // Melee for two-attack enemies, used only inside attackMeleeRange. It does not
                // depend on canShoot, so Attack calls from several frames of one sequence would
                // each deal damage.
                Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
                randomSound = shootSound[Random.Range(0, shootSound.Length)];
                GetComponent<AudioSource>().PlayOneShot(randomSound);
            }

            // Shoot Projectile 2
            if (Vector3.Distance (Target.position, transform.position) > attackMeleeRange && Vector3.Distance (Target.position, transform.position) < attackRangedRange && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible       
                && !dead && !shootsHitScan && hasBothAttacks && !spawnsEnemy
				&& Target.position != transform.position) {
				// Same spawn height and aim offset as the single-attack projectile, used only in
				// the band between the melee and ranged ranges.
				Rigidbody clone = null;
				float originX = transform.localPosition.x;
				float originY = transform.localPosition.y + 0.4f;
				Vector3 direction = new Vector3 (originX, originY, transform.localPosition.z);
				clone = Instantiate (projectile, direction, transform.rotation) as Rigidbody;
				clone.velocity = (Target.position + new Vector3 (0, 0.4f, 0) - direction).normalized * projectileSpeed;
				randomSound = shootSound [Random.Range (0, shootSound.Length)];
				GetComponent<AudioSource> ().PlayOneShot (randomSound);
				canShoot = false;
			}

            // Spawn Enemy
            if (Vector3.Distance(Target.position, transform.position) > attackMeleeRange && Vector3.Distance(Target.position, transform.position) < attackRangedRange && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible       
                && !dead && !shootsHitScan && hasBothAttacks && spawnsEnemy && eater)
            {
                // The spawned enemy is not added to monsterList, so it does not count toward the
                // egg limit of three.
                Instantiate(enemyToSpawn, spawnOrigin.position, spawnOrigin.rotation);
                randomSound = shootSound[Random.Range(0, shootSound.Length)];
                GetComponent<AudioSource>().PlayOneShot(randomSound);
                canShoot = false;
            }
        }
    }

    #endregion
    public virtual void Main () { }
}
