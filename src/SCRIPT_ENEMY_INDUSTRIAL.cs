/*
 * Runs one navmesh enemy from detection to death. Start finds the player by tag and scales stats
 * from saved prefs. Update then raycasts toward the player each frame to set detection and line of
 * sight, steers the agent with a sideways weave, picks looping sprites, runs burn and freeze
 * timers and starts deaths. Damage comes in through the public Apply* methods, which lower health,
 * stun or freeze, and hand off to one of several death routines. Attacks run as the AttackSprites
 * coroutine, which plays a sprite sequence chosen by type flags and exact array lengths and fires
 * melee hits, projectiles or rail shots part way through. Shared fields such as dead, stunned,
 * frozen, canMove and isAttacking gate most steps, and dead, once set, stops Update and blocks a
 * second death.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

/// <summary>
/// One component drives every enemy variant; the type flags below select attack and death
/// behaviour, so a prefab is expected to set one of them and size its sprite arrays to match.
/// </summary>
[Serializable]
public class SCRIPT_ENEMY_INDUSTRIAL : MonoBehaviour
{
	/// <summary>
	/// Start overwrites this with the NavMeshAgent on the same object, so whatever the inspector
	/// holds is replaced.
	/// </summary>
	public NavMeshAgent ai;
	
	/// <summary>
	/// Default material, restored when burning or freezing ends and at the end of most death
	/// animations.
	/// </summary>
	public Material materialNormal;
	
	/// <summary>
	/// Applied by ApplyBurnDamage and kept through DeathBurn until its last frame.
	/// </summary>
	public Material materialBurning;
	
	/// <summary>
	/// Applied by ApplyFreeze; Update switches back to the normal material once freezeTime runs
	/// out, unless the enemy is burning.
	/// </summary>
	public Material materialFrozen;
	
	/// <summary>
	/// Used only by DeathMagic while its animation plays.
	/// </summary>
	public Material materialDeath;
	
	/// <summary>
	/// Random value in 0..1, re-rolled every moveTimerMax seconds; above 0.5 the chase offset goes
	/// to the enemy's right, below 0.5 to its left.
	/// </summary>
	public float moveValue;
	
	/// <summary>
	/// Seconds since moveValue was last re-rolled; reset to 0 when it reaches moveTimerMax.
	/// </summary>
	public float moveTimer;
	
	/// <summary>
	/// Re-roll interval, drawn once in Start between 0.1 and 0.6 seconds.
	/// </summary>
	public float moveTimerMax;
	
	/// <summary>
	/// Unit sideways offset added to the player position when setting the agent destination, which
	/// makes the enemy weave as it approaches.
	/// </summary>
	public Vector3 moveDirection;
	
	/// <summary>
	/// Type flags. Each attack branch in AttackSprites checks one flag, and most also check an
	/// exact attackSprites length. spider, walker, terminator, drone, bladebot and gundam die
	/// through the generic Death; all other types get the burn, frozen, magic or overkill animation
	/// that matches the killing damage.
	/// </summary>
	[Header("Type")]
	public bool soldier;
	
	public bool bladebot;
	
	public bool drone;
	
	public bool walker;
	
	public bool spider;
	
	/// <summary>
	/// Damaged variants are not in the generic-death list, so a killing blow routes them to the
	/// specific death animations.
	/// </summary>
	public bool spiderDamaged;
	
	public bool terminator;
	
	public bool terminatorDamaged;
	
	public bool grenadier;
	
	public bool gundam;
	
	public bool gundamDamaged;
	
	/// <summary>
	/// When set, every death routine spawns the explosion prefab at the enemy's position.
	/// </summary>
	public bool mechanical;
	
	/// <summary>
	/// When set, Death spawns monsterNextStage in place and destroys this object once the dying
	/// animation and collider shutdown finish; other death routines ignore it.
	/// </summary>
	public bool hasNextStage;

	public GameObject monsterNextStage;
	
	[Header("Stats")]
	public float health = 3;
	
	public float maxHealth;
	
	public TextMesh display;
	
	/// <summary>
	/// Once true, Update does nothing and every damage path skips its death branch, so an enemy
	/// dies at most once; each killing path sets it right after starting its death routine.
	/// </summary>
	public bool dead;
	
	/// <summary>
	/// Experience granted on death is a float drawn from minExp to maxExp inclusive.
	/// </summary>
	public float minExp = 1;
	
	public float maxExp = 3;
	
	/// <summary>
	/// Melee damage sent to the player is a float drawn between these bounds; Start doubles both
	/// under UnlockedGuns, so 1..3 becomes 2..6.
	/// </summary>
	public float minDamage = 1;
	
	public float maxDamage = 3;
	
	/// <summary>
	/// Seconds that must pass after first detection before Update will start an attack; it counts
	/// down only while detectedPlayer is true.
	/// </summary>
	public float timeBeforeAttack = 2f;

	[Header("Sounds")]
	public AudioClip[] hurtSound;

	public AudioClip[] deathSound;

	public AudioClip overkillSound;

	public AudioClip[] deathFrozen;

	public AudioClip[] detectedSound;

	/// <summary>
	/// Soldier and gundam shots always play element 0 and the gundam plasma shot plays element 1,
	/// so those types need at least two clips.
	/// </summary>
	public AudioClip[] shootSound;

	/// <summary>
	/// Scratch slot for the clip just picked; it carries no state between calls.
	/// </summary>
	AudioClip randomSound;

	/// <summary>
	/// Latches the detection sound so it plays and extends chaseRange only once per enemy.
	/// </summary>
	bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// Loop animations in Update take index (int)(Time.time * rate) % Length, so these arrays may
	/// be any nonzero length.
	/// </summary>
	public Sprite[] idleSprites;

	public Sprite[] walkingSprites;

	public Sprite[] dyingSprites;

	public Sprite[] overkillSprites;

	public GameObject overkillParticles;

	public Sprite[] magicSprites;

	public Sprite[] burnSprites;

	public Sprite[] attackSprites;

	/// <summary>
	/// The gundam's second attack runs only when this holds exactly 32 sprites.
	/// </summary>
	public Sprite[] attackSpritesSecondAttack;

	/// <summary>
	/// Played while stunned, except for gundam and gundamDamaged, which keep their current frame.
	/// </summary>
	public Sprite[] stunnedSprites;

	/// <summary>
	/// Shown after a frozen death, which leaves no corpse frame.
	/// </summary>
	public Sprite spriteNone;
	
	public GameObject frozenParticle;
	
	/// <summary>
	/// Used two ways: as frames per second for the looping animations, so 0.3 advances a frame
	/// about every 3.3 seconds, and divided by 100 and then by 2, 3 or 4 for coroutine frame waits,
	/// so 0.3/100/2 = 0.0015 seconds. A wait that short resumes on the next rendered frame, so
	/// those sequences advance one sprite per frame.
	/// </summary>
	public float frameRate = 0.3f;

	public GameObject bulletShell;

	public GameObject explosion;

	public GameObject burnParticles;

	public GameObject fireLight;

	[Header("Target Properties")]
	public RaycastHit hit;
	
	/// <summary>
	/// Set in Start from the object tagged Player; all distances, aiming, damage messages and
	/// rewards go through it.
	/// </summary>
	public Transform Target;
	
	[Header("Vision range Properties")]
	public float chaseRange = 15f;
	
	/// <summary>
	/// Within this distance melee types stop chasing, and attacks, terminator and gundam sequences
	/// and most Attack branches may fire.
	/// </summary>
	public float attackRange = 1.5f;
	
	/// <summary>
	/// For hasBothAttacks enemies, targets at this distance or closer get the melee hit and the
	/// primary repeat time; soldier, bladebot and drone sequences also require being closer than
	/// this.
	/// </summary>
	public float attackMeleeRange = 2f;

	/// <summary>
	/// Upper bound for the ranged half of hasBothAttacks and for walker, grenadier and spider
	/// sequences.
	/// </summary>
	public float attackRangedRange = 15f;

	[Header("Detection Properties")]
	public LayerMask layerMask;

	/// <summary>
	/// Set by sight, by any damage, stun or burn, and nothing in this class sets it back to false.
	/// </summary>
	public bool detectedPlayer;

	/// <summary>
	/// True only while the sight ray's first hit is the player inside chaseRange; the shooting
	/// loops stop as soon as it turns false.
	/// </summary>
	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	public bool hasBothAttacks;

	/// <summary>
	/// Marks a shooter: Attack fires projectiles instead of melee for these, and Update keeps
	/// calling chase even inside attackRange so shooters keep repositioning.
	/// </summary>
	public bool isAbleToShoot;

	/// <summary>
	/// Earliest Time.time at which AttackSprites may start a new attack; Start seeds it with a
	/// random 0..1 second offset.
	/// </summary>
	float attackTime;

	public int indexAttack;

	/// <summary>
	/// Cooldown added to Time.time each time an attack starts; under UnlockedGuns Start scales it
	/// to 0.6 of its value, but for hasBothAttacks enemies Update overwrites it every frame with
	/// the primary or secondary value.
	/// </summary>
	public float attackRepeatTime = 1f;

	public float primaryAttackRepeatTime = 1f;

	public float secondaryAttackRepeatTime = 3f;

	/// <summary>
	/// True while an attack sequence is playing; Update's walking animation and chase calls wait
	/// for it to clear.
	/// </summary>
	public bool isAttacking;

	[Header("Shooting Properties")]
	public bool shootsHitScan;

	/// <summary>
	/// Reset to true when an attack begins and cleared after a shot, so branches that check it fire
	/// at most once per sequence.
	/// </summary>
	public bool canShoot = true;

	/// <summary>
	/// projectile is used by spider, walker, soldier and generic shots; projectile2 by the gundam,
	/// terminator and damaged-terminator shots.
	/// </summary>
	public Rigidbody projectile;

	public Rigidbody projectile2;

	/// <summary>
	/// Launch speed in units per second along the normalized aim direction.
	/// </summary>
	public int projectileSpeed = 3;

	/// <summary>
	/// Spawn and aim points. Origin 1 and 2 serve the paired shots and plasma rails, and origin 3
	/// serves only the gundam's rapid fire.
	/// </summary>
	public Transform projectileOrigin1;

	public Transform projectileOrigin2;

	public Transform projectileOrigin3;

	/// <summary>
	/// Rail, muzzle and line renderer pairs drive the visuals of the gundam plasma shot, one pair
	/// per origin.
	/// </summary>
	public SCRIPT_RAIL_DECREASE plasmaRail1;

	public SCRIPT_RAIL_DECREASE plasmaRail2;

	public SCRIPT_MUZZLEFLASH muzzleRail1;

	public SCRIPT_MUZZLEFLASH muzzleRail2;

	public LineRenderer lineRenderer1;

	public LineRenderer lineRenderer2;

	public int chanceToHit = 100;

	[Header("Hit Properties")]
	public bool stunned;
	
	/// <summary>
	/// While frozen, incoming damage of every type is doubled and the agent is held still.
	/// </summary>
	public bool frozen;
	
	/// <summary>
	/// Seconds ApplyDamage and ApplyExplosiveDamage hold the stun, drawn once in Start between 0.1
	/// and 0.4.
	/// </summary>
	public float stunTime;
	
	/// <summary>
	/// Cleared by damage, stun and attack sequences; while false, chase does nothing and Update
	/// zeroes the agent velocity.
	/// </summary>
	public bool canMove = true;
	
	/// <summary>
	/// Recomputed each frame in Update from burnTime; a burning enemy whose health reaches zero
	/// dies through the burn path.
	/// </summary>
	public bool isBurning;
	
	/// <summary>
	/// Remaining burn seconds; hits add to it, water and freezing zero it, and it also scales the
	/// per-second burn damage.
	/// </summary>
	public float burnTime;
	
	/// <summary>
	/// Remaining freeze seconds; ApplyFreeze adds to it and burn damage zeroes it.
	/// </summary>
	public float freezeTime;
	
	/// <summary>
	/// Per-second burn factor set by the latest burn hit and reset to 1 once burning ends.
	/// </summary>
	public float burnDamage;

	/// <summary>
	/// Optional extra collider object, deactivated when the enemy dies.
	/// </summary>
	public GameObject additionalCollider;

	[Header("Loot Properties")]
	public GameObject[] drop;
	
	public GameObject[] dropPlus;

	/// <summary>
	/// Spawned on death when the player has perk 11.
	/// </summary>
	public GameObject manaSoul;

	/// <summary>
	/// Percent chance, compared against a roll of 0..99, so values of 100 or more always drop;
	/// Start raises it to 90 under UnlockedGuns and the perks can multiply it further.
	/// </summary>
	public int lootChance = 60;

	float attackRepeatTimeSlow;

	/// <summary>
	/// Runs once before the first Update. Target must be found here because Update and every attack
	/// read it without null checks.
	/// </summary>
	public virtual void Start()
	{
		// Needs an object tagged Player to exist at this moment; FindGameObjectWithTag returns
		// null otherwise and reading transform would throw.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ai = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		// The FastMonsters pref doubles the agent's configured speed, so 3.5 becomes 7.
		if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
		{
			ai.speed = ai.speed * 2;
		}
		spriteRenderer.material = materialNormal;
		attackRepeatTimeSlow = attackRepeatTime;
		// Each enemy gets its own re-roll interval for the weave direction.
		moveTimerMax = UnityEngine.Random.Range((float)0.1, (float)0.6);
		// Seeds the first attack time within the first second of play; timeBeforeAttack still has
		// to run out first.
		attackTime = UnityEngine.Random.Range(0f, 1f);
		// Per-enemy stun length for bullet and explosive hits.
		stunTime = UnityEngine.Random.Range((float)0.1, (float)0.4);
		// Any nonzero UnlockedGuns value hardens the enemy: health 3 becomes 6, damage 1..3
		// becomes 2..6, loot chance becomes 90, and a 1 second attack cooldown becomes 0.6.
		if ( FileBasedPrefs.GetInt("UnlockedGuns") != 0 )
		{
			health = health * 2;
			maxHealth = maxHealth * 2;
			lootChance = 90;
			minDamage = minDamage * 2;
			maxDamage = maxDamage * 2;
			attackRepeatTime = attackRepeatTime * 0.6f;
		}
	}

	/// <summary>
	/// Per-frame brain, run in a fixed order: sense the player, animate and move, start attacks,
	/// tick burn and freeze and resolve their deaths, then clamp health and pick idle or stunned
	/// frames.
	/// </summary>
	public virtual void Update()
	{
		// After death nothing here runs; the death routine alone handles the rest of the enemy's
		// life.
		if ( !dead )
		{
			// The ray starts at the enemy's local position and reaches at most chaseRange along
			// layerMask. A miss leaves hit without a transform, so the sight test below fails.
			Physics.Raycast(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is updated only while the player is inside chaseRange, not invisible, not
			// entering and the level is not complete, and while this enemy is not stunned.
			if ( !(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete )
			{
				// The player counts as seen only when it is the first thing the ray hits; any
				// blocking collider on layerMask in between means no line of sight.
				if (hit.transform == Target)
				{
					if ( !(Vector3.Distance(transform.position, Target.position) >= chaseRange) )
					{
						isInLineOfSight = true;
					}
					if ( !(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !detectedPlayer)
					{
						detectedPlayer = true;
					}
				}
				else
				{
					isInLineOfSight = false;
				}
			}
			// The pre-attack delay only counts down after detection, so an undetected enemy keeps
			// its full delay.
			if ( !(timeBeforeAttack <= 0) && detectedPlayer)
			{
				timeBeforeAttack = timeBeforeAttack - Time.deltaTime * 1;
			}
			// Leaving chaseRange drops line of sight even while stunned, when the block above is
			// skipped.
			if ( !(Vector3.Distance(transform.position, Target.position) <= chaseRange) )
			{
				isInLineOfSight = false;
			}
			if ( SCRIPT_PLAYER_SYSTEM.levelComplete )
			{
				isInLineOfSight = false;
			}
			// One-time alert on first sight: plays a random detection clip and widens chaseRange
			// by 10, so 15 becomes 25, which keeps the player in range as they back away.
			if ( !playingAudio && detectedPlayer && isInLineOfSight)
			{
				chaseRange = chaseRange + 10;
				randomSound = detectedSound[UnityEngine.Random.Range(0, detectedSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				playingAudio = true;
			}
			int index;
			int index2;
			// Walking and chasing happen only within chaseRange, after detection, and while not
			// frozen, attacking or stunned.
			if ( !(Vector3.Distance(transform.position, Target.position) >= chaseRange) && detectedPlayer && !frozen && !isAttacking && !stunned)
			{
				if (walker)
				{
					// Walkers animate at a fixed 8 frames per second; at Time.time 2.5 the index
					// is 20 modulo the walking array length.
					index = ((int)(Time.time * 8) % walkingSprites.Length);
					spriteRenderer.sprite = walkingSprites[index];
				}
				else
				{
					// Other types step at frameRate frames per second; with 0.3 the frame changes
					// roughly every 3.3 seconds.
					index2 = ((int)(Time.time * frameRate) % walkingSprites.Length);
					spriteRenderer.sprite = walkingSprites[index2];
				}
				if ( detectedPlayer )
				{
					// Melee types chase only while farther than attackRange, so they stop to
					// attack when close.
					if ( canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !(Vector3.Distance(Target.position, transform.position) <= attackRange) && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete )
					{
						chase();
					}
					// Shooters chase regardless of distance, so they keep re-pathing even while
					// inside attackRange.
					if ( canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && isAbleToShoot && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete )
					{
						chase();
					}
				}
			}
			// Starts an attack sequence every qualifying frame. AttackSprites itself returns at
			// once until Time.time passes attackTime, so only one sequence begins per cooldown.
			if ( !(Vector3.Distance(Target.position, transform.position) >= attackRange) && detectedPlayer && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !dead && !(timeBeforeAttack > 0) && isInLineOfSight )
			{
				StartCoroutine(AttackSprites());
			}
			// For enemies with both attacks the cooldown follows distance: at or within
			// attackMeleeRange the primary time applies (default 1 s).
			if ( !(Vector3.Distance(Target.position, transform.position) > attackMeleeRange) && hasBothAttacks )
			{
				attackRepeatTime = primaryAttackRepeatTime;
			}
			// Between attackMeleeRange (exclusive) and attackRangedRange (inclusive) the secondary
			// time applies (default 3 s).
			if ( !(Vector3.Distance(Target.position, transform.position) > attackRangedRange) && !(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange) && hasBothAttacks )
			{
				attackRepeatTime = secondaryAttackRepeatTime;
			}
			// Re-rolls the weave side once moveTimer reaches moveTimerMax, then restarts the timer
			// from 0.
			moveTimer = moveTimer + Time.deltaTime * 1;
			if ( !(moveTimer < moveTimerMax) )
			{
				moveTimer = 0;
				moveValue = UnityEngine.Random.Range(0f, 1f);
			}
			// Burn tick. Damage per second is burnDamage times the remaining burnTime, so it fades
			// as the burn runs down. A single 3-point hit on a non-walker gives burnTime 3 and
			// burnDamage 3, which drains about 3*3*3/2 = 13.5 health over three seconds on top of
			// the direct 3.
			if ( !(burnTime <= 0) )
			{
				burnTime = burnTime - Time.deltaTime * 1;
				isBurning = true;
				fireLight.SetActive(true);
				health = health - burnDamage * burnTime * Time.deltaTime;
				if ( !isBurning )
				{
					isBurning = true;
					StartCoroutine(ApplyBurn());
				}
			}
			// When the burn runs out, the light goes off, the material returns to normal unless
			// frozen, and burnDamage returns to 1 for the next burn.
			if ( !(burnTime > 0) )
			{
				isBurning = false;
				fireLight.SetActive(false);
				if ( !frozen )
				{
					spriteRenderer.material = materialNormal;
				}
				burnTime = 0;
				burnDamage = 1;
			}
			// A burning enemy at zero health dies here, which also covers a burn hit that killed
			// before isBurning had been set.
			if ( !(health > 0) && isBurning && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					StartCoroutine(DeathBurn());
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
			}
			// Freeze countdown; frozen stays true for as long as freezeTime is positive.
			if ( !(freezeTime <= 0) )
			{
				freezeTime = freezeTime - Time.deltaTime * 1;
				frozen = true;
			}
			// Once thawed, the normal material comes back unless a burn is showing its own
			// material.
			if ( !(freezeTime > 0) )
			{
				frozen = false;
				if ( !isBurning )
				{
					spriteRenderer.material = materialNormal;
				}
				freezeTime = 0;
			}
			// A frozen enemy at zero health shatters here, or uses the generic death for the
			// listed types.
			if ( !(health > 0) && frozen && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					DeathFrozen();
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
			}
			// Clamps health so burn drain cannot push it below zero.
			if ( !(health > 0) )
			{
				health = 0;
			}
			int index3;
			// Idle frames are shown only before the enemy has ever detected the player, since
			// detectedPlayer is never cleared here.
			if ( !detectedPlayer && !dead && !frozen && !stunned && !isInLineOfSight )
			{
				index3 = ((int)(Time.time * frameRate) % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[index3];
			}
			int index4;
			// The stunned loop overrides whatever frame was picked above, because it is assigned
			// later in the same frame.
			if ( stunned && !dead && !gundam && !gundamDamaged )
			{
				index4 = ((int)(Time.time * frameRate) % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites[index4];
			}
			// Holds the agent still while it cannot move, is frozen, or is within 1.5 units of the
			// player, even though its destination may still be set.
			if ( !canMove || Vector3.Distance(Target.position, transform.position) <= 1.5f || frozen )
			{
				ai.velocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Water puts out fire: zeroing burnTime lets the next Update run the burn-end branch.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Water")
		{
			burnTime = 0;
		}
	}

	/// <summary>
	/// Aims both projectile origins at the player, then sends the agent to a point one unit to the
	/// left or right of the player, which produces a weaving approach.
	/// </summary>
	public virtual void chase()
	{
		if (projectileOrigin1)
		{
			projectileOrigin1.LookAt(Target.position);
		}
		if (projectileOrigin2)
		{
			projectileOrigin2.LookAt(Target.position);
		}
		if ( canMove && !dead && !frozen )
		{
			// Above 0.5 goes right and below 0.5 goes left; a value of exactly 0.5 keeps the
			// previous direction.
			if ( !(moveValue <= 0.5f) )
			{
				moveDirection = transform.right * 1f;
			}
			if ( !(moveValue >= 0.5f) )
			{
				moveDirection = -transform.right * 1f;
			}
			ai.destination = Target.position + moveDirection * 1f;
		}
	}

	/// <summary>
	/// Picks the weave side the same way as chase before setting the agent destination.
	/// </summary>
	public virtual void flee()
	{
		if ( canMove && !dead && !frozen )
		{
			if ( !(moveValue <= 0.5f) )
			{
				moveDirection = transform.right;
			}
			if ( !(moveValue >= 0.5f) )
			{
				moveDirection = -transform.right;
			}
			ai.destination = -Target.position + moveDirection;
		}
	}

	/// <summary>
	/// Plays one hurt clip, then clears isBurning after 0.4 seconds.
	/// </summary>
	public virtual IEnumerator ApplyBurn()
	{
        randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
	}

	/// <summary>
	/// Bullet-style hit that stuns for stunTime. Multipliers stack: 5 damage with the curse active
	/// becomes 10, and 20 if the enemy is also frozen. The Rigidbody is made non-kinematic for the
	/// stun and made kinematic again when the stun ends.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
        ((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( SCRIPT_CURSE.curseActive )
		{
			damage = damage * 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// Each hit widens chaseRange by 10 so the enemy keeps chasing from farther away.
		chaseRange = chaseRange + 10;
		if ( frozen )
		{
			damage = damage * 2;
		}
		health = health - damage;
		// Non-frozen killing blow: clears any burn and starts the generic death.
		if ( !(health > 0) && !dead && !frozen)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			// Death has already run up to its first wait inside StartCoroutine, so its setup is
			// done before dead becomes true.
			dead = true;
		}
		else
		{
			// Frozen killing blow: shatters or uses the generic death, then exits before the stun
			// wait, so the flags it set are never cleared.
			if ( !(health > 0) && frozen && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					DeathFrozen();
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
				yield break;
			}
			// The surviving enemy stays stunned and unable to move for stunTime, then recovers.
			yield return new WaitForSeconds(stunTime);
			canMove = true;
			stunned = false;		
			((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
	}

	/// <summary>
	/// Explosive hit with the same stun and multiplier rules as ApplyDamage, but a non-frozen kill
	/// plays the overkill death for the unlisted types; listed types use the generic death plus an
	/// overkill particle burst.
	/// </summary>
	public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
        ((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( SCRIPT_CURSE.curseActive )
		{
			damage = damage * 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		chaseRange = chaseRange + 10;
		if ( frozen )
		{
			damage = damage * 2;
		}
		health = health - damage;
		if ( !(health > 0) && !frozen && !dead )
		{
			isBurning = false;
			burnTime = 0;
			if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
			{
				StartCoroutine(DeathOverkill());
			}
			else
			{
				StartCoroutine(Death());
				Instantiate(overkillParticles, transform.position, transform.rotation);
			}
			dead = true;
		}
		else
		{
			if ( !(health > 0) && frozen && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					DeathFrozen();
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
				yield break;
			}
			yield return new WaitForSeconds(stunTime);
			canMove = true;
			stunned = false;		
			((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
	}

	/// <summary>
	/// Fire hit. It applies direct damage at once and queues a burn that Update drains, and it
	/// cancels any freeze. Walkers take a third of the burn: a 6-point hit adds 2 seconds with a
	/// factor of 2, while other types get 6 and 6.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if ( SCRIPT_CURSE.curseActive )
		{
			damage = damage * 2;
		}
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		// The freeze doubling is applied before the freeze is cleared below, so a fire hit on a
		// frozen enemy still counts double.
		if ( frozen )
		{
			damage = damage * 2;
		}
		if ( walker )
		{
			burnTime = burnTime + damage / 3;
			burnDamage = damage / 3;
		}
		else
		{
			burnTime = burnTime + damage;
			burnDamage = damage;
		}
		freezeTime = 0;
		randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		chaseRange = chaseRange + 10;
		// Direct damage uses the full multiplied amount even for walkers; only the burn timer and
		// factor are divided by 3.
		health = health - damage;
		// Death here needs isBurning, which Update sets. If this is the first burn hit, the kill
		// is left to Update's burning check on the next frame.
		if ( !(health > 0) && isBurning && !dead )
		{
			if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
			{
				StartCoroutine(DeathBurn());
			}
			else
			{
				StartCoroutine(Death());
			}
			dead = true;
		}
		else
		{
			if ( !(health > 0) && frozen && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					DeathFrozen();
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
			}
			else
			{
				// There is no stun wait, so movement and stun are restored before this method
				// returns.
				canMove = true;
				stunned = false;			
			}
		}
	}

	/// <summary>
	/// Magic hit using the same curse and freeze doubling. A kill plays the magic death for the
	/// unlisted types and the generic death otherwise.
	/// </summary>
	public virtual void ApplyMagicDamage(float damage)
	{
		if ( SCRIPT_CURSE.curseActive )
		{
			damage = damage * 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		chaseRange = chaseRange + 10;
		if ( frozen )
		{
			damage = damage * 2;
		}
		health = health - damage;
		if ( !(health > 0) && !dead )
		{
			if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
			{
				StartCoroutine(DeathMagic());
			}
			else
			{
				StartCoroutine(Death());
			}
			dead = true;
		}
		else
		{
			if ( !(health > 0) && frozen && !dead )
			{
				if ( !spider && !walker && !terminator && !drone && !bladebot && !gundam )
				{
					DeathFrozen();
				}
				else
				{
					StartCoroutine(Death());
				}
				dead = true;
			}
			// Stun and movement are restored before the method returns, so a surviving enemy is
			// not held in place.
			canMove = true;
			stunned = false;
		}
	}

	/// <summary>
	/// Timed stun without damage. Callers choose the length, and the enemy also becomes alerted.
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
	/// Freezes are additive: two 2-second freezes give 4 seconds. Freezing also ends any burn at
	/// once.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
        frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime = freezeTime + time;
		burnTime = 0;
	}

	/// <summary>
	/// One attack sequence. It runs only after the cooldown and then tries every type block in
	/// order; a block runs when its flag, sprite count and distance band all match, and blocks can
	/// run back to back if several match. Each frame step is skipped once the enemy is dead or
	/// stunned, and the shot call sits at a fixed frame of each block.
	/// </summary>
	public virtual IEnumerator AttackSprites()
	{
		// Calls that arrive before attackTime do nothing, which is what lets Update start this
		// every frame.
		if ( UnityEngine.Time.time > attackTime && !dead )
		{
			canMove = false;
			canShoot = true;
			isAttacking = true;
			// Booking the next allowed time at the start means the cooldown runs alongside the
			// animation rather than after it.
			attackTime = UnityEngine.Time.time + attackRepeatTime;
			//SOLDIER
			if( attackSprites.Length == 18 && !stunned && !dead && soldier && Vector3.Distance(Target.position, transform.position) < attackMeleeRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				// 0.3/100/2 = 0.0015 seconds, shorter than a frame, so each step lasts about one
				// rendered frame.
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				if( !dead && !stunned ) ShootProjectileSoldier();
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				if( !dead && !stunned ) ShootProjectileSoldier();
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[11];
				if( !dead && !stunned ) ShootProjectileSoldier();
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[17];
			}
			//BLADEBOT
			if( attackSprites.Length == 19 && !stunned && !dead && bladebot && Vector3.Distance(Target.position, transform.position) < attackMeleeRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[17];
			}
			//DRONE
			if( attackSprites.Length == 11 && !stunned && !dead && drone && Vector3.Distance(Target.position, transform.position) < attackMeleeRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
			}
			//WALKER
			if( attackSprites.Length == 8 && !stunned && !dead && walker && Vector3.Distance(Target.position, transform.position) < attackRangedRange && Vector3.Distance(Target.position, transform.position) > 5 )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
			}
			//GRENADIER
			if( attackSprites.Length == 16 && !stunned && !dead && grenadier && Vector3.Distance(Target.position, transform.position) < attackRangedRange && Vector3.Distance(Target.position, transform.position) > 5 )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[15];
			}
			//SPIDER
			if( attackSprites.Length == 11 && !stunned && !dead && spider && Vector3.Distance(Target.position, transform.position) < attackRangedRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				AttackSpider();
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
			}
			//SPIDER DAMAGED
			if( attackSprites.Length == 11 && !stunned && !dead && spiderDamaged && Vector3.Distance(Target.position, transform.position) < attackRangedRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[6];
				AttackSpiderDamaged();
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[10];
			}
			//TERMINATOR
			if ( !stunned && !dead && terminator && Vector3.Distance(Target.position, transform.position) < attackRange )
			{
				for (int i = 0; i < attackSprites.Length - 3; i += 1)
				{
					if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[i];
					yield return new WaitForSeconds(frameRate/100/2);
					if ( i == 13 )
					{
						yield return StartCoroutine(TerminatorShootingLoop());
					}
					if ( frozen )
					{
						break;
					}
				}
			}
			//TERMINATOR DAMAGED
			if ( !stunned && !dead && terminatorDamaged && Vector3.Distance(Target.position, transform.position) < attackRange )
			{
				for (int i = 0; i < attackSprites.Length - 3; i += 1)
				{
					if( !dead && !stunned ) spriteRenderer.sprite = attackSprites[i];
					yield return new WaitForSeconds(frameRate/100/2);
					if ( i == 12 )
					{
						yield return StartCoroutine(TerminatorShootingLoopDamaged());
					}
					if ( frozen )
					{
						break;
					}
				}
			}
			// One roll picks the gundam attack. Above 0.4 plays the first and below 0.5 the
			// second, so a roll of 0.45 plays both in turn, 0.3 only the second and 0.7 only the
			// first.
			float random = UnityEngine.Random.Range(0f, 1f);
			//GUNDAM
			if ( random > 0.4f && !stunned && !dead && gundam && Vector3.Distance(Target.position, transform.position) < attackRange )
			{
				// The gundam's first attack runs its rapid-fire loop before showing frame 9 and
				// then finishes the remaining frames, leaving out the last three.
				for (int i = 0; i < attackSprites.Length - 3; i += 1)
				{
					if ( i == 9 )
					{
						yield return StartCoroutine(GundamShootingLoop());
					}
					if( !dead )
					{
						spriteRenderer.sprite = attackSprites[i];
						yield return new WaitForSeconds(frameRate/100/2);
					}
					if ( frozen )
					{
						break;
					}
				}
			}
			// The gundam's second attack needs exactly 32 frames. The plasma shot starts at frame
			// 10 and runs its own 0.3 second wind-up while the animation continues.
			if( random < 0.5f && attackSpritesSecondAttack.Length == 32 && !stunned && !dead && gundam && Vector3.Distance(Target.position, transform.position) < attackRange )
			{
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[6];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[10];
				StartCoroutine(ShootPlasmaProjectileGundam());
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[11];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[12];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[13];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[14];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[15];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[16];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[17];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[18];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[19];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[20];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[21];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[22];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[23];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[24];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[25];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[26];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[27];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[28];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[29];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[30];
				yield return new WaitForSeconds(frameRate/100/2);
				if( !dead && !stunned ) spriteRenderer.sprite = attackSpritesSecondAttack[31];
			}
			//GUNDAM DAMAGED
			if ( !dead && gundamDamaged && Vector3.Distance(Target.position, transform.position) < attackRange )
			{
				for (int i = 0; i < attackSprites.Length; i += 1)
				{
					if ( i == 0 )
					{
						yield return StartCoroutine(GundamDamagedShooting());
					}
					if( !dead )
					{
						spriteRenderer.sprite = attackSprites[i];
						yield return new WaitForSeconds(frameRate/100/2);
					}
					if ( frozen )
					{
						break;
					}
				}
			}
			// Releases movement and attack state after whichever blocks ran; if none matched, this
			// happens in the same frame the sequence started.
			isAttacking = false;
			canMove = true;
		}
	}

	/// <summary>
	/// Rapid fire for the damaged gundam: up to 25 cycles of frames 0 to 3 with one shot per cycle.
	/// It stops early when the enemy dies, freezes or loses sight. Each wait is 0.3/100/4 = 0.00075
	/// seconds, so a full run lasts about 100 frames.
	/// </summary>
	public virtual IEnumerator GundamDamagedShooting()
	{
		for (int i = 0; i < 25; i += 1)
		{
			spriteRenderer.sprite = attackSprites[0];
			ShootProjectileGundam();
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[1];
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[2];
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[3];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
		}
	}

	/// <summary>
	/// Rapid fire for the gundam's first attack: up to 25 single shots cycling frames 16 to 19,
	/// with the same early-stop rules.
	/// </summary>
	public virtual IEnumerator GundamShootingLoop()
	{
		for (int i = 0; i < 25; i += 1)
		{
			spriteRenderer.sprite = attackSprites[16];
			ShootProjectileGundam();
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[17];
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[18];
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			yield return new WaitForSeconds(frameRate/100/4);
			spriteRenderer.sprite = attackSprites[19];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
		}
	}

	/// <summary>
	/// Terminator barrage: up to 20 cycles over frames 27 to 29. Each ShootProjectile call fires
	/// two projectiles, so a full run sends 40.
	/// </summary>
	public virtual IEnumerator TerminatorShootingLoop()
	{
		for (int i = 0; i < 20; i += 1)
		{
			spriteRenderer.sprite = attackSprites[27];
			ShootProjectile();
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			spriteRenderer.sprite = attackSprites[28];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			spriteRenderer.sprite = attackSprites[29];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
		}
	}

	/// <summary>
	/// Damaged terminator barrage: up to 20 single shots over frames 26 to 28.
	/// </summary>
	public virtual IEnumerator TerminatorShootingLoopDamaged()
	{
		for (int i = 0; i < 20; i += 1)
		{
			spriteRenderer.sprite = attackSprites[26];
			ShootProjectileTerminatorDamaged();
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			spriteRenderer.sprite = attackSprites[27];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
			spriteRenderer.sprite = attackSprites[28];
			yield return new WaitForSeconds(frameRate/100/4);
			if ( dead || frozen || !isInLineOfSight )
			{
				break;
			}
		}
	}

	/// <summary>
	/// Fires one projectile from origin 1 straight at the player. From (0,1,0) toward (3,1,4) the
	/// direction is (0.6,0,0.8), so the default speed 3 gives a velocity of (1.8,0,2.4).
	/// </summary>
	public virtual void ShootProjectileSoldier()
	{
		Rigidbody cloneProjectile = null;
		projectileOrigin1.LookAt(Target);
		Vector3 spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		cloneProjectile = (Rigidbody)Instantiate(projectile, projectileOrigin1.position, projectileOrigin1.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
		randomSound = shootSound[0];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// Marks the shot as spent for this sequence; AttackSprites sets canShoot back to true when
		// the next attack starts.
		canShoot = false;
	}

	/// <summary>
	/// Gundam rapid-fire shot: same aiming as the soldier shot but from origin 3 using projectile2.
	/// </summary>
	public virtual void ShootProjectileGundam()
	{
		Rigidbody cloneProjectile = null;
		projectileOrigin3.LookAt(Target);
		Vector3 spawnPosition = new Vector3(projectileOrigin3.position.x, projectileOrigin3.position.y, projectileOrigin3.position.z);
		cloneProjectile = (Rigidbody)Instantiate(projectile2, projectileOrigin3.position, projectileOrigin3.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
		randomSound = shootSound[0];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}

	/// <summary>
	/// Twin plasma rails. The forward directions of both origins are read first and the rays are
	/// cast 0.3 seconds later from the origins' then-current positions, so the aim is fixed at the
	/// wind-up. Each collider hit gets an explosion and an ApplyDamage message of 20, without the
	/// curse or freeze multipliers.
	/// </summary>
	public virtual IEnumerator ShootPlasmaProjectileGundam()
	{
        int damage = 20;

        var hit1 = default(RaycastHit);
		var hit2 = default(RaycastHit);
		Vector3 direction1 = projectileOrigin1.transform.forward;
		var direction2 = projectileOrigin2.transform.forward;
		// The wind-up lets the rails line up with frame 10 of the second attack.
		yield return new WaitForSeconds(0.3f);
		Physics.Raycast(projectileOrigin1.transform.position, direction1, out hit1, 1000f, layerMask);
		Physics.Raycast(projectileOrigin2.transform.position, direction2, out hit2, 1000f, layerMask);
		lineRenderer1.SetPosition(0, projectileOrigin1.position);
		lineRenderer1.SetPosition(1, hit1.point);
		lineRenderer2.SetPosition(0, projectileOrigin2.position);
		lineRenderer2.SetPosition(1, hit2.point);
		plasmaRail1.PlayRail();
		plasmaRail2.PlayRail();
		muzzleRail1.PlayMuzzle();
		muzzleRail2.PlayMuzzle();
		// Only a ray that struck a collider produces an explosion and damage. DontRequireReceiver
		// lets it hit walls and props without logging an error.
		if (!RuntimeServices.EqualityOperator(hit1, null) && hit1.collider != null)
		{
			UnityEngine.Object.Instantiate(explosion, hit1.point, projectileOrigin1.rotation);
			hit1.collider.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		if (!RuntimeServices.EqualityOperator(hit2, null) && hit2.collider != null)
		{
			UnityEngine.Object.Instantiate(explosion, hit2.point, projectileOrigin2.rotation);
			hit2.collider.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(shootSound[1]);
	}

	/// <summary>
	/// Paired shot: one projectile2 from each of origins 1 and 2, each aimed from its own spawn
	/// point at the player; both clones take origin 1's rotation.
	/// </summary>
	public virtual void ShootProjectile()
	{
		Rigidbody cloneProjectile = null;
		Vector3 spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		Vector3 spawnPosition2 = new Vector3(projectileOrigin2.position.x, projectileOrigin2.position.y, projectileOrigin2.position.z);
		cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile2, projectileOrigin1.position, projectileOrigin1.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
		cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile2, projectileOrigin2.position, projectileOrigin1.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition2).normalized * (float)projectileSpeed;
		randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}

	/// <summary>
	/// Single projectile2 shot from origin 1 for the damaged terminator barrage.
	/// </summary>
	public virtual void ShootProjectileTerminatorDamaged()
	{
		Rigidbody cloneProjectile = null;
		Vector3 spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile2, projectileOrigin1.position, projectileOrigin1.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
		randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}

	/// <summary>
	/// Spider twin shot from origins 1 and 2. It fires only within attackRange, for shooters that
	/// still have canShoot, are not hitscan and do not have both attacks, and only when the spider
	/// flag is set.
	/// </summary>
	public virtual void AttackSpider()
	{
		Rigidbody cloneProjectile = null;
		Vector3 spawnPosition = Vector3.zero;
		Vector3 spawnPosition2 = Vector3.zero;
		if ( projectileOrigin1 != null )
		{
			spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		}
		if ( projectileOrigin2 != null )
		{
			spawnPosition2 = new Vector3(projectileOrigin2.position.x, projectileOrigin2.position.y, projectileOrigin2.position.z);
		}
		if ( !(Vector3.Distance(Target.position, transform.position) >= attackRange) && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks && spider )
		{
			cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin1.position, projectileOrigin1.rotation);
			cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
			cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin2.position, projectileOrigin2.rotation);
			cloneProjectile.velocity = (Target.position - spawnPosition2).normalized * (float)projectileSpeed;
			randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
			randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			canShoot = false;
		}
	}

	/// <summary>
	/// Damaged spider shot: fires one projectile from origin 1 every time it is called, with no
	/// range or state checks.
	/// </summary>
	public virtual void AttackSpiderDamaged()
	{
		Rigidbody cloneProjectile = null;
		Vector3 spawnPosition = Vector3.zero;
		if ( projectileOrigin1 != null )
		{
			spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		}
		cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin1.position, projectileOrigin1.rotation);
		cloneProjectile.velocity = (Target.position - spawnPosition).normalized * (float)projectileSpeed;
		randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}

	/// <summary>
	/// Hit resolution shared by bladebot, drone, walker and grenadier sequences. Nothing happens
	/// unless the player is detected, in sight and not invisible, and this enemy is alive,
	/// unstunned and unfrozen. Inside that, the branch is chosen by isAbleToShoot, hasBothAttacks,
	/// walker and distance.
	/// </summary>
	public virtual IEnumerator Attack()
	{
		Rigidbody cloneProjectile = null;
		// Generic projectiles spawn 0.4 above the enemy's local position and aim 0.4 above the
		// player's position.
		Vector3 offset = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z);
		Vector3 spawnPosition = Vector3.zero;
		Vector3 spawnPosition2 = Vector3.zero;
		if ( projectileOrigin1 != null )
		{
			spawnPosition = new Vector3(projectileOrigin1.position.x, projectileOrigin1.position.y, projectileOrigin1.position.z);
		}
		if ( projectileOrigin2 != null )
		{
			spawnPosition2 = new Vector3(projectileOrigin2.position.x, projectileOrigin2.position.y, projectileOrigin2.position.z);
		}
		if ( detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead )
		{
			// Pure melee within attackRange. SendMessage without options requires the player to
			// have an ApplyDamage receiver, and Unity logs an error if none exists.
			if ( !(Vector3.Distance(Target.position, transform.position) >= attackRange) && !isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks )
			{
				((Component)Target).SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
			// Generic single projectile for shooters that are not walkers, spiders or terminators.
			if ( !(Vector3.Distance(Target.position, transform.position) >= attackRange) && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks && !walker && !spider && !terminator )
			{
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, offset, Quaternion.identity);
				cloneProjectile.velocity = (Target.position + new Vector3(0, 0.4f, 0) - offset).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
			// Walker volley: four shots 0.1 seconds apart, two from each origin offset 0.2 up and
			// down. canShoot is only cleared after the fourth, so the whole volley counts as one
			// shot.
			if ( !(Vector3.Distance(Target.position, transform.position) >= attackRange) && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks && walker )
			{
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin1.position + new Vector3(0, 0.2f, 0), projectileOrigin1.rotation);
				// Integer Random.Range(-1,1) returns -1 or 0, so each aim point is shifted by up
				// to one unit toward negative x and z.
				cloneProjectile.velocity = (Target.position + new Vector3(UnityEngine.Random.Range(-1,1), 0, UnityEngine.Random.Range(-1,1)) - spawnPosition).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				yield return new WaitForSeconds(0.1f);
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin1.position + new Vector3(0, -0.2f, 0), projectileOrigin1.rotation);
				cloneProjectile.velocity = (Target.position + new Vector3(UnityEngine.Random.Range(-1,1), 0, UnityEngine.Random.Range(-1,1)) - spawnPosition).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				yield return new WaitForSeconds(0.1f);
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin2.position + new Vector3(0, 0.2f, 0), projectileOrigin2.rotation);
				cloneProjectile.velocity = (Target.position + new Vector3(UnityEngine.Random.Range(-1,1), 0, UnityEngine.Random.Range(-1,1)) - spawnPosition2).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				yield return new WaitForSeconds(0.1f);
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, projectileOrigin2.position + new Vector3(0, -0.2f, 0), projectileOrigin2.rotation);
				cloneProjectile.velocity = (Target.position + new Vector3(UnityEngine.Random.Range(-1,1), 0, UnityEngine.Random.Range(-1,1)) - spawnPosition2).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
			// Both-attacks melee at attackMeleeRange or closer; it ignores canShoot, so every call
			// lands a hit.
			if ( !(Vector3.Distance(Target.position, transform.position) >= attackMeleeRange) && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks )
			{
				((Component)Target).SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
			// Both-attacks ranged shot, only for distances above attackMeleeRange and below
			// attackRangedRange.
			if ( !(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange) && !(Vector3.Distance(Target.position, transform.position) >= attackRangedRange) && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks )
			{
				cloneProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, offset, Quaternion.identity);
				cloneProjectile.velocity = (Target.position + new Vector3(0, 0.4f, 0) - offset).normalized * (float)projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
		}
	}

	/// <summary>
	/// Frozen shatter death. Unlike the other deaths it runs at once with no animation: it drops
	/// loot, grants experience, spawns the frozen particle and hides the sprite.
	/// </summary>
	public virtual void DeathFrozen()
	{
        // Layer 2 is Unity's built-in Ignore Raycast layer, so from here on rays, including weapon
        // rays, pass through the body.
        gameObject.layer = 2;
		spriteRenderer.material = materialFrozen;
		ai.enabled = false;
		fireLight.SetActive(false);
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int index = UnityEngine.Random.Range(0, drop.Length);
		int index2 = UnityEngine.Random.Range(0, 100);
		// Perk 2 doubles the chance and UnlockedGuns equal to 1 triples it. From Start's 90, these
		// give 180 and then 540, so any roll of 0 to 99 drops.
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1 )
		{
			lootChance = lootChance * 3;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		// Roll from 0 to 99; loot drops when the roll is below lootChance.
		if ( index2 < lootChance )
		{
			// With UnlockedGuns the drop comes from dropPlus, using an index drawn from drop's
			// length.
			if ( FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0 )
			{
				Instantiate(drop[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
			else
			{
				Instantiate(dropPlus[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
		}
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		if ( ((BoxCollider)GetComponent(typeof(BoxCollider))) != null )
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ( ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))) != null )
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		Instantiate(frozenParticle, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathFrozen[UnityEngine.Random.Range(0, deathFrozen.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// The sprite is cleared first and then the material reset, so nothing of the frozen enemy
		// remains visible.
		spriteRenderer.sprite = spriteNone;
		spriteRenderer.material = materialNormal;
	}

	/// <summary>
	/// Explosive death for unlisted types. It sets up loot, experience, kill count and particles at
	/// once, then plays 18 overkill frames 0.001 seconds apart before shutting off physics and
	/// colliders.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
        gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( mechanical )
		{
			Instantiate(explosion, transform.position, transform.rotation);
			Instantiate(overkillParticles, transform.position, transform.rotation);
		}
		ai.enabled = false;
		fireLight.SetActive(false);
		spriteRenderer.material = materialNormal;
		Instantiate(overkillParticles, transform.position, transform.rotation);
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int index = UnityEngine.Random.Range(0, drop.Length);
		int index2 = UnityEngine.Random.Range(0, 100);
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		// Overkill uses the full lootChance, including the perk 2 doubling.
		if ( index2 < lootChance )
		{
			UnityEngine.Object.Instantiate(drop[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(overkillSound);
		spriteRenderer.sprite = overkillSprites[0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[9];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[10];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[11];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[12];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[13];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[14];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[15];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[16];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = overkillSprites[17];
		yield return new WaitForSeconds(frameRate/100/3);
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		if ( ((BoxCollider)GetComponent(typeof(BoxCollider))) != null )
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ( ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))) != null )
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		((Collider)GetComponent(typeof(Collider))).enabled = false;
	}

	/// <summary>
	/// Burn death: rewards are given at the start, then 22 burn frames play under the burning
	/// material, which is swapped back to normal on the last frame.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{
        gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( mechanical )
		{
			Instantiate(explosion, transform.position, transform.rotation);
			Instantiate(overkillParticles, transform.position, transform.rotation);
		}
		spriteRenderer.material = materialBurning;
		ai.enabled = false;
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		fireLight.SetActive(false);
		int index = UnityEngine.Random.Range(0, drop.Length);
		int index2 = UnityEngine.Random.Range(0, 100);
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if ( index2 < lootChance )
		{
			UnityEngine.Object.Instantiate(drop[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		spriteRenderer.sprite = burnSprites[0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[9];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[10];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[11];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[12];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[13];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[14];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[15];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[16];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[17];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[18];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[19];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[20];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = burnSprites[21];
		spriteRenderer.material = materialNormal;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		if ( ((BoxCollider)GetComponent(typeof(BoxCollider))) != null )
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ( ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))) != null )
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		((Collider)GetComponent(typeof(Collider))).enabled = false;
	}

	/// <summary>
	/// Magic death: explodes mechanical enemies, shows the death material during 10 magic frames,
	/// then restores the normal material and disables colliders.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
        gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( mechanical )
		{
			Instantiate(explosion, transform.position, transform.rotation);
		}
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		int index = UnityEngine.Random.Range(0, drop.Length);
		int index2 = UnityEngine.Random.Range(0, 100);
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if ( index2 < lootChance )
		{
			UnityEngine.Object.Instantiate(drop[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		spriteRenderer.sprite = magicSprites[0];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[1];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[2];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[3];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[4];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[5];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[6];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[7];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[8];
		yield return new WaitForSeconds(frameRate/100/3);
		spriteRenderer.sprite = magicSprites[9];
		spriteRenderer.material = materialNormal;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		if ( ((BoxCollider)GetComponent(typeof(BoxCollider))) != null )
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ( ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))) != null )
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		((Collider)GetComponent(typeof(Collider))).enabled = false;
	}

	/// <summary>
	/// Generic death used by the listed types and by any kill that has no matching special
	/// animation. It loops over dyingSprites of any length, and when a next stage is configured it
	/// replaces this enemy with it afterwards.
	/// </summary>
	public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if ( mechanical )
		{
			Instantiate(explosion, transform.position, transform.rotation);
			Instantiate(overkillParticles, transform.position, transform.rotation);
		}
		spriteRenderer.material = materialNormal;
		ai.enabled = false;
		fireLight.SetActive(false);
		int index = UnityEngine.Random.Range(0, drop.Length);
		int index2 = UnityEngine.Random.Range(0, 100);
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1 )
		{
			lootChance = lootChance * 2;
		}
		if ( ((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1 )
		{
			UnityEngine.Object.Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		// The generic death halves the loot chance with integer division: 60 gives a 30% drop, and
		// with perk 2 the 120 gives 60%.
		if ( index2 < lootChance/2 )
		{
			UnityEngine.Object.Instantiate(drop[index], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// Each dying frame waits frameRate/100/3 seconds, which is one rendered frame at the
		// default rate.
		for (int i = 0; i < dyingSprites.Length; i += 1)
		{
			spriteRenderer.sprite = dyingSprites[i];
			yield return new WaitForSeconds(frameRate/100/3);
		}
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if ( additionalCollider != null )
		{
			additionalCollider.SetActive(false);
		}
		if ( ((BoxCollider)GetComponent(typeof(BoxCollider))) != null )
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ( ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))) != null )
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		// The next stage spawns only after the dying animation and collider shutdown, at the same
		// position and rotation, and the old object is removed.
		if ( hasNextStage )
		{
			Instantiate(monsterNextStage,transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}


	public virtual void Main()
	{
	}
}
