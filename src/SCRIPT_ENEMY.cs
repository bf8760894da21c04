/*
 * Runs one enemy in a Unity scene. Each frame Update raycasts toward the Player-tagged object to
 * set detection and line of sight. It then steers a NavMeshAgent toward the player with a random
 * sideways offset, picks idle, walking or stunned sprite frames, and counts down the burn and
 * freeze timers. Once in range and past its start-up delay, Update starts AttackSprites, which
 * picks a per-type animation and calls Attack, mageSummon or mageShield on a set frame. The public
 * Apply* methods change health and the shared stunned, canMove and detectedPlayer flags. When
 * health runs out, one death routine rolls loot, grants experience and plays the matching
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
[Serializable()]
public class SCRIPT_ENEMY : MonoBehaviour
{
	/// <summary>
	/// Start replaces any Inspector value by fetching the NavMeshAgent on this object, and doubles
	/// its speed when the FastMonsters pref is 1.
	/// </summary>
	public NavMeshAgent ai;
	public Material materialNormal;
	public Material materialBurning;
	public Material materialFrozen;
	public Material materialDeath;
	/// <summary>
	/// Re-rolled in 0..1 every moveTimerMax seconds by Update. chase and flee put the offset to the
	/// right above 0.5 and to the left below 0.5. A roll of exactly 0.5 leaves the previous
	/// moveDirection in place.
	/// </summary>
	public float moveValue;
	/// <summary>
	/// Counts up by Time.deltaTime and wraps to 0 once it reaches moveTimerMax. Start sets
	/// moveTimerMax to a random 0.1–0.6 s, so each enemy changes strafe side on its own rhythm.
	/// </summary>
	public float moveTimer;
	public float moveTimerMax;
	/// <summary>
	/// A unit-length sideways vector from the enemy's transform.right. chase adds it to the player
	/// position, so the agent aims one unit beside the player rather than at it.
	/// </summary>
	public Vector3 moveDirection;
	[HeaderAttribute("Type")]
	public bool boss;
	public bool imp;
	public bool skeletonMelee;
	public bool skeletonMeleeShield;
	public bool skeletonRanged;
	public bool bat;
	public bool floater;
	public bool hangman;
	public bool hangmanDamaged;
	public bool wraithMelee;
	public bool wraithRanged;
	public bool mage;
	public bool mageDamaged;
	public bool spider;
	public bool spiderWinter;
	public bool iceCube;
	/// <summary>
	/// Read only by Death, the plain death path: after the dying animation it spawns
	/// monsterNextStage at the same position and rotation and destroys this object. The other death
	/// routines ignore it.
	/// </summary>
	public bool hasNextStage;
	[HeaderAttribute("Stats")]
	public float health = 3;
	public float maxHealth;
	public TextMesh display;
	public bool dead;
	/// <summary>
	/// Experience and damage are drawn with the float Random.Range, so any value in [min, max] can
	/// come out. Start doubles the damage bounds when UnlockedGuns is nonzero, so the defaults 1–3
	/// become 2–6.
	/// </summary>
	public float minExp = 1;
	public float maxExp = 3;
	public float minDamage = 1;
	public float maxDamage = 3;
	/// <summary>
	/// Counts down only after the player has been detected. Update does not start AttackSprites
	/// until it reaches 0, so with the default 2 the first attack comes at least 2 s after
	/// detection.
	/// </summary>
	public float timeBeforeAttack = 2;
	[HeaderAttribute("Sounds")]
	public AudioClip[] hurtSound;
	public AudioClip[] deathSound;
	public AudioClip overkillSound;
	public AudioClip[] deathFrozen;
	public AudioClip[] detectedSound;
	public AudioClip[] shootSound;
	AudioClip randomSound;
	/// <summary>
	/// Set once the detection sound has played, and nothing in this class clears it. The detection
	/// sound and its chaseRange bump therefore happen once per enemy.
	/// </summary>
	bool playingAudio;
	[HeaderAttribute("Sprites")]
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
	/// Used two ways. Looping animations use Time.time * frameRate as a frame counter, so 0.3
	/// advances one frame about every 3.3 s. Coroutine animations wait frameRate / 100 / 3 seconds
	/// per frame, which is 0.001 s at 0.3, so each step lasts about one rendered frame.
	/// </summary>
	public float frameRate = 0.3f;
	public GameObject explosion;
	public GameObject burnParticles;
	public GameObject fireLight;
	[HeaderAttribute("Target Properties")]
	public RaycastHit hit;
	/// <summary>
	/// Found in Start by the "Player" tag. Death routines read SCRIPT_MANAGER_PERKS and
	/// SCRIPT_PLAYER_SYSTEM from this object, and Attack sends "ApplyDamage" to it.
	/// </summary>
	public Transform Target;
	[HeaderAttribute("Vision range Properties")]
	public float chaseRange = 15f;
	/// <summary>
	/// attackRange gates starting an attack and the single-type hits in Attack. Enemies with
	/// hasBothAttacks instead split distance into bands: up to attackMeleeRange is melee, and from
	/// there out to attackRangedRange is ranged.
	/// </summary>
	public float attackRange = 1.5f;
	public float attackMeleeRange = 2f;
	public float attackRangedRange = 15f;
	[HeaderAttribute("Detection Properties")]
	public LayerMask layerMask;
	/// <summary>
	/// Latched true by the first sighting or by any Apply* call, and nothing in this class sets it
	/// back to false. Damage therefore wakes an enemy even when it never saw the player.
	/// </summary>
	public bool detectedPlayer;
	public bool isInLineOfSight;
	[HeaderAttribute("Attacking Properties")]
	public bool hasBothAttacks;
	/// <summary>
	/// Makes Update call chase even inside attackRange. Single-type enemies with it fire a
	/// projectile instead of dealing melee damage.
	/// </summary>
	public bool isAbleToShoot;
	/// <summary>
	/// Earliest Time.time at which AttackSprites may begin a new attack. Start seeds it with 0–1 s
	/// so enemies spawned together do not swing in step.
	/// </summary>
	float attackTime;
	public int indexAttack;
	/// <summary>
	/// Cooldown added to Time.time when an attack starts. With hasBothAttacks, Update overwrites it
	/// every frame with primaryAttackRepeatTime or secondaryAttackRepeatTime by distance band,
	/// replacing the 0.6 scale Start applied.
	/// </summary>
	public float attackRepeatTime = 1f;
	public float primaryAttackRepeatTime = 1f;
	public float secondaryAttackRepeatTime = 3f;
	/// <summary>
	/// True for the length of an attack animation. It keeps Update from drawing walking frames and
	/// keeps a second AttackSprites from starting.
	/// </summary>
	public bool isAttacking;
	[HeaderAttribute("Shooting Properties")]
	public bool shootsHitScan;
	/// <summary>
	/// Set true when each attack starts and cleared once a projectile spawns. Wraith branches call
	/// Attack twice per animation, so they spawn at most one projectile per attack but can land
	/// melee damage twice.
	/// </summary>
	public bool canShoot = true;
	public Rigidbody projectile;
	public Rigidbody projectile2;
	/// <summary>
	/// Projectile speed in units per second. Velocity points from 0.4 above the enemy toward 0.4
	/// above the player.
	/// </summary>
	public int projectileSpeed = 3;
	[HeaderAttribute("Hit Properties")]
	public bool stunned;
	public bool frozen;
	/// <summary>
	/// Start sets it to a random 0.1–0.4 s. ApplyDamage and ApplyExplosiveDamage hold the enemy
	/// stunned for this long.
	/// </summary>
	public float stunTime;
	public bool canMove = true;
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. It falls by deltaTime each frame, and the burn deals burnDamage *
	/// burnTime * deltaTime per frame. A burn started at burnTime 2 with burnDamage 2 deals about 2
	/// * 2² / 2 = 4 in total.
	/// </summary>
	public float burnTime;
	/// <summary>
	/// Seconds of freeze left. While it is positive Update keeps frozen true and the agent stays
	/// stopped.
	/// </summary>
	public float freezeTime;
	public float burnDamage;
	/// <summary>
	/// Turned off while the shield skeleton swings, so it needs to be assigned for that type, and
	/// turned back on if the enemy ends the swing alive and not stunned. Each death routine turns
	/// it off when it is assigned.
	/// </summary>
	public GameObject additionalCollider;
	public GameObject monsterNextStage;
	[HeaderAttribute("Loot Properties")]
	public GameObject[] drop;
	public GameObject[] dropPlus;
	public GameObject manaSoul;
	/// <summary>
	/// Percent chance compared with an int roll of 0–99, so 60 drops 60 % of the time and any value
	/// of 100 or more always drops. Perks and unlocks multiply it in the death routines.
	/// </summary>
	public int lootChance = 60;
	/// <summary>
	/// Holds attackRepeatTime as set in the Inspector, before Start applies the UnlockedGuns
	/// speed-up.
	/// </summary>
	float attackRepeatTimeSlow;
	/// <summary>
	/// Entries need a SCRIPT_ENEMY component. Update drops entries whose enemy is dead, and the
	/// mage attack branch runs only while fewer than 3 remain.
	/// </summary>
	public List<GameObject> monsterList = new List<GameObject>();
	/// <summary>
	/// One-time set-up: fetches components, applies global difficulty prefs and randomises
	/// per-enemy timings before the first Update.
	/// </summary>
	public virtual void Start()
	{
		ai = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		if(FileBasedPrefs.GetInt("FastMonsters", (int)0) == 1) ai.speed *= 2;
		spriteRenderer.material = materialNormal;
		// Copied before the UnlockedGuns block below so it keeps the unscaled cooldown.
		attackRepeatTimeSlow = attackRepeatTime;
		moveTimerMax = UnityEngine.Random.Range(0.1f, 0.6f);
		attackTime = UnityEngine.Random.Range(0f, 1f);
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
		// A scene without a Player-tagged object makes this throw, and nothing else here works
		// without Target.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		// When UnlockedGuns is nonzero, health and damage double, loot chance becomes 90 and
		// attacks come faster. Example: health 3 → 6, damage 1–3 → 2–6, cooldown 1 s → 0.6 s.
		if(FileBasedPrefs.GetInt("UnlockedGuns") != 0)
		{
			health *= 2;
			maxHealth *= 2;
			lootChance = 90;
			minDamage *= 2;
			maxDamage *= 2;
			attackRepeatTime *= 0.6f;
		}
	}
	/// <summary>
	/// Per-frame driver, and the only place that uses the burn and freeze timers. Its order
	/// matters: sight first, then movement and attack start, then animation, then status timers and
	/// status deaths, and last the health clamp and agent stop.
	/// </summary>
	public virtual void Update()
	{
		// isTrue is fixed at true, so comparing a flag with it just tests the flag.
		bool isTrue = true;
		int i;
		if(!dead)
		{
			if(mage)
			{
				// Keeps only living summoned enemies in the list so the mage's fewer-than-3 check
				// in AttackSprites counts live minions.
				for(i = 0; i < monsterList.Count; i++)
				{
					if(((SCRIPT_ENEMY)monsterList[i].GetComponent(typeof(SCRIPT_ENEMY))).dead) monsterList.RemoveAt(i);
				}
			}
			// Spiders cast from their pivot; other types cast from 0.4 units higher. The ray
			// points at the player, reaches up to chaseRange, and stores the first layerMask
			// collider it meets in hit.
			if(spider || spiderWinter) Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
			else Physics.Raycast(new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z), Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is tested only while the player is closer than chaseRange and is not
			// invisible, entering or done with the level, and while this enemy is not stunned.
			if(!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete)
			{
				// The ray's first hit must be the player's own transform; anything in between
				// counts as blocked.
				if(hit.transform == Target)
				{
					if(!(Vector3.Distance(transform.position, Target.position) >= chaseRange)) isInLineOfSight = true;
					if(!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !detectedPlayer) detectedPlayer = true;
				}
				else
				{
					isInLineOfSight = false;
				}
			}
			// The start-up delay only runs down after detection, so an enemy that has not noticed
			// the player keeps its full delay.
			if(!(timeBeforeAttack <= 0) && detectedPlayer) timeBeforeAttack -= Time.deltaTime * 1;
			// Losing range or finishing the level clears sight even on frames when the sight test
			// above was skipped.
			if(!(Vector3.Distance(transform.position, Target.position) <= chaseRange)) isInLineOfSight = false;
			if(SCRIPT_PLAYER_SYSTEM.levelComplete == isTrue) isInLineOfSight = false;
			// Runs on the first frame the enemy is both alerted and seeing the player. It plays
			// one detection clip and widens chaseRange by 10 so the enemy keeps the chase.
			if(!playingAudio && detectedPlayer == isTrue && isInLineOfSight == isTrue)
			{
				chaseRange += 10;
				randomSound = detectedSound[UnityEngine.Random.Range(0, detectedSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				playingAudio = true;
			}
			// Walking frames show while an alerted enemy is in range and not frozen, attacking or
			// stunned. Frame = floor(Time.time * frameRate) mod count; with Time.time 10,
			// frameRate 0.3 and 4 frames, that is 3.
			if(!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && detectedPlayer && !frozen && !isAttacking && !stunned)
			{
				i = (int)(Time.time * frameRate % walkingSprites.Length);
				spriteRenderer.sprite = walkingSprites[i];
				if(detectedPlayer)
				{
					// Normal chasers close in only while outside attackRange. Shooters also chase
					// through the second call, so they keep moving while firing. Both calls only
					// set the same destination.
					if(canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !(Vector3.Distance(Target.position, transform.position) <= attackRange) && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete) chase();
					if(canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && isAbleToShoot && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete) chase();
				}
			}
			// Tried every frame the conditions hold. AttackSprites ends at once unless attackTime
			// has passed and no attack is running, so the extra starts do nothing.
			if(!(Vector3.Distance(Target.position, transform.position) >= attackRange) && detectedPlayer && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !dead && !(timeBeforeAttack > 0) && isInLineOfSight) StartCoroutine(AttackSprites());
			// Distance picks the cooldown for dual-attack enemies. With melee 2 and ranged 15, a
			// player 1 away gives the primary time, 8 away gives the secondary, and 20 away leaves
			// it as it was.
			if(!(Vector3.Distance(Target.position, transform.position) > attackMeleeRange) && hasBothAttacks) attackRepeatTime = primaryAttackRepeatTime;
			if(!(Vector3.Distance(Target.position, transform.position) > attackRangedRange) && !(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange) && hasBothAttacks) attackRepeatTime = secondaryAttackRepeatTime;
			// Idle frames show while the enemy is unalerted, alive, unfrozen, unstunned and
			// without sight of the player.
			if(!detectedPlayer && !dead && !frozen && !stunned && !isInLineOfSight)
			{
				if(!skeletonMelee || !skeletonRanged)
				{
					i = (int)((Time.time * frameRate) % idleSprites.Length);
					spriteRenderer.sprite = idleSprites[i];
				}
			}
			// For skeletons and spiders this runs after the block above, so its ten-times-slower
			// idle frame is the one left on screen.
			if(!detectedPlayer && !dead && !frozen && !stunned && !isInLineOfSight)
			{
				if(skeletonMelee || skeletonRanged || spider)
				{
					i = (int)((Time.time * frameRate / 10) % idleSprites.Length);
					spriteRenderer.sprite = idleSprites[i];
				}
			}
			// Stunned frames override whatever the blocks above drew; ice cubes keep their current
			// sprite.
			if(stunned && !dead && !iceCube)
			{
				i = (int)(Time.time * frameRate % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites[i];
			}
			moveTimer += Time.deltaTime * 1;
			if(!(moveTimer < moveTimerMax))
			{
				moveTimer = 0;
				moveValue = UnityEngine.Random.Range(0f, 1f);
			}
			// Applies burn damage every frame while burnTime is positive and keeps the fire light
			// on. Because the damage scales with the remaining burnTime, it weakens as the burn
			// runs out.
			if(!(burnTime <= 0))
			{
				burnTime -= Time.deltaTime * 1;
				isBurning = true;
				if(!fireLight.activeSelf) fireLight.SetActive(true);
				health -= burnDamage * burnTime * Time.deltaTime;
				if(!isBurning)
				{
					isBurning = true;
					StartCoroutine(ApplyBurn());
				}
			}
			// When the burn ends, the burn state resets and burnDamage returns to 1. The normal
			// material comes back only if a freeze is not showing the frozen one.
			if(!(burnTime > 0))
			{
				isBurning = false;
				if(fireLight.activeSelf) fireLight.SetActive(false);
				if(!frozen) spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 1;
			}
			// A kill while burning plays the burn death. Setting dead here stops this frame's
			// freeze check and later frames from starting a second death.
			if(!(health > 0) && isBurning && !dead)
			{
				StartCoroutine(DeathBurn());
				dead = true;
			}
			// freezeTime is added to by ApplyFreeze and cleared by ApplyBurnDamage, so fire and
			// ice cancel each other.
			if(!(freezeTime <= 0))
			{
				freezeTime -= Time.deltaTime * 1;
				frozen = true;
			}
			if(!(freezeTime > 0))
			{
				frozen = false;
				// Restores the normal material only when a burn is not already showing the burning
				// one.
				if(!isBurning) spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}
			// A frozen enemy whose health has run out shatters at once through DeathFrozen, with
			// no death animation.
			if(!(health > 0) && frozen && !dead)
			{
				DeathFrozen();
				dead = true;
			}
			// Keeps health from going below 0 once an enemy is dead or dying.
			if(!(health > 0)) health = 0;
			// Zeroes the agent velocity whenever it may not move, is frozen, or is within a fixed
			// 1.5 units of the player, whatever attackRange is set to.
			if(!canMove || Vector3.Distance(Target.position, transform.position) <= 1.5f || frozen) ai.velocity = Vector3.zero;
		}
	}
	/// <summary>
	/// Touching a trigger tagged "Water" empties burnTime, so the next Update ends the burn and
	/// restores the material.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Water") burnTime = 0;
	}
	/// <summary>
	/// Points the agent at one unit to the left or right of the player, as chosen by moveValue.
	/// Regular re-rolls make the enemy weave as it closes in.
	/// </summary>
	public virtual void chase()
	{
		if(canMove && !dead && !frozen)
		{
			if(!(moveValue <= 0.5f)) moveDirection = transform.right * 1;
			if(!(moveValue >= 0.5f)) moveDirection = -transform.right * 1;
			ai.destination = Target.position + moveDirection * 1;
		}
	}
	/// <summary>
	/// Sets the destination to the player's position mirrored through the world origin, plus the
	/// same one-unit side offset that chase uses.
	/// </summary>
	public virtual void flee()
	{
		if(canMove && !dead && !frozen)
		{
			if(!(moveValue <= 0.5f)) moveDirection = transform.right;
			if(!(moveValue >= 0.5f)) moveDirection = -transform.right;
			if(!wraithMelee) ai.destination = -Target.position + moveDirection * 1;
			if(wraithMelee) ai.destination = -Target.position + moveDirection;
		}
	}
	/// <summary>
	/// Plays a random hurt clip, then clears isBurning 0.4 s later.
	/// </summary>
	public virtual IEnumerator ApplyBurn()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
	}
	/// <summary>
	/// A normal hit. The body turns non-kinematic so physics can shove it, and the enemy is stunned
	/// and alerted. Damage doubles under the curse and again if frozen, so 5 becomes 20 with both.
	/// A killing blow runs Death, or DeathFrozen if frozen; otherwise the enemy recovers after
	/// stunTime.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if(SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if(frozen) damage *= 2;
		health -= damage;
		if(!(health > 0) && !dead && !frozen)
		{
			// Clears burning so Update's burn-death check cannot start a second death animation
			// over this one.
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		else if(!(health > 0) && !dead && frozen)
		{
			DeathFrozen();
			dead = true;
		}
		else
		{
			// The enemy stays stunned and non-kinematic for stunTime, then regains movement. A hit
			// on an enemy already marked dead also ends up in this branch.
			yield return new WaitForSeconds(stunTime);
			canMove = true;
			stunned = false;
			((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
	}
	/// <summary>
	/// Works like ApplyDamage, but a killing blow that is not on a frozen enemy plays the overkill
	/// death with its particle burst.
	/// </summary>
	public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if(frozen) damage *= 2;
		health -= damage;
		// As in ApplyDamage, an enemy that is already dead is not killed again.
		if(!(health > 0) && !dead && !frozen)
		{
			isBurning = false;
			burnTime = 0;
			StartCoroutine(DeathOverkill());
			dead = true;
		}
		else if(!(health > 0) && !dead && frozen)
		{
			DeathFrozen();
			dead = true;
		}
		else
		{
			yield return new WaitForSeconds(stunTime);
			canMove = true;
			stunned = false;
			((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		}
	}
	/// <summary>
	/// Sets fire to the enemy. The damage is taken off health at once and also added to burnTime,
	/// and it becomes the new burnDamage. Example: damage 3 with 1 s of burn left gives burnTime 4
	/// and burnDamage 3. Any freeze is cancelled, and the stun set above is lifted again before
	/// returning if the enemy survives.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if(frozen) damage *= 2;
		freezeTime = 0;
		burnTime += damage;
		burnDamage = damage;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		health -= damage;
		// A burn kill needs isBurning, which only Update sets, so the burning animation is used
		// only when the enemy was already burning.
		if (!(health > 0) && !dead && isBurning)
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}
		else if(!(health > 0) && !dead && frozen)
		{
			DeathFrozen();
			dead = true;
		}
		else
		{
			canMove = true;
			stunned = false;
		}
	}
	/// <summary>
	/// Magic hit with the same curse and frozen doubling. A killing blow runs DeathMagic. A
	/// surviving enemy is unstunned at once, with no stunTime wait.
	/// </summary>
	public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive) damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if(frozen) damage *= 2;
		health -= damage;
		if(!(health > 0) && !dead)
		{
			StartCoroutine(DeathMagic());
			dead = true;
		}
		else if(!(health > 0) && !dead && frozen)
		{
			DeathFrozen();
			dead = true;
		}
		else
		{
			canMove = true;
			stunned = false;
		}
	}
	/// <summary>
	/// Stuns and alerts the enemy for the given number of seconds, with no damage, sound or
	/// chaseRange change.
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
	/// Freeze time stacks, so two 2-second freezes give 4 s. Any burn is cancelled, and Update
	/// clears frozen once the time runs out.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
		burnTime = 0;
	}
	/// <summary>
	/// One attack cycle, run only after attackTime has passed and when no attack is running. Flags,
	/// distance and exact sprite-array lengths pick a single branch from the else-if chain, and
	/// that branch shows frames and calls Attack on a set frame. Each frame is drawn only while the
	/// enemy is alive and not stunned, but the waits and attack calls still run.
	/// </summary>
	public virtual IEnumerator AttackSprites()
	{
		float choice;
		if(Time.time > attackTime && !dead)
		{
			if(!isAttacking)
			{
				canMove = false;
				canShoot = true;
				isAttacking = true;
				// The cooldown is fixed at the start, so a long animation eats into it rather than
				// adding to it.
				attackTime = Time.time + attackRepeatTime;
				// Bat melee is a 4-frame swing, used only when the player is closer than
				// attackMeleeRange.
				if(attackSprites.Length == 4 && !stunned && !dead && bat && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) >= attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				}
				else if(attackSpritesSecondAttack.Length == 5 && !stunned && !dead && bat && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) >= attackRangedRange) && !(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
				}
				else if(attackSprites.Length == 9 && !stunned && !dead && bat && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) >= attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
				}
				else if(attackSpritesSecondAttack.Length == 9 && !stunned && !dead && bat && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) >= attackRangedRange) && !(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
				}
				else if(attackSprites.Length == 11 && !stunned && !dead && floater && !(Vector3.Distance(Target.position, transform.position) >= attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
				}
				else if(attackSprites.Length == 5 && !stunned && !dead && imp)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					Attack();
				}
				else if(attackSprites.Length == 6 && !stunned && !dead && wraithMelee && !hasBothAttacks)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					Attack();
				}
				else if(attackSprites.Length == 8 && !stunned && !dead && wraithRanged && !hasBothAttacks)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				}
				else if(attackSprites.Length == 8 && !stunned && !dead && wraithRanged && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) > attackRangedRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				}
				else if(attackSpritesSecondAttack.Length == 8 && !stunned && !dead && wraithRanged && hasBothAttacks && !(Vector3.Distance(Target.position, transform.position) > attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
				}
				else if(attackSprites.Length == 13 && !stunned && !dead && hangman && !(Vector3.Distance(Target.position, transform.position) > attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
				}
				else if(attackSpritesSecondAttack.Length == 15 && !stunned && !dead && hangman && (Vector3.Distance(Target.position, transform.position) < attackRangedRange && Vector3.Distance(Target.position, transform.position) > attackMeleeRange))
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[12];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[13];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[14];
				}
				else if(attackSprites.Length == 10 && !stunned && !dead && hangmanDamaged)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
				}
				else if(attackSprites.Length == 4 && !stunned && !dead && skeletonMelee)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
				}
				else if(attackSprites.Length == 11 && !stunned && !dead && skeletonMeleeShield)
				{
					additionalCollider.SetActive(false);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
					if(!dead && !stunned) yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
					yield return new WaitForSeconds(frameRate / 100 / 2);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
					// The shield collider comes back only if the enemy is alive and unstunned; a
					// dead enemy's death routine turns it off instead.
					if(!dead && !stunned) additionalCollider.SetActive(true);
				}
				else if(attackSprites.Length == 15 && !stunned && !dead && skeletonRanged)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
				}
				else if(attackSprites.Length == 8 && !stunned && !dead && spider)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				}
				else if(attackSprites.Length == 8 && !stunned && !dead && spiderWinter)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				}
				else if (mage && Vector3.Distance(Target.position, transform.position) <= attackRange && monsterList.Count < 3)
				{
					choice = UnityEngine.Random.Range(0f, 1f);
					if(choice < 0.5f)
					{
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[8];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[9];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[10];
						mageSummon();
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[11];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[12];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSprites[13];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if (!dead && !stunned) spriteRenderer.sprite = attackSprites[14];
					}
					if(choice > 0.5f)
					{
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[0];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[1];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[2];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[3];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[4];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[5];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[6];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[7];
						mageShield();
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[8];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[9];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[10];
						yield return new WaitForSeconds(frameRate / 100 / 3);
						if(!dead && !stunned) spriteRenderer.sprite = attackSpritesSecondAttack[11];
					}
				}
				else if (mageDamaged && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
				{
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[0];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[1];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[2];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[3];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[4];
					Attack();
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[5];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[6];
					yield return new WaitForSeconds(frameRate / 100 / 3);
					if(!dead && !stunned) spriteRenderer.sprite = attackSprites[7];
				}
				// Outside the else-if chain, so an ice cube fires Attack within attackRangedRange
				// in addition to any branch above.
				if(!stunned && !dead && iceCube && !(Vector3.Distance(Target.position, transform.position) >= attackRangedRange))
				{
					Attack();
				}
			}
			// Reached whether or not any branch played, so each attempt after the cooldown frees
			// the enemy to move and attack again.
			isAttacking = false;
			canMove = true;
		}
		yield break;
	}
	/// <summary>
	/// Spawns the summon projectile 0.4 above the enemy, aims it 0.4 above the player, and gives it
	/// a reference to this mage through mageParent.
	/// </summary>
	public virtual void mageSummon()
	{
		Rigidbody rigidbodyClone;
		Vector3 position;
		rigidbodyClone = null;
		float posX = transform.localPosition.x;
		float posY = transform.localPosition.y + 0.4f;
		Vector3 localPos = transform.localPosition;
		position = new Vector3(posX, posY, localPos.z);
		rigidbodyClone = Instantiate(projectile, position, transform.rotation);
		rigidbodyClone.velocity = (Target.position + new Vector3(0f, 0.4f, 0f) - position).normalized * projectileSpeed;
		((SCRIPT_PROJECTILE_MAGE)rigidbodyClone.GetComponent(typeof(SCRIPT_PROJECTILE_MAGE))).mageParent = this;
		randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}
	/// <summary>
	/// Same launch as mageSummon but with projectile2 and no mage reference.
	/// </summary>
	public virtual void mageShield()
	{
		Rigidbody rigidbodyClone;
		Vector3 position;
		rigidbodyClone = null;
		float posX = transform.localPosition.x;
		float posY = transform.localPosition.y + 0.4f;
		Vector3 localPos = transform.localPosition;
		position = new Vector3(posX, posY, localPos.z);
		rigidbodyClone = Instantiate(projectile2, position, transform.rotation);
		rigidbodyClone.velocity = (Target.position + new Vector3(0f, 0.4f, 0f) - position).normalized * projectileSpeed;
		randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		canShoot = false;
	}
	/// <summary>
	/// Deals one attack's effect. The five checks are independent ifs, not a chain: hitscan,
	/// single-type melee, single-type projectile, dual-type melee and dual-type projectile. Each
	/// rechecks the enemy's state and the player's visibility, because the animation may have run
	/// for several frames since the attack began.
	/// </summary>
	public virtual void Attack()
	{
		Rigidbody rigidbodyClone;
		Vector3 position;
		Rigidbody rigidbodyClone2;
		Vector3 position2;
		if(detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			if(isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && shootsHitScan && isInLineOfSight)
			{
				Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
			// Single-type melee: within attackRange, no shooting ability and no second attack,
			// damage goes straight to the player.
			if (!(Vector3.Distance(Target.position, transform.position) >= attackRange) && !isAbleToShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks)
			{
				Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
			// Single-type shooter: within attackRange and only while canShoot is still set this
			// cycle. The projectile spawns without rotation, 0.4 above the enemy.
			if (!(Vector3.Distance(Target.position, transform.position) >= attackRange) && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && !hasBothAttacks)
			{
				rigidbodyClone = null;
				float posX = transform.localPosition.x;
				float posY = transform.localPosition.y + 0.4f;
				Vector3 localPos = transform.localPosition;
				position = new Vector3(posX, posY, localPos.z);
				rigidbodyClone = Instantiate(projectile, position, Quaternion.identity);
				rigidbodyClone.velocity = (Target.position + new Vector3(0f, 0.4f, 0f) - position).normalized * projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
			// Dual-type melee when the player is closer than attackMeleeRange. It does not check
			// canShoot, so repeated calls in one animation each deal damage.
			if(!(Vector3.Distance(Target.position, transform.position) >= attackMeleeRange) && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks)
			{
				Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
			// Dual-type ranged when the player is strictly between the melee and ranged distances,
			// limited to one projectile per cycle by canShoot.
			if(!(Vector3.Distance(Target.position, transform.position) <= attackMeleeRange) && !(Vector3.Distance(Target.position, transform.position) >= attackRangedRange) && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !shootsHitScan && hasBothAttacks)
			{
				rigidbodyClone2 = null;
				float posX = transform.localPosition.x;
				float posY = transform.localPosition.y + 0.4f;
				Vector3 localPos = transform.localPosition;
				position2 = new Vector3(posX, posY, localPos.z);
				rigidbodyClone2 = Instantiate(projectile, position2, Quaternion.identity);
				rigidbodyClone2.velocity = (Target.position + new Vector3(0f, 0.4f, 0f) - position2).normalized * projectileSpeed;
				randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
		}
	}
	/// <summary>
	/// Shatters a frozen enemy at once, with no animation. Layer 2 is Unity's built-in Ignore
	/// Raycast layer, so sight rays and other default raycasts pass through the remains. Physics,
	/// agent, light and colliders are switched off before loot and rewards are handed out.
	/// </summary>
	public virtual void DeathFrozen()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		spriteRenderer.material = materialFrozen;
		ai.enabled = false;
		fireLight.SetActive(false);
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int i = UnityEngine.Random.Range(0, drop.Length);
		int j = UnityEngine.Random.Range(0, 100);
		// This is the only death path that also triples for UnlockedGuns == 1. Example: 90 × 2 × 3
		// = 540, well above the 0–99 roll, so the drop is certain.
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		if(FileBasedPrefs.GetInt("UnlockedGuns", (int)0) == 1) lootChance *= 3;
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1) Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if(j < lootChance)
		{
			// Uses the normal loot table when UnlockedGuns is 0 and dropPlus otherwise, with the
			// same index rolled from drop.Length.
			if(FileBasedPrefs.GetInt("UnlockedGuns", (int)0) == 0) Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			else Instantiate(dropPlus[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if(additionalCollider != null) additionalCollider.SetActive(false);
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null) ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		Instantiate(frozenParticle, transform.position, transform.rotation);
		// kills is a static counter on SCRIPT_PLAYER_SYSTEM shared by every enemy; experience goes
		// to the player's own component.
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathFrozen[UnityEngine.Random.Range(0, deathFrozen.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// spriteNone replaces the body, leaving only the frozen particle effect visible.
		spriteRenderer.sprite = spriteNone;
		spriteRenderer.material = materialNormal;
	}
	/// <summary>
	/// Explosive death. The enemy is taken out of raycasts, pathing and collisions, and loot, mana
	/// and experience are handed out at once. It then plays exactly 18 overkill frames and only
	/// afterwards makes the body kinematic and switches off its extra colliders.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		ai.enabled = false;
		fireLight.SetActive(false);
		spriteRenderer.material = materialNormal;
		Instantiate(overkillParticles, transform.position, transform.rotation);
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int i = UnityEngine.Random.Range(0, drop.Length);
		int j = UnityEngine.Random.Range(0, 100);
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1) Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		// Unlike DeathFrozen, this uses the base drop table with no UnlockedGuns multiplier.
		if(j < lootChance) Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(overkillSound);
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
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if(additionalCollider != null) additionalCollider.SetActive(false);
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null) ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
	}
	/// <summary>
	/// Burning death: same reward steps as the other deaths, then exactly 22 burnSprites frames
	/// under the burning material, after which the normal material is restored on the last frame.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialBurning;
		ai.enabled = false;
		if(additionalCollider != null) additionalCollider.SetActive(false);
		fireLight.SetActive(false);
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int i = UnityEngine.Random.Range(0, drop.Length);
		int j = UnityEngine.Random.Range(0, 100);
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1) Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if(j < lootChance) Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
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
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null) ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
	}
	/// <summary>
	/// Magic death plays exactly 10 magicSprites frames under materialDeath, then returns to the
	/// normal material with the last frame left showing.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		int i = UnityEngine.Random.Range(0, drop.Length);
		int j = UnityEngine.Random.Range(0, 100);
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1) Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if(j < lootChance) Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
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
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if(additionalCollider != null) additionalCollider.SetActive(false);
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null) ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
	}
	/// <summary>
	/// Plain death. Its loot check uses half of lootChance with integer division, so 60 drops 30 %
	/// of the time, or 60 % with the loot perk. The dying frames loop over whatever length
	/// dyingSprites has.
	/// </summary>
	public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialNormal;
		ai.enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		fireLight.SetActive(false);
		int i = UnityEngine.Random.Range(0, drop.Length);
		int j = UnityEngine.Random.Range(0, 100);
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1) lootChance *= 2;
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1) Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if(j < lootChance / 2) Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		int frame = 0;
		for(; frame < dyingSprites.Length; frame++)
		{
			spriteRenderer.sprite = dyingSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if(additionalCollider != null) additionalCollider.SetActive(false);
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null) ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null) ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		// The next stage spawns only after the loot and experience for this stage have been given,
		// so a staged enemy rewards each stage.
		if(hasNextStage)
		{
			Instantiate(monsterNextStage, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
