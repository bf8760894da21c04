/*
 * Runs one stage of a multi-stage boss enemy. Each frame, Update raycasts toward the player to
 * latch detection, animates idle or walking sprites, steers the NavMeshAgent toward a point beside
 * the player through chase, and starts the AttackSprites coroutine while the player is within
 * attackRange. The stage flags part1 to part5 choose which timed sprite sequence AttackSprites
 * plays and at which frames it fires projectiles or raycast lasers. The Apply* methods lower
 * health, briefly stun the boss and start Death once health reaches zero. Death either spawns
 * bossNextStage and destroys this object or, for part5, takes over the camera, stops the level,
 * saves completion flags and loads the credits.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_ENEMY_BOSS_HELL : MonoBehaviour
{
	// STAT-RELATED
	public UnityEngine.AI.NavMeshAgent ai;  // agent nav
	[Header("Stats")]
	public float health = 1000;             // current health
	/// <summary>
	/// Only used as the reference for the attack-rate bands in Update (75%, 50% and 25% of this
	/// value).
	/// </summary>
	public float maxHealth = 1000;          // max health
	/// <summary>
	/// Guard checked by Update, the damage methods and every attack frame. Once true, Update does
	/// nothing at all.
	/// </summary>
	public bool dead;                       // dead state

	public int minExp = 1;                  // minimum exp
	public int maxExp = 3;                  // maximum exp
				
	public int minDamage = 1;				// minimum damage
	public int maxDamage = 3;				// maximum damage

	// BOSS STAGE
	[Header("Type")]
	public bool part1;						// first stage
	/// <summary>
	/// Each stage flag gates its own branch in AttackSprites, and the branches are tested one after
	/// another. If several flags are set, their sequences run back to back in the same attack.
	/// </summary>
	public bool part2;						// second stage
	public bool part3;						// third stage
	public bool part4;						// fourth stage
	/// <summary>
	/// The final stage pins attackRepeatTime at 1. It also makes Death run the camera, level-stop
	/// and save path instead of spawning bossNextStage.
	/// </summary>
	public bool part5;						// last stage

	// SOUND-RELATED
	[Header("Sounds")]
	public AudioClip[] hurtSound;			// hurt sounds
	public AudioClip deathSound;			// death sound
	public AudioClip[] detectedSound;		// chatter sounds
	public AudioClip randomSound;			// random sound played
	/// <summary>
	/// Set true after the first detection chatter and not cleared in this class. The chatter and
	/// its extra 10 units of chaseRange therefore happen once.
	/// </summary>
	private bool playingAudio;				// if audio is playing

	public AudioClip shootSoundLaser;		// shoot sound
	public AudioClip shootSoundCannon;		// shoot sound
	public AudioClip shootSoundCaco;		// shoot sound

	// SPRITE-RELATED
	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;   // normal sprite renderer
	/// <summary>
	/// Restored at Start and at the end of the part4 close-range attack. Death swaps it for
	/// materialDeath except in part2 and part5.
	/// </summary>
	public Material materialNormal;			// normal render material
	public Material materialDeath;			// death render material
	public Material materialMagic;			// magic render material
	public Sprite[] idleSprites;            // idle sprites
	public Sprite[] walkingSprites;         // walking sprites
	public Sprite[] dyingSprites;			// death sprites
	public Sprite[] attackSprites;			// attack sprites
	public Sprite[] attack2Sprites; 		// attack2 sprites
	public Sprite[] attack3Sprites; 		// attack3 sprites
	/// <summary>
	/// Serves both as frames per second and as a delay. Walk and idle pick floor(Time.time *
	/// frameRate) modulo the array length. Attack frames wait frameRate/300 or frameRate/100
	/// seconds, and death frames wait frameRate/100 seconds. Example: 12 gives 0.04 s and 0.12 s.
	/// </summary>
	public float frameRate;					// framerate / speed
	/// <summary>
	/// Spawned at laser impact points, on a kill through ApplySMGDamage, and every fifth death
	/// frame in part5.
	/// </summary>
	public GameObject explosion;			// explosion

	// TARGET-RELATED
	[Header("Target Properties")]
	public Transform Target;                // target transform

	// CHASE RANGE
	[Header("Vision range Properties")]
	public float chaseRange = 15.0f;        // chase target range 
	/// <summary>
	/// The attack coroutine is started on every frame the player is closer than this and detection
	/// is latched.
	/// </summary>
	public float attackRange = 1.5f;        // attack target range

	// STRAFE-RELATED
	public float moveValue;					// movement direcion value
	public float moveTimer;					// current timer
	public float moveTimerMax;				// max value for timer
	/// <summary>
	/// Set by chase to plus or minus the boss's own right axis. moveValue above 0.5 picks right and
	/// below 0.5 picks left. Exactly 0.5 keeps the previous value, which starts at zero.
	/// </summary>
	public Vector3 moveDirection;			// movement direction

	// DETECTION-RELATED
	[Header("Detection Properties")]
	public LayerMask layerMask;             // checks for target object layer
	/// <summary>
	/// Latches true on sight or on any damage. Nothing in this class sets it back to false.
	/// </summary>
	public bool detectedPlayer;             // if detected player
	public bool isInLineOfSight;            // if in line of sight


	// ATTACK-RELATED
	[Header("Attacking Properties")]
	public bool isAbleToShoot;               // is able to shoot
	/// <summary>
	/// Earliest Time.time at which AttackSprites may start a sequence. Start seeds it with a random
	/// delay of up to one second.
	/// </summary>
	float attackTime;                        // attack time
	/// <summary>
	/// A fresh random value in [0, 1] drawn at each attack. It splits part1, part4 and part5
	/// between their alternative attacks.
	/// </summary>
	public float indexAttack;				// index attack to attack
	/// <summary>
	/// Overwritten every frame by Update from the health bands, so an inspector value only matters
	/// until the first band applies.
	/// </summary>
	public float attackRepeatTime = 1.0f;	// time before next attack
	/// <summary>
	/// True for the length of an attack sequence. While true, Update skips the walk and chase step
	/// and zeroes the agent's velocity.
	/// </summary>
	public bool isAttacking;				// if is attacking

	// SHOOT-RELATED
	[Header("Shooting Properties")]
	public bool shootsHitScan;              // hitscan weapon
	public bool canShoot = true;            // if can shoot
	public Rigidbody projectile;            // projectile object
	public Rigidbody projectileLaser;		// laser ball from cannon
	/// <summary>
	/// Every fired projectile travels at twice this value. For example, 3 gives 6 units per second
	/// toward the player's position at the moment of firing.
	/// </summary>
	public int projectileSpeed = 3;         // projectile speed
	public Transform originCannon;			// origin cannon
	public Transform originEye;				// origin eye
	public Transform originCacoEye1;		// origin eye for caco laser 1
	public Transform originCacoEye2;        // origin eye for caco laser 2
	public Transform originCacoEye3;        // origin eye for caco laser 3
	/// <summary>
	/// Shared by the eye laser and the first caco laser. Each shot rewrites both of its endpoints.
	/// </summary>
	public LineRenderer lineRenderer1;	 	// line renderer for first laser
	public LineRenderer lineRenderer2;		// line renderer for second laser
	public LineRenderer lineRenderer3;		// line renderer for third laser
	/// <summary>
	/// PlayRail is called only after the line endpoints have been written for the shot.
	/// </summary>
	public SCRIPT_RAIL_DECREASE rail;		// rail gun effect for main
	public SCRIPT_RAIL_DECREASE cacoRail1;	// rail gun effect for caco 1
	public SCRIPT_RAIL_DECREASE cacoRail2;	// rail gun effect for caco 2
	public SCRIPT_RAIL_DECREASE cacoRail3;	// rail gun effect for caco 3
	/// <summary>
	/// Cleared while stunned or attacking. chase only sets a destination when this is true, and
	/// Update zeroes the agent's velocity when it is false.
	/// </summary>
	public bool canMove = true;             // move to target

	// HIT-RELATED
	[Header("Hit Properties")]
	public Transform bossNextStage;         // transform for boss next stage 
	public Color frozenColor;               // frozen color
	/// <summary>
	/// While true, Update skips its detection block, so the sight flags keep their previous values.
	/// </summary>
	public bool stunned;                    // stand still
	/// <summary>
	/// Blocks the walk and chase step and the attack start in Update until ApplyFreeze's wait ends.
	/// </summary>
	public bool frozen;                     // frozen
	/// <summary>
	/// Random 0.1 to 0.4 s chosen in Start. Only ApplyDamage waits on it before releasing the stun.
	/// </summary>
	public float stunTime;                  // stun time

	// FOR LEVEL CHANGE AND DOORS
	[Header("Hit Properties")]
	public SCRIPT_DOOR exit;                // exit door
	public GameObject prize;                // exit prize

	// END-DEATH LEVEL
	[Header("End Death Properties")]
	public Transform randomSphere; 			// floating sphere
	/// <summary>
	/// Anchor the game camera is parented and snapped to when the final stage dies.
	/// </summary>
	public Transform deathCamPos; 			// death camera position 
	/// <summary>
	/// Found by name in Start rather than assigned. It is kept at depth -2 until the final death
	/// raises it to 2.
	/// </summary>
	public Transform ingameCamera; 			// ingame camera 
	/// <summary>
	/// Read from the Player-tagged object in Start. Its loadCredits is called after the final
	/// stage's flags are saved.
	/// </summary>
	public SCRIPT_STAGE_MANAGER stageManager;  // level manager
	public SCRIPT_PLAYER_MOVEMENT playerMovement; // player movement
	public SCRIPT_PLAYER_SYSTEM playerScript; 	// player system
	public SCRIPT_PLAYER_FOOTSTEPS playerFootsteps; 	// player footsteps
	/// <summary>
	/// Found by name in Start and hidden when the final stage dies.
	/// </summary>
	public GameObject uiHud;				// ui

	// MAIN VOID
	public virtual void Start ()
	{	
		// Both lookups need a Player-tagged object and an object named "Boss Death Camera" in the
		// scene. Otherwise reading .transform on the null result throws here.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ingameCamera = GameObject.Find ("Boss Death Camera").transform;
		// The death camera stays below any camera with a higher depth until Death sets it to 2.
		ingameCamera.GetComponent<Camera>().depth = -2;

		spriteRenderer.material = materialNormal;

		// Any agent assigned in the inspector is replaced by the component on this object.
		ai = GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent; // get ai component
		moveTimerMax = UnityEngine.Random.Range(0.1f, 0.6f); // random move timer
		attackTime = UnityEngine.Random.Range(0f, 1f); // run timer
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f); // random stun time

		// All four player-side components are fetched from the same Target object, so they must
		// live on the Player-tagged object.
		playerMovement = Target.GetComponent(typeof(SCRIPT_PLAYER_MOVEMENT)) as SCRIPT_PLAYER_MOVEMENT; // get player movement for stunning
		stageManager = Target.GetComponent(typeof(SCRIPT_STAGE_MANAGER)) as SCRIPT_STAGE_MANAGER; // get level manager for loading credits
		playerScript = Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM; // get player script
		playerFootsteps = Target.GetComponent(typeof(SCRIPT_PLAYER_FOOTSTEPS)) as SCRIPT_PLAYER_FOOTSTEPS; // get player script
		// The HUD is also resolved by exact object name.
		uiHud = GameObject.Find("HUD Canvas");
	}

	// UPDATE
	public virtual void Update () 
	{
		// If the raycast hits nothing, this stays default and hit.transform is null, so the sight
		// test below fails.
		RaycastHit hit = new RaycastHit(); // raycast

		// After death Update is inert. The Death coroutine drives everything that follows.
		if (!dead)
		{
			// LAYER MASK
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);

			// out of range?
			if (Vector3.Distance(transform.position, Target.position) < chaseRange)
			{
				// Player invisibility, the player's entering state or a stun skip the sight test
				// entirely, leaving the sight flags untouched.
				if (!SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering)
				{
					// The ray runs from the boss toward the player, limited to chaseRange and
					// filtered by layerMask. It counts only when the first thing hit is the Target
					// transform itself, so an obstacle on the mask or a hit on a child collider
					// fails the test.
					if (hit.transform == Target) // in line of sight?
					{						
						if (Vector3.Distance(transform.position, Target.position) < chaseRange) // not out of range?
						{	
							// Detection latches here, while isInLineOfSight is recomputed every
							// frame.
							detectedPlayer = true;
							isInLineOfSight = true;
						}
					}
					else isInLineOfSight = false; 
				}
			}

			// in range?
			if (Vector3.Distance(transform.position, Target.position) > chaseRange)
				isInLineOfSight = false; 

			// CHATTER AND DETECT
			if(!playingAudio && detectedPlayer == true && isInLineOfSight == true) 
			{
				chaseRange += 10; // once detected it can see you from further away
				// Picks one clip at random. Random.Range with integers excludes the upper bound,
				// so any index is valid, but detectedSound needs at least one clip.
				randomSound = detectedSound[UnityEngine.Random.Range(0, detectedSound.Length)];
				GetComponent<AudioSource>().PlayOneShot(randomSound);	
				// Blocks this chatter block from running again.
				playingAudio = true;
			}

			// MOVE TOWARDS PLAYER
			if (Vector3.Distance(transform.position, Target.position) < chaseRange && detectedPlayer && !frozen && !isAttacking) 
			{
				// Example: Time.time 2.35 and frameRate 8 give 18.8. With 8 walking sprites, 18.8
				// % 8 is 2.8, which truncates to frame 2.
				int spriteCount = (int)(Time.time * frameRate % walkingSprites.Length);
				spriteRenderer.sprite = walkingSprites[spriteCount];

				// Each eye transform is optional per stage. Those present are kept pointed at the
				// player so lasers fired later use a fresh aim.
				if(originEye != null)
					originEye.LookAt(Target.position);

				if(originCacoEye1 != null)
					originCacoEye1.LookAt(Target.position);
				if(originCacoEye2 != null)
					originCacoEye2.LookAt(Target.position);
				if(originCacoEye3 != null)
					originCacoEye3.LookAt(Target.position);

				// Re-issues the agent destination every frame the boss is chasing.
				chase();
			}
					
			// ATTACK PLAYER INSTEAD
			if (Vector3.Distance(Target.position, transform.position) < attackRange && detectedPlayer && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
				StartCoroutine(AttackSprites());

			// IDLE ANIMATION
			if (!detectedPlayer && !dead && !frozen && !stunned && !isInLineOfSight)
			{
				// Idle plays only before the first detection, because detectedPlayer never returns
				// to false here.
				int spriteCount = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[spriteCount];
			}

			// RATES

			if(!part5) // not the last part?
			{
				// Example with maxHealth 1000: health 600 gives 5 s, 400 gives 4 s and 100 gives 3
				// s between attacks. At 750 or more, or exactly 500 or 250, no band matches and
				// the previous value is kept.
				if(!(health >= maxHealth * 0.75f) && !(health <= maxHealth * 0.5f)) attackRepeatTime = 5; // normal
				else if(!(health >= maxHealth * 0.5f) && !(health <= maxHealth * 0.25f)) attackRepeatTime = 4; // faster 1
				else if(!(health >= maxHealth * 0.25f) && !(health <= 0)) attackRepeatTime = 3; // faster 2
			}			
			else attackRepeatTime = 1; // normal all time

			// Clamps health at 0 and marks the boss dead. The Death coroutine itself is started
			// only from the damage and freeze methods.
			if(!(health > 0))
			{
				health = 0;
				dead = true;
			}

			// MOVE
			if(!canMove || isAttacking)
			{
				// The destination stays set, but the velocity is zeroed every frame, so the boss
				// holds position while stunned or mid-attack.
				ai.velocity = Vector3.zero;
			}
		}
	}
	
	// CHASE
	public virtual void chase()
	{
		// canMove is false during stuns and attack sequences, so no new destination is set then.
		if(canMove)
		{
			// transform.right is unit length, so the target point is one unit to either side of
			// the player along the boss's own right axis.
			if(moveValue > 0.5f) moveDirection = transform.right;
			if(moveValue < 0.5f) moveDirection = -transform.right;
			
			// Recomputed every frame, so the offset follows the boss's rotation as it turns.
			ai.destination = Target.position + moveDirection;
		}
	}	

	// APPLY BURN
	public virtual System.Collections.IEnumerator ApplyBurn()
	{
		// Plays a random hurt clip, then waits 0.4 s. It changes no health, stun or movement
		// state.
		randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		GetComponent<AudioSource>().PlayOneShot(randomSound);

		yield return new WaitForSeconds(0.4f);
	}	

	// APPLY DAMAGE
	public virtual System.Collections.IEnumerator ApplyDamage(float damage)
	{
		// The curse doubles every incoming hit before anything else, so 25 becomes 50.
		if(SCRIPT_CURSE.curseActive) damage *= 2;

		// Stunning stops detection updates and chasing until the wait at the end. Any hit also
		// latches detection.
		stunned = true;
		detectedPlayer = true;
		canMove = false;

		// SOUND
		if(!GetComponent<AudioSource>().isPlaying)
		{
			// A hurt clip plays only when the AudioSource is idle, so rapid hits do not stack
			// sounds.
			randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// AGGRO
		chaseRange += 10; // if damaged it can see you from further away

		// APPLY DAMAGE
		health -= damage; // remove health
		
		// DEATH
		if (health <= 0 && !frozen && !dead)
		{
			// StartCoroutine runs Death up to its first yield immediately, before dead is set. The
			// !dead guard stops later hits from starting Death again. Between them, the two checks
			// cover both frozen states.
			StartCoroutine(Death());
			dead = true;
		}

		// DEATH
		if (health <= 0 && frozen && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		// UNLEASH
		yield return new WaitForSeconds(stunTime);
		// Each overlapping hit clears these flags when its own wait ends. The earliest-finishing
		// wait releases the boss, even if a later hit's stun is still pending.
		canMove = true;
		stunned = false;
	}	

	// APPLY SMG DAMAGE
	public virtual void  ApplySMGDamage(float damage)
	{		
		// Follows ApplyDamage's steps but runs synchronously. The stun flags are set and cleared
		// within the same call, so no stun outlasts the hit.
		if(SCRIPT_CURSE.curseActive) damage *= 2; 

		stunned = true;
		detectedPlayer = true;
		canMove = false;

		// SOUND
		if(!GetComponent<AudioSource>().isPlaying)
		{
			randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// AGGRO
		chaseRange += 10; // if damaged it can see you from further away

		// APPLY DAMAGE
		health -= damage; // remove health
		
		// DEATH
		if (health <= 0 && !dead)
		{
			// The only damage path that also spawns the explosion effect on the killing blow.
			Instantiate(explosion, transform.position, transform.rotation); // fx
			StartCoroutine(Death());
			dead = true;
		}

		if (health <= 0 && frozen && !dead)
		{
			Instantiate(explosion, transform.position, transform.rotation); // fx
			StartCoroutine(Death());
			dead = true;
		}

		// UNLEASH
		canMove = true;
		stunned = false;
	}
	
	// APPLY EXPLOSIVE DAMAGE
	public virtual void  ApplyExplosiveDamage(float damage)
	{		
		// Same synchronous flow as ApplySMGDamage, without the explosion effect.
		if(SCRIPT_CURSE.curseActive) damage *= 2; 

		stunned = true;
		detectedPlayer = true;
		canMove = false;

		// SOUND
		if(!GetComponent<AudioSource>().isPlaying)
		{
			randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// AGGRO
		chaseRange += 10; // if damaged it can see you from further away

		// APPLY DAMAGE
		health -= damage; // remove health
		
		// DEATH
		if (health <= 0 && !frozen && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		// DEATH
		if (health <= 0 && frozen && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		// UNLEASH
		canMove = true;
		stunned = false;
	}

	// APPLY BURN DAMAGE
	public virtual void  ApplyBurnDamage(float damage)
	{		
		// Same synchronous flow as ApplyExplosiveDamage: doubled under the curse, momentary stun,
		// health reduced, Death started once.
		if(SCRIPT_CURSE.curseActive) damage *= 2; 
		
		stunned = true;
		detectedPlayer = true;
		canMove = false;

		// SOUND
		if(!GetComponent<AudioSource>().isPlaying)
		{
			randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// AGGRO
		chaseRange += 10; // if damaged it can see you from further away

		// APPLY DAMAGE
		health -= damage; // remove health
		
		// DEATH
		if (health <= 0 && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		if (health <= 0 && frozen && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		// UNLEASH
		canMove = true;
		stunned = false;
	}
	
	// APPLY MAGIC DAMAGE
	public virtual void  ApplyMagicDamage(float damage)
	{		
		// Identical in flow to ApplyBurnDamage. Only the entry point differs.
		if(SCRIPT_CURSE.curseActive) damage *= 2; 
		
		stunned = true;
		detectedPlayer = true;
		canMove = false;

		// SOUND
		if(!GetComponent<AudioSource>().isPlaying)
		{
			randomSound = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
			GetComponent<AudioSource>().PlayOneShot(randomSound);
		}

		// AGGRO
		chaseRange += 10; // if damaged it can see you from further away

		// APPLY DAMAGE
		health -= damage; // remove health
		
		// DEATH
		if (health <= 0 && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		if (health <= 0 && frozen && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}

		// UNLEASH
		canMove = true;
		stunned = false;
	}

	// APPLY STUN
	public virtual IEnumerator ApplyStun(float time)
	{
		// Must be run through StartCoroutine. It holds the boss in place for time seconds and also
		// latches detection.
		stunned = true;
		detectedPlayer = true;
		canMove = false;
			
		yield return new WaitForSeconds(time);
		canMove = true;
		stunned = false;
	}

	// APPLY FREEZE
	public virtual IEnumerator ApplyFreeze(float time)
	{
		// While frozen, Update skips chasing and attack starts. Damage methods still lower health
		// during this time.
		frozen = true;		
		spriteRenderer.color = frozenColor; // + fx

		yield return new WaitForSeconds(time);
		// The tint is reset to plain white, not to whatever colour was set before the freeze.
		spriteRenderer.color = Color.white;

		// DEATH
		if (health <= 0 && frozen && !dead)
		{
			// Covers a boss whose health reached zero while frozen but whose death had not started
			// yet.
			StartCoroutine(Death());
			dead = true;
		}

		// Cleared after the death check, so that check sees the boss as still frozen.
		frozen = false;		
	}

	// SPRITES
	public virtual IEnumerator AttackSprites()
	{
		// Update starts this coroutine on every frame the player is in attack range. Only this
		// time gate lets a sequence begin; the other starts return at once.
		if(Time.time > attackTime && !dead) // ready attack?
		{			
			canMove = false;
			canShoot = true;
			isAttacking = true;
			// Advanced before the first yield, so starts on the following frames see the new time
			// and exit.
			attackTime = Time.time + attackRepeatTime;
			// Example for part1: 0.3 plays the cannon sequence and 0.7 plays the eye-laser
			// sequence. Exactly 0.5 matches neither branch.
			indexAttack = UnityEngine.Random.Range(0f, 1f);
			// PART 1
			if(!dead && part1 && !(indexAttack >= 0.5f))
			{
				// Each step re-checks dead so a kill mid-sequence does not overwrite the dying
				// frames that Death is playing.
				if(!dead) spriteRenderer.sprite = attackSprites[0];
				// A third of frameRate/100 seconds per frame. For example, frameRate 12 gives 0.04
				// s, so these 26 frames take about one second.
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[6];
				// Shots fire on frames 6, 8, 10, 12, 14 and 16, six in all. attackSprites needs at
				// least 26 entries for this branch.
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[8];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[14];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[16];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[17];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[18];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[19];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[20];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[21];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[22];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[23];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[24];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				// The last frame is left showing. The walk animation replaces it once isAttacking
				// clears.
				if(!dead) spriteRenderer.sprite = attackSprites[25];
			}

			// PART 1
			if(!dead && part1 && !(indexAttack <= 0.5f))
			{
				// The laser runs in parallel with the sprite sequence. It waits 0.5 s and fires
				// along the eye's forward direction as it was at this moment.
				StartCoroutine(attackEyeLaser());
				
				// attack2Sprites needs at least 21 entries for this branch.
				if(!dead) spriteRenderer.sprite = attack2Sprites[0];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[5];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[6];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[7];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[8];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[9];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[11];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[13];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[14];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[15];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[16];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[17];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[18];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[19];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[20];
			}

			// PART 2
			if(!dead && part2)
			{
				// Part2 ignores indexAttack and plays this sequence on every attack. attackSprites
				// needs at least 17 entries.
				if(!dead) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				// Frames 9 to 12 repeat five times, alternating left and right shots, for ten
				// shots in total.
				attackMinigunLeft();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				attackMinigunLeft();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				attackMinigunLeft();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				attackMinigunLeft();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				attackMinigunLeft();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[16];
			}

			// PART 3
			if(!dead && part3)
			{
			
				// PART 3
				if(!dead) spriteRenderer.sprite = attackSprites[0];
				// Needs at least 16 attackSprites. Four cannon shots fire, on frames 5, 7, 9 and
				// 11.
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[5];
				attackMinigunRight();
				// Frames 5 to 9 wait the full frameRate/100, three times longer than the other
				// frames, which slows the middle of this burst.
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[7];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[11];
				attackMinigunRight();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[15];
			}

			// PART 4
			if(!dead && part4 && Vector3.Distance(Target.position, transform.position) <= 15 )
			{
				// Close-range part4 attack within 15 units. It does not consult indexAttack, so
				// every close attack uses it.
				spriteRenderer.material = materialMagic;
				
				if(!dead) spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[4];
				// The nova is spawned on frame 4 while the magic material is showing.
				attackCacoNova();
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[7];
				// The material returns to normal partway through, on frame 7.
				spriteRenderer.material = materialNormal;
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attackSprites[10];
			}

			// PART 4
			if(!dead && part4 && !(indexAttack <= 0) && !(indexAttack >= 0.25f) && Vector3.Distance(Target.position, transform.position) > 15 )
			{
				// Reached only when the player is beyond 15 units and indexAttack lies strictly
				// between 0 and 0.25. The distance is measured again here, after the close-range
				// sequence's waits.
				StartCoroutine(attackCacoLaser());
				if(!dead) spriteRenderer.sprite = attack2Sprites[0];
				yield return new WaitForSeconds((frameRate/100)/3);
			
				if(!dead) spriteRenderer.sprite = attack2Sprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[5];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[6];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[7];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[8];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[9];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack2Sprites[10];	
			}
			
			// The far-range alternative for indexAttack above 0.25. For example, 0.6 at 20 units
			// plays this big-projectile sequence, and attack3Sprites needs 12 entries.
			if(!dead && part4 && !(indexAttack <= 0.25f) && Vector3.Distance(Target.position, transform.position) > 15 )
			{
				// big projectile
				if(!dead) spriteRenderer.sprite = attack3Sprites[0];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[1];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[2];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[3];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[4];
				yield return new WaitForSeconds((frameRate/100)/3);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[5];
				// The single projectile leaves on frame 5, after which the frames slow to
				// frameRate/100 each.
				attackCacoBigProjectile();
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[6];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[7];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[8];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[9];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[10];
				yield return new WaitForSeconds((frameRate/100)/1);
				
				if(!dead) spriteRenderer.sprite = attack3Sprites[11];
			}

			// PART 5
			if(!dead && part5 && !(indexAttack <= 0.5f))
			{
				// The final stage plays no attack animation and fires one shot immediately: spikes
				// above 0.5, a big projectile below 0.5.
				attackSpikes();
			}
			
			if(!dead && part5 && !(indexAttack >= 0.5f))
			{
				attackCacoBigProjectile();
			}

			// Cleared once whichever branches ran have finished. If none matched, the boss is
			// released in the same frame it started.
			isAttacking = false;
			canMove = true;
		}
	}	

	// ATTACK 1
	public virtual void attackSpikes()
	{	
		// The cannon is turned toward the player so the spawned projectile also faces the
		// direction its velocity points.
		originCannon.LookAt(Target.position);

		Rigidbody instantiatedProjectile = null;
		// Instantiating from a Rigidbody reference returns the clone's Rigidbody, whose velocity
		// is then set directly.
		instantiatedProjectile = Instantiate(projectile, originCannon.position, originCannon.rotation) as Rigidbody;
		instantiatedProjectile.velocity = (Target.position - originCannon.position).normalized * projectileSpeed*2;
		
		GetComponent<AudioSource>().PlayOneShot(shootSoundCannon);
	}	

	// ATTACK 2
	public virtual void attackCacoBigProjectile()
	{
		// Same aim and speed as attackSpikes, but spawns the projectileLaser prefab.
		originCannon.LookAt(Target.position);

		Rigidbody instantiatedProjectile = null;
		instantiatedProjectile = Instantiate(projectileLaser, originCannon.position, originCannon.rotation) as Rigidbody;
		instantiatedProjectile.velocity = (Target.position - originCannon.position).normalized * projectileSpeed*2;
		
		GetComponent<AudioSource>().PlayOneShot(shootSoundCannon);
	}

	// ATTACK 3
	public virtual void attackCacoNova()
	{
		// Spawns the projectile at the eye with the eye's current rotation. No velocity is set
		// here; Update keeps that eye aimed at the player while chasing.
		Rigidbody instantiatedProjectile = null;
		instantiatedProjectile = Instantiate(projectile, originEye.position, originEye.rotation) as Rigidbody;
		
		GetComponent<AudioSource>().PlayOneShot(shootSoundCaco);
	}

	// LINE RENDERER
	public virtual IEnumerator attackCacoLaser()
	{		
		// Each beam that hits deals this fixed amount.
		int damage = 10;

		RaycastHit hit1 = new RaycastHit();
		RaycastHit hit2 = new RaycastHit();
		RaycastHit hit3 = new RaycastHit();
		// The directions are captured before the 0.3 s wait, so the beams fire where the eyes
		// pointed at the start. A player who moves during the delay can be missed.
		Vector3 direction1 = originCacoEye1.transform.forward;
		Vector3 direction2 = originCacoEye2.transform.forward;
		Vector3 direction3 = originCacoEye3.transform.forward;

		yield return new WaitForSeconds(0.3f);

		Physics.Raycast(originCacoEye1.transform.position, direction1, out hit1, 1000, layerMask);
		Physics.Raycast(originCacoEye2.transform.position, direction2, out hit2, 1000, layerMask);
		Physics.Raycast(originCacoEye3.transform.position, direction3, out hit3, 1000, layerMask);

		lineRenderer1.SetPosition(0, originCacoEye1.position);
		lineRenderer1.SetPosition(1, hit1.point);

		lineRenderer2.SetPosition(0, originCacoEye2.position);
		lineRenderer2.SetPosition(1, hit2.point);

		lineRenderer3.SetPosition(0, originCacoEye3.position);
		lineRenderer3.SetPosition(1, hit3.point);

		// The three rail effects start only after all three line renderers have their new
		// endpoints.
		cacoRail1.PlayRail();
		cacoRail2.PlayRail();
		cacoRail3.PlayRail();

		if(hit1.collider != null) // if hitting something
		{
			Instantiate(explosion, hit1.point, originCacoEye1.rotation);
			// SendMessageUpwards calls ApplyDamage on the hit object and its parents.
			// DontRequireReceiver lets the shot pass silently when none of them has that method.
			hit1.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}

		if(hit2.collider != null) // if hitting something
		{
			Instantiate(explosion, hit2.point, originCacoEye1.rotation);
			hit2.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}

		if(hit3.collider != null) // if hitting something
		{
			Instantiate(explosion, hit3.point, originCacoEye1.rotation);
			hit3.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}

		// One laser sound covers all three beams.
		GetComponent<AudioSource>().PlayOneShot(shootSoundLaser);
	}

	// ATTACK 4
	public virtual void attackMinigunLeft()
	{		
		// The left gun fires from the eye origin, while the right gun uses the cannon origin.
		originEye.LookAt(Target.position);

		Rigidbody instantiatedProjectile = null;
		instantiatedProjectile = Instantiate(projectile, originEye.position, originEye.rotation) as Rigidbody;
		instantiatedProjectile.velocity = (Target.position - originEye.position).normalized * projectileSpeed*2;
		
		GetComponent<AudioSource>().PlayOneShot(shootSoundCannon);
	}	

	// ATTACK 5
	public virtual void attackMinigunRight()
	{		
		// Fires from the cannon origin toward the player's current position at projectileSpeed *
		// 2.
		originCannon.LookAt(Target.position);

		Rigidbody instantiatedProjectile = null;
		instantiatedProjectile = Instantiate(projectile, originCannon.position, originCannon.rotation) as Rigidbody;
		instantiatedProjectile.velocity = (Target.position - originCannon.position).normalized * projectileSpeed*2;

		GetComponent<AudioSource>().PlayOneShot(shootSoundCannon);
	}

	// LINE RENDERER
	public virtual IEnumerator attackEyeLaser()
	{		
		// A single-beam counterpart of attackCacoLaser that uses the eye origin, lineRenderer1 and
		// the main rail effect.
		int damage = 10;
		
		RaycastHit hit = new RaycastHit();
		// Captured before the 0.5 s wait, so the beam follows the aim the eye had when the attack
		// began.
		Vector3 direction = originEye.transform.forward;
		
		yield return new WaitForSeconds(0.5f);

		Physics.Raycast(originEye.transform.position, direction, out hit, 1000, layerMask);
		
		lineRenderer1.SetPosition(0, originEye.position);
		lineRenderer1.SetPosition(1,  hit.point);

		// Started only after the line endpoints have been written for this shot.
		rail.PlayRail();

		if(hit.collider != null) // if hitting something
		{
			Instantiate(explosion, hit.point, originEye.rotation);
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}

		GetComponent<AudioSource>().PlayOneShot(shootSoundLaser);
	}

	// DEATH
	public virtual IEnumerator Death()
	{
		// Removing the tag keeps this boss out of tag-based searches, including the Enemy sweep
		// below.
		gameObject.transform.tag = "Untagged";
		// Disabling the agent halts all further pathing.
		ai.enabled = false;

		GetComponent<AudioSource>().PlayOneShot(deathSound);

		// Part2 and part5 keep their current material while dying.
		if(!part2 && !part5) spriteRenderer.material = materialDeath;

		// DEATH CAMERA
		if(part5)
		{
			// Parented first and then snapped to the anchor's pose, so the camera stays on
			// deathCamPos if the anchor moves.
			ingameCamera.parent = deathCamPos;
			// Player state is saved before the player scripts are disabled.
			Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().SavePrefs();
			playerMovement.enabled = false;
			playerScript.enabled = false;
			playerFootsteps.enabled = false;
			uiHud.SetActive(false);
			ingameCamera.position = deathCamPos.position;
			ingameCamera.rotation = deathCamPos.rotation;
			// Depth 2 draws this camera over any camera with a lower depth.
			ingameCamera.GetComponent<Camera>().depth = 2;

			// STOP ENTIRE LEVEL
			gameObject.transform.tag = "Untagged";
			// This boss is already untagged, so it is not deactivated here, which would stop this
			// coroutine. Every remaining Enemy-tagged object is switched off.
			GameObject[] gameObjectsInLevel = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject go in gameObjectsInLevel)
				go.SetActive(false);

			// Every child of the camera is deactivated as well.
			foreach (Transform child in ingameCamera) 
			{ 
				child.gameObject.SetActive(false);
			}
		}

		// Each dying frame lasts frameRate/100 seconds. For example, frameRate 10 with 20 frames
		// takes 2 s.
		for(int i=0;i<dyingSprites.Length;i++)
		{
			spriteRenderer.sprite = dyingSprites[i];
			yield return new WaitForSeconds((frameRate/100));
			
			// Screen shake is requested on every frame of the death animation and released once
			// after the loop.
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;

			// Bursts fire on frames 0, 5, 10 and so on.
			if(part5 && i % 5 == 0)
			{
				// The sphere is moved to a random point within one unit of its parent's origin,
				// and an explosion is spawned there.
				randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
				Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			}
		}

		// Shake stops once the last dying frame has been shown.
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;

		if(!part5)
		{
			// The next stage is spawned with this boss's pose before this object is destroyed.
			Instantiate(bossNextStage, gameObject.transform.position, gameObject.transform.rotation);
			Destroy(gameObject);
		}
		else
		{
			// Completion flags are written before the credits load.
			FileBasedPrefs.SetInt("SavedGame", 1);
			FileBasedPrefs.SetInt("ProgressSaved", 1);
			
			FileBasedPrefs.SetInt("BOSS_5_COMPLETE", 1);
			FileBasedPrefs.SetInt("BOSS_5_UNLOCKED", 1);
			
			FileBasedPrefs.SetInt("GameComplete", 1); // COMPLETE
			FileBasedPrefs.SetInt("GameCompleteMessage", 1); // MESSAGE
			FileBasedPrefs.SetInt("GameCompleteAtLeastOnce", 1);
			// Achievements below are set after the credits load is requested, and only for a full
			// run.
			stageManager.loadCredits();

			// A missing SingleStage key reads as 0, which counts as a full run.
			if(FileBasedPrefs.GetInt("SingleStage", 0) == 0)
			{
				int i;

				// GogEnabled is checked first, so the SteamEnabled branch runs only when
				// GogEnabled is false.
				if(DefineChecker.Instance.GogEnabled)
				{
					if(GalaxyManager.Instance != null)
					{
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("fifthBoss");					
						// Difficulty 0 grants easy; 1 grants easy and standard; 3 grants easy,
						// standard and medium; 2 grants all four, including hard. Other values
						// grant only fifthBoss.
						i = FileBasedPrefs.GetInt("Difficulty", 0);
						
						if(i == 0) GalaxyManager.Instance.StatsAndAchievements.SetAchievement("easyDifficulty");
						else if(i == 1) 
						{
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("easyDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("standardDifficulty");
						}
						else if(i == 2) 
						{
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("easyDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("standardDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("mediumDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("hardDifficulty");
						}
						else if(i == 3)
						{
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("easyDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("standardDifficulty");
							GalaxyManager.Instance.StatsAndAchievements.SetAchievement("mediumDifficulty");
						}
					}
				}
				else if(DefineChecker.Instance.SteamEnabled)
				{
					// Mirrors the GogEnabled branch through SteamManager.Handler, with the same
					// difficulty mapping.
					if(SteamManager.Instance != null)
					{
						SteamManager.Handler.SetAchievement("fifthBoss");					
						i = FileBasedPrefs.GetInt("Difficulty", 0);
						
						if(i == 0) SteamManager.Handler.SetAchievement("easyDifficulty");
						else if(i == 1) 
						{
							SteamManager.Handler.SetAchievement("easyDifficulty");
							SteamManager.Handler.SetAchievement("standardDifficulty");
						}
						else if(i == 2) 
						{
							SteamManager.Handler.SetAchievement("easyDifficulty");
							SteamManager.Handler.SetAchievement("standardDifficulty");
							SteamManager.Handler.SetAchievement("mediumDifficulty");
							SteamManager.Handler.SetAchievement("hardDifficulty");
						}
						else if(i == 3)
						{
							SteamManager.Handler.SetAchievement("easyDifficulty");
							SteamManager.Handler.SetAchievement("standardDifficulty");
							SteamManager.Handler.SetAchievement("mediumDifficulty");
						}
					}
				}
			}
		}
	}
}
