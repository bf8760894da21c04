/*
 * Drives one arctic enemy as a Unity component. Each frame, Update looks for the player with a
 * raycast, sets the sprite from arrays indexed by time, steers a NavMeshAgent toward a point
 * beside the player, and starts the AttackSprites coroutine when the player is in range.
 * AttackSprites plays a sprite sequence chosen by the type flags and an exact array length, and
 * partway through calls Attack or eldritchAttack to deal melee, hitscan or projectile damage to
 * the player. The public Apply* methods take hits from outside, raise chaseRange, stun or freeze
 * the enemy, and start one of the Death* routines once health reaches zero. Burn and freeze are
 * timers that Update counts down, and Update can also start DeathBurn or DeathFrozen; the dead
 * flag, set right after a death routine starts, stops Update and blocks a second death.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_ENEMY_ARCTIC : MonoBehaviour
{

	/// <summary>
	/// Start fetches this from the same GameObject, replacing any Inspector value. chase sets its
	/// destination, Update zeroes its velocity to hold the enemy in place, and the death routines
	/// disable it.
	/// </summary>
	public UnityEngine.AI.NavMeshAgent ai;
	/// <summary>
	/// Materials swapped onto spriteRenderer. Update restores the normal one when neither the burn
	/// nor the freeze timer is running, ApplyBurnDamage and ApplyFreeze set the burning and frozen
	/// ones, and DeathMagic uses the death material.
	/// </summary>
	public Material materialNormal;
	public Material materialBurning;
	public Material materialFrozen;
	public Material materialDeath;
	/// <summary>
	/// moveValue is a random 0..1 roll that Update refreshes whenever moveTimer passes
	/// moveTimerMax, which Start sets to a random 0.1 to 0.6 s. chase reads it to place the
	/// destination one unit to the enemy's right (above 0.5) or left (below 0.5) of the player, and
	/// keeps that offset in moveDirection.
	/// </summary>
	public float moveValue;
	public float moveTimer;
	public float moveTimerMax;
	public Vector3 moveDirection;
	/// <summary>
	/// Type flags pick which attack sequence AttackSprites plays and, for the flamethrower variant,
	/// which Attack branch and death effects apply. Each AttackSprites branch also needs
	/// attackSprites to have one exact length, so a mismatched flag or frame count plays no attack
	/// at all.
	/// </summary>
	[Header("Type")]
	public bool yeti;
	public bool looker;
	public bool tentacle;
	public bool goo;
	public bool polarguy;
	public bool polarguyflamethrower;
	public bool shambler;
	public bool shamblerDamaged;
	public bool shamblerDamagedHeavy;
	/// <summary>
	/// Only Death reads hasNextStage: it spawns monsterNextStage at the same spot and destroys this
	/// object. The other death routines leave the body in place.
	/// </summary>
	public bool hasNextStage;
	public GameObject monsterNextStage;
	/// <summary>
	/// canMorph together with polarguy makes every death routine skip its normal reward and
	/// animation block, spawn theThing where the enemy stood and destroy this object.
	/// </summary>
	public bool canMorph;
	public Transform theThing;
	/// <summary>
	/// health is doubled in Start, together with maxHealth, when UnlockedGuns is set. The Apply*
	/// methods and the burn timer subtract from it, and Update clamps it at zero. Reaching zero
	/// does not kill on its own: a death routine starts only from an Apply* method, or from Update
	/// while the enemy is burning or frozen.
	/// </summary>
	[Header("Stats")]
	public float health = 3;
	public float maxHealth;
	public TextMesh display;
	/// <summary>
	/// Set right after a death routine is started. Every path that starts one checks it first, and
	/// Update does nothing while it is true.
	/// </summary>
	public bool dead = false;
	/// <summary>
	/// Experience and damage bounds go to the integer Random.Range, whose upper bound is exclusive.
	/// minDamage 1 and maxDamage 3 give 1 or 2; after the UnlockedGuns doubling to 2 and 6 they
	/// give 2 to 5.
	/// </summary>
	public int minExp = 1;
	public int maxExp = 3;
	public int minDamage = 1;
	public int maxDamage = 3;
	public float timeBeforeAttack = 2.0f;
	/// <summary>
	/// Each clip array is indexed with Random.Range(0, Length), so every array that can be reached
	/// needs at least one clip. hurtSound plays on damaging hits, detectedSound once on first
	/// sighting, and shootSound on each Attack branch that deals damage or fires.
	/// </summary>
	[Header("Sounds")]
	public AudioClip[] hurtSound;
	public AudioClip[] deathSound;
	public AudioClip overkillSound;
	public AudioClip[] deathFrozen;
	public AudioClip[] detectedSound;
	public AudioClip[] shootSound;
	private AudioClip randomSound;
	/// <summary>
	/// Private latch set once the detection sound has played. Nothing clears it, so that sound and
	/// the chaseRange bonus that goes with it happen once per enemy.
	/// </summary>
	private bool playingAudio = false;

	/// <summary>
	/// idle, walking and stunned frames are looped by time in Update and may have any non-zero
	/// length. The overkill, burn and magic death routines index fixed slots (18, 22 and 10
	/// frames), and Death plays dyingSprites in full, whatever its length.
	/// </summary>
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
	/// Scales both the looping animations (frame = Time.time * frameRate modulo the array length)
	/// and the one-shot sequences, which wait frameRate / 100 / 3 seconds per frame. At the default
	/// 0.3 that wait is 0.001 s, so each step lasts about one rendered frame, because a coroutine
	/// resumes no sooner than the next frame.
	/// </summary>
	public float frameRate = 0.3f;
	/// <summary>
	/// explosion and napalm are both spawned at y = 1 when the flamethrower variant dies. fireLight
	/// is switched on while the burn timer runs and off at death.
	/// </summary>
	public GameObject explosion;
	public GameObject napalm;
	public GameObject fireLight;
	/// <summary>
	/// hit holds the result of Update's raycast toward Target. Target is the Player-tagged object
	/// found in Start; it receives damage through SendMessage, and the death routines read its perk
	/// and player-system components.
	/// </summary>
	[Header("Target Properties")]
	public RaycastHit hit;
	public Transform Target;
	/// <summary>
	/// chaseRange limits both the sight raycast and the detection distance. It grows by 10 on first
	/// sighting and on every damaging hit, so 15 becomes 25 after sighting and 35 after one hit.
	/// attackRange starts the attack cycle; attackMeleeRange and attackRangedRange split distance
	/// into melee and ranged bands for hasBothAttacks enemies.
	/// </summary>
	[Header("Vision range Properties")]
	public float chaseRange = 15f;
	public float attackRange = 1.5f;
    public float attackMeleeRange = 2f;
    public float attackRangedRange = 15f;
	/// <summary>
	/// Layers the sight ray can hit. The player counts as seen only when the first hit on these
	/// layers is Target itself, so anything on these layers in between blocks sight.
	/// </summary>
	[Header("Detection Properties")]
	public LayerMask layerMask;
	/// <summary>
	/// Nothing in this class sets detectedPlayer back to false. Sighting sets it, and so does every
	/// Apply* damage or stun call, so a hit from out of sight also starts the chase.
	/// </summary>
	public bool detectedPlayer = false;
	public bool isInLineOfSight = false;
	[Header("Attacking Properties")]
	public bool hasBothAttacks = false;
	public bool isAbleToShoot = false;
	/// <summary>
	/// Earliest Time.time at which AttackSprites may begin another cycle.
	/// </summary>
	private float attackTime;
	public int indexAttack;
	/// <summary>
	/// Cooldown between attack cycles. Start multiplies it by 0.6 under UnlockedGuns. For
	/// hasBothAttacks enemies, Update replaces it with primaryAttackRepeatTime or
	/// secondaryAttackRepeatTime whenever the player is inside one of the two bands.
	/// </summary>
	public float attackRepeatTime = 1.0f;
	public float primaryAttackRepeatTime = 1.0f;
    public float secondaryAttackRepeatTime = 3.0f;
    public bool isAttacking = false;
	[Header("Shooting Properties")]
	public bool shootsHitScan = false;
	/// <summary>
	/// AttackSprites sets canShoot back to true at the start of each cycle, and every projectile
	/// branch of Attack clears it. So at most one projectile spawns per cycle, even when a sequence
	/// calls Attack twice.
	/// </summary>
	public bool canShoot = true;
	public Rigidbody projectile;
	public GameObject eldritchProjectile;
	public GameObject fireProjectile;
	public Transform flameOrigin;
	/// <summary>
	/// Speed given to spawned projectiles along the normalised direction from the aim origin to the
	/// target point.
	/// </summary>
	public int projectileSpeed = 3;
	[Header("Hit Properties")]
	public bool stunned = false;
	public bool frozen = false;
	public float stunTime;
	public bool canMove = true;
	public bool isBurning = false;
	/// <summary>
	/// Seconds of burning left. ApplyBurnDamage adds to it, and Update counts it down and each
	/// frame removes burnDamage * burnTime * deltaTime health, so damage per second falls as the
	/// timer runs out. Example: burnDamage 2 and burnTime 3 start at 6 per second and remove about
	/// 2 * 3 * 3 / 2 = 9 health in total.
	/// </summary>
	public float burnTime;
	/// <summary>
	/// Seconds of freeze left. ApplyFreeze adds to it and Update counts it down; while it runs,
	/// incoming damage is doubled and the agent velocity is zeroed. ApplyBurnDamage sets it to
	/// zero.
	/// </summary>
	public float freezeTime;
	public float burnDamage;
	/// <summary>
	/// Most deaths pick from drop. dropPlus replaces it only in DeathFrozen under UnlockedGuns, and
	/// is indexed with a roll over drop.Length, so it needs at least as many entries as drop.
	/// lootChance is a percentage checked against a 0..99 roll.
	/// </summary>
	[Header("Loot Properties")]
	public GameObject[] drop;
	public GameObject[] dropPlus;
	public GameObject manaSoul;
	public int lootChance = 60;
	/// <summary>
	/// Copy of attackRepeatTime taken in Start before the UnlockedGuns scaling.
	/// </summary>
	private float attackRepeatTimeSlow;

	// Use this for initialization
	public virtual void Start()
	{
		// Needs a Player-tagged object in the scene. After caching it and the agent, Start applies
		// save options read through FileBasedPrefs: FastMonsters = 1 doubles agent speed, and a
		// non-zero UnlockedGuns doubles health and damage, sets lootChance to 90 and cuts the
		// attack cooldown to 60 percent.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ai = (UnityEngine.AI.NavMeshAgent)GetComponent(typeof(UnityEngine.AI.NavMeshAgent));

		if(FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
			ai.speed *= 2;

		attackRepeatTimeSlow = attackRepeatTime;

		// Each enemy rolls its own sidestep interval and stun length, so a group does not change
		// direction or recover at the same moment.
		moveTimerMax = Random.Range(0.1f, 0.6f);
		stunTime = Random.Range(0.2f, 0.5f);
		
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

	// Update is called once per frame
	public virtual void Update()
	{
		// Per-frame state machine that does nothing once dead. Order matters here. Detection runs
		// first, so this frame's chase and attack checks see the new flags. The burn block runs
		// before the freeze block, so an enemy that is both burning and frozen when health hits
		// zero dies through DeathBurn, and dead then skips the frozen check.
		if (dead == false)
		{
			// Casts from the enemy toward the player, up to chaseRange on layerMask, and stores
			// the first hit in hit for the sight test below.
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight needs the player within chaseRange, not invisible, not entering, and the level
			// not complete, with the enemy not stunned. If those pass but the ray's first hit is
			// not Target, line of sight is lost, while detectedPlayer keeps its value.
			if (Vector3.Distance(transform.position, Target.position) < chaseRange && !SCRIPT_PLAYER_SYSTEM.isInvisible && stunned == false && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete)
				if (hit.transform == Target)
				{
					if (Vector3.Distance(transform.position, Target.position) < chaseRange)
					{
						detectedPlayer = true;
						isInLineOfSight = true;
						// goo enables whichever of its box and capsule colliders exist once it
						// sees the player.
						if (goo == true)
						{
							if (GetComponent(typeof(BoxCollider)) != null)
								((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = true;
							if (GetComponent(typeof(CapsuleCollider)) != null)
								((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = true;
						}

					}
                }
				else
					isInLineOfSight = false;

			// Line of sight is also cleared outside range or after the level is complete, because
			// the raycast branch above only runs inside range.
			if (Vector3.Distance(transform.position, Target.position) > chaseRange)
				isInLineOfSight = false;
			if (SCRIPT_PLAYER_SYSTEM.levelComplete == true)
				isInLineOfSight = false;

			// First sighting: plays one random detection clip and extends chaseRange by 10. The
			// playingAudio latch makes this a one-time event.
			if (playingAudio == false && detectedPlayer == true && isInLineOfSight == true)
			{
				chaseRange += 10;
				randomSound = detectedSound[Random.Range(0, detectedSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				playingAudio = true;
			}

			// Walking frame is (int)(Time.time * frameRate % length). With frameRate 0.3, 4
			// walking sprites and Time.time 11, this is (int)(3.3 % 4) = 3, and the frame advances
			// about every 3.3 s.
			if (Vector3.Distance(transform.position, Target.position) < chaseRange && detectedPlayer == true && !frozen && !isAttacking && stunned == false)
			{
				int i = (int)(Time.time * frameRate % walkingSprites.Length);
				spriteRenderer.sprite = walkingSprites[i];

				if (detectedPlayer == true)
				{
					// Chases while outside attackRange. Shooting enemies (isAbleToShoot) also keep
					// chasing inside it, so both calls can run in one frame and set the same
					// destination twice.
					if (canMove == true && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && Vector3.Distance(Target.position, transform.position) > attackRange && dead == false && !SCRIPT_PLAYER_SYSTEM.levelComplete)
						chase();
					if (canMove == true && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && isAbleToShoot == true && dead == false && !SCRIPT_PLAYER_SYSTEM.levelComplete)
						chase();

				}
			}

			// Starts an AttackSprites coroutine on every frame the player is in range and in
			// sight. AttackSprites ends without doing anything until its cooldown has passed, so
			// only one cycle begins per attackRepeatTime.
			if (Vector3.Distance(transform.position, Target.position) < attackRange && detectedPlayer == true && frozen == false && SCRIPT_PLAYER_SYSTEM.isInvisible == false && stunned == false && dead == false && isInLineOfSight == true)
				StartCoroutine(AttackSprites());

			// For two-attack enemies the cooldown follows the band: melee distance uses
			// primaryAttackRepeatTime, and the band between attackMeleeRange and attackRangedRange
			// uses secondaryAttackRepeatTime. Outside both bands, the last value is kept.
			if (Vector3.Distance(transform.position, Target.position) <= attackMeleeRange && hasBothAttacks == true)
				attackRepeatTime = primaryAttackRepeatTime;

			if (Vector3.Distance(transform.position, Target.position) <= attackRangedRange && Vector3.Distance(transform.position, Target.position) > attackMeleeRange && hasBothAttacks == true)
				attackRepeatTime = secondaryAttackRepeatTime;

			// Idle only plays before the first detection, because detectedPlayer is never cleared
			// in this class.
			if (detectedPlayer == false && dead == false && frozen == false && stunned == false && isInLineOfSight == false)
			{ // play idle animation
				int i = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[i];
			}

			if (stunned == true && dead == false)
			{
				int i = (int)(Time.time * frameRate % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites[i];
			}

			// Re-rolls moveValue every moveTimerMax seconds, so chase switches between the left
			// and right offset at random.
			moveTimer += Time.deltaTime * 1;
			if (moveTimer >= moveTimerMax)
			{
				moveTimer = 0;
				moveValue = Random.Range(0.0f, 1.0f);
			}

			// While the timer runs, the light is on and isBurning is forced to true each frame.
			// This is what lets the death check below, and ApplyBurnDamage's own kill branch,
			// choose DeathBurn.
			if (burnTime > 0)
			{
				burnTime -= Time.deltaTime;
				isBurning = true;
				fireLight.SetActive(true);
				health -= burnDamage * burnTime * Time.deltaTime;
				if (isBurning == false)
				{
					isBurning = true;
					StartCoroutine(ApplyBurn());
				}
			}
			// When the timer ends, the burn state resets: light off, normal material unless frozen
			// (the frozen material stays), and burnDamage back to 1.
			if (burnTime <= 0)
			{
				isBurning = false;
				fireLight.SetActive(false);
				if (frozen == false)
					spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 1;
			}
			// Starts the burn death when health is at or below zero, whether from the tick above
			// or from a burn hit that landed before isBurning was set. This path starts DeathBurn
			// for every type, shamblers included.
			if (health <= 0 && isBurning == true && dead == false)
			{
				StartCoroutine(DeathBurn());
				dead = true;
			}

			if (freezeTime > 0)
			{
				freezeTime -= Time.deltaTime;
				frozen = true;
			}
			// Thawing restores the normal material unless the enemy is burning, in which case the
			// burning material stays.
			if (freezeTime <= 0)
			{
				frozen = false;
				if (isBurning == false)
					spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}
			// Checked after the burn death, so it only starts DeathFrozen when that check did not
			// already set dead.
			if (health <= 0 && frozen == true && dead == false)
			{
				DeathFrozen();
				dead = true;
			}

			// Clamped after the death checks, which only need health at or below zero.
			if (health <= 0)
				health = 0;

			// Holds the enemy still by zeroing the agent velocity each frame while it cannot move,
			// is frozen, or is within 1.5 units of the player. The agent and its destination are
			// left as they are.
			if (canMove == false || Vector3.Distance(Target.position, transform.position) <= 1.5f || frozen == true)
				ai.velocity = Vector3.zero;
		}
	}

	/// <summary>
	/// Entering a trigger tagged Water ends burning. burnTime is cleared here, and the next Update
	/// turns off the light and resets burnDamage and the material.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Water")
			burnTime = 0;
	}

	/// <summary>
	/// Sets the agent destination one unit to the enemy's right or left of the player, chosen by
	/// moveValue; exactly 0.5 keeps the previous moveDirection. Example: player at (10,0,5), enemy
	/// facing +z, moveValue 0.8 gives destination (11,0,5).
	/// </summary>
	public virtual void chase()
	{
		if (canMove == true && dead == false && frozen == false)
		{ 
			if (moveValue > 0.5f)
				moveDirection = (transform.right * 1);
			if (moveValue < 0.5f)
				moveDirection = (-transform.right * 1);
			ai.destination = (Target.position + moveDirection);
		}
    }

	/// <summary>
	/// Plays a random hurt clip and clears isBurning 0.4 s later. Update sets isBurning back to
	/// true on any frame while the burn timer is still running.
	/// </summary>
	public virtual IEnumerator ApplyBurn()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
		yield break;
	}

	/// <summary>
	/// Ordinary hit. The rigidbody turns non-kinematic for the stun, so physics forces act on it.
	/// Damage is doubled by an active curse and again if frozen (3 becomes 12 with both). At zero
	/// health it starts Death, or DeathFrozen if frozen. Otherwise it waits stunTime and restores
	/// movement and the kinematic body; a hit on an already dead enemy also takes this last branch.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange = chaseRange + 10;
		if (frozen == true)
			damage *= 2;
		health -= damage;

		if (health <= 0 && !frozen && !dead)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		else if (health <= 0 && frozen && !dead)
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
	/// Same flow as ApplyDamage, except that a kill on a non-frozen enemy plays DeathOverkill. The
	/// three shambler types play Death instead.
	/// </summary>
	public virtual IEnumerator ApplyExplosiveDamage(float damage)
	{
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange = chaseRange + 10;
		if (frozen == true)
			damage *= 2;
		health -= damage;

		if (health <= 0 && frozen == false && !dead)
		{
			isBurning = false;
			burnTime = 0;
			if (!shambler && !shamblerDamaged && !shamblerDamagedHeavy)
				StartCoroutine(DeathOverkill());
			else
				StartCoroutine(Death());
			dead = true;
		}
		else if (health <= 0 && frozen == true && dead == false)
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
	/// Fire hit; the flamethrower variant ignores it completely. Damage is doubled by curse and by
	/// frozen. The hit then thaws the enemy, adds damage seconds to the burn timer, sets the
	/// per-second burn rate to damage, and subtracts damage from health at once. Unless the enemy
	/// dies, the stun set here is cleared before the method returns.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
    {
        if (!polarguyflamethrower)
        {
            if (SCRIPT_CURSE.curseActive)
                damage *= 2;
            spriteRenderer.material = materialBurning;
            stunned = true;
            detectedPlayer = true;
            canMove = false;
            if (frozen == true)
                damage *= 2;
            // The frozen doubling above is applied before this thaw, so the hit that ends a freeze
            // is still doubled. frozen itself stays true until the next Update.
            freezeTime = 0;
            burnTime += damage;
            burnDamage = damage;
            ((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[Random.Range(0, hurtSound.Length)];
            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
            chaseRange = chaseRange + 10;
            health -= damage;
            // Only Update sets isBurning, so a first fire hit on an enemy that is not yet burning
            // and drops health to zero does not kill here. Example: 3 health, not burning, not
            // frozen, 4 fire damage leaves -1 health; the next Update sees burnTime above zero,
            // sets isBurning and starts DeathBurn.
            if ((health <= 0) && isBurning == true && dead == false)
            {
                if (!shambler && !shamblerDamaged && !shamblerDamagedHeavy)
                    StartCoroutine(DeathBurn());
                else
                    StartCoroutine(Death());
                dead = true;
            }
            else if (health <= 0 && frozen == true && dead == false)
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
    }

    /// <summary>
    /// Magic hit with the same curse and frozen doubling. The kill branch does not test frozen, so
    /// any kill here plays DeathMagic, or Death for shamblers, even on a frozen enemy. Without a
    /// kill, the stun is cleared before the method returns.
    /// </summary>
    public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange = chaseRange + 10;
		if (frozen == true)
			damage *= 2;
		health -= damage;
		if (health <= 0 && dead == false)
		{
			if(!shambler && !shamblerDamaged && !shamblerDamagedHeavy)
				StartCoroutine(DeathMagic());
			else
				StartCoroutine(Death());
			dead = true;
		}
		else if (health <= 0 && frozen == true && dead == false)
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
	/// Stuns for the given seconds without damage, and alerts the enemy. Overlapping calls each
	/// restore movement when their own wait ends, so the one that ends first frees the enemy.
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
	/// Freeze durations add up: two 2 s freezes give 4 s. The frozen material stays until Update's
	/// countdown reaches zero, and longer if the enemy is burning.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
	}

	/// <summary>
	/// One attack cycle, gated by attackTime: started at 5 s with a 1 s cooldown, the next cycle
	/// can begin after 6 s. It locks movement and sets canShoot back to true, then plays every
	/// branch whose type flag and exact frame count match, firing Attack or eldritchAttack at a
	/// fixed frame. Most branches skip a frame if the enemy is dead or stunned; the shambler
	/// branches check only dead.
	/// </summary>
	public virtual IEnumerator AttackSprites()
	{
		if (Time.time > attackTime && !dead)
		{
			canMove = false;
			canShoot = true;
			isAttacking = true;
			attackTime = Time.time + attackRepeatTime;

			// goo: 13 frames; the hit is launched after the frame at index 8.
			if (attackSprites.Length == 13 && !stunned && !dead && goo)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[8];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[12];
			}
			// yeti: 17 frames; the hit is launched after index 3.
			if (attackSprites.Length == 17 && !stunned && !dead && yeti)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[3];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[16];
			}

			// tentacle: 11 frames. After index 5 it spawns the eldritch projectile instead of
			// calling Attack, so Attack's range and sight checks do not apply.
			if (attackSprites.Length == 11 && !stunned && !dead && tentacle)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[5];
				eldritchAttack();
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[10];

			}

			// polarguy: 10 frames and two Attack calls, after indices 2 and 4. A melee polarguy
			// deals two hits per cycle. A shooting one spawns one projectile, because the first
			// call clears canShoot.
			if (attackSprites.Length == 10 && !stunned && !dead && polarguy)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[4];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[9];
			}

			// looker: 19 frames; the hit is launched after index 13.
			if (attackSprites.Length == 19 && !stunned && !dead && looker)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[13];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[16];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[17];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[18];
			}

			// Full-health shambler with both attacks: melee sequence when the player is closer
			// than attackMeleeRange, with the hit after index 6.
			if (attackSprites.Length == 10 && !stunned && !dead && shambler && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				if (!dead)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[6];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[9];
			}

			// Ranged sequence from attackSpritesSecondAttack when the player is between the two
			// ranges. Distance is measured again when this check is reached, after any melee
			// sequence above has played.
			if (attackSpritesSecondAttack.Length == 10 && !stunned && !dead && shambler && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackRangedRange && Vector3.Distance(Target.position, transform.position) > attackMeleeRange)
			{
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[6];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate /100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[9];
			}

			// Damaged shambler: 11-frame melee and ranged sequences with the same band rules and
			// the hit after index 6.
			if (attackSprites.Length == 11 && !stunned && !dead && shamblerDamaged && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				if (!dead)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[6];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[10];
			}

			if(attackSpritesSecondAttack.Length == 11 && !stunned && !dead && shamblerDamaged && hasBothAttacks && Vector3.Distance(Target.position, transform.position) < attackRangedRange && Vector3.Distance(Target.position, transform.position) > attackMeleeRange)
			{
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[6];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[9];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSpritesSecondAttack[10];
			}


			// Heavily damaged shambler: no hasBothAttacks test and no ranged sequence, so it only
			// attacks inside attackMeleeRange.
			if (attackSprites.Length == 10 && !stunned && !dead && shamblerDamagedHeavy && Vector3.Distance(Target.position, transform.position) < attackMeleeRange)
			{
				if (!dead)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[5];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[6];
				StartCoroutine(Attack());
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead)
					spriteRenderer.sprite = attackSprites[9];
			}

			// Flamethrower variant: 4 frames, with Attack after the third.
			if (attackSprites.Length == 4 && !stunned && !dead && polarguyflamethrower)
			{
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate / 100 / 3);
				if (!dead && !stunned)
					StartCoroutine(Attack());
				spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate / 100 / 3);
			}
			// Reached at the end of every cycle that passed the cooldown gate, whether or not a
			// branch matched.
			isAttacking = false;
			canMove = true;
		}
	}

	/// <summary>
	/// Spawns eldritchProjectile at flameOrigin's position and rotation. This method sets no
	/// velocity or damage itself.
	/// </summary>
	public virtual void eldritchAttack()
	{
		Instantiate(eldritchProjectile, flameOrigin.position, flameOrigin.rotation);
	}

	/// <summary>
	/// Resolves the damage part of an attack after checking again that the enemy is alive, not
	/// stunned or frozen, alerted, and in sight of a visible player. Its branches are independent
	/// ifs chosen by the shooting flags and distance: hitscan, plain melee, projectile variants
	/// gated by canShoot, and a melee/ranged pair for hasBothAttacks. Player damage is sent as
	/// ApplyDamage through SendMessage with Random.Range(minDamage, maxDamage).
	/// </summary>
	public virtual IEnumerator Attack()
	{

		if (detectedPlayer == true && isInLineOfSight == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false)
		{
			// Aim origins are 0.4 above, 0.4 below and at the enemy's centre, all built from
			// localPosition.
			Vector3 attackOriginAboveWaist = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z);
			Vector3 attackOriginUnderWaist = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.4f, transform.localPosition.z);
			Vector3 attackOriginMiddleTransform = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			// Hitscan has no distance or canShoot check of its own. It relies on AttackSprites
			// having been started inside attackRange.
			if (isAbleToShoot && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == true && isInLineOfSight == true)
			{
				Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}

			if (Vector3.Distance(Target.position, transform.position) < attackRange && isAbleToShoot == false && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == false)
			{
				Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}

			// Generic projectile: spawned above the waist and sent toward a point 0.4 above the
			// player's origin.
			if (Vector3.Distance(Target.position, transform.position) < attackRange && isAbleToShoot == true && canShoot == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == false && !polarguy && !polarguyflamethrower)
			{
				Rigidbody bulletInstance = null;
				bulletInstance = Instantiate(projectile, attackOriginAboveWaist, transform.rotation) as Rigidbody;
				bulletInstance.velocity = (Target.position + new Vector3(0, 0.4f, 0) - attackOriginAboveWaist).normalized * projectileSpeed;
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}

			// polarguy turns flameOrigin toward the player and spawns from it. The velocity,
			// though, is aimed from the below-waist origin to the player's origin.
			if (Vector3.Distance(Target.position, transform.position) < attackRange && isAbleToShoot == true && canShoot == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == false && polarguy == true)
			{
				Rigidbody bulletInstance = null;
				flameOrigin.LookAt(Target);
				bulletInstance = Instantiate(projectile, flameOrigin.position, flameOrigin.rotation) as Rigidbody;
				bulletInstance.velocity = (Target.position - attackOriginUnderWaist).normalized * projectileSpeed;
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}

			// Flamethrower: damages the player directly and spawns fireProjectile at flameOrigin.
			// canShoot is cleared only after one short wait.
			if (Vector3.Distance(Target.position, transform.position) < attackRange && isAbleToShoot == true && canShoot == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == false && polarguyflamethrower == true)
			{
				Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
				Instantiate(fireProjectile, flameOrigin.position, flameOrigin.rotation);
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				yield return new WaitForSeconds(frameRate / 100 / 3);
				canShoot = false;
			}

			// Shambler projectile: spawned at the centre and aimed straight at the player's
			// origin.
			if (Vector3.Distance(Target.position, transform.position) < attackRange && isAbleToShoot == true && canShoot == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == false && shambler == true)
			{
				Rigidbody bulletInstance = null;
				bulletInstance = Instantiate(projectile, attackOriginMiddleTransform, transform.rotation) as Rigidbody;
				bulletInstance.velocity = (Target.position + new Vector3(0, 0, 0) - attackOriginMiddleTransform).normalized * projectileSpeed;
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}

			// Two-attack enemies: melee damage inside attackMeleeRange, and a projectile between
			// attackMeleeRange and attackRangedRange. Neither checks isAbleToShoot, and at exactly
			// attackMeleeRange neither fires.
			if (Vector3.Distance(Target.position, transform.position) < attackMeleeRange && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == true)
			{
				Target.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage));
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			}
		

			// Ranged half of the pair, aimed like the generic projectile from above the waist.
			if (Vector3.Distance(Target.position, transform.position) > attackMeleeRange && Vector3.Distance(Target.position, transform.position) < attackRangedRange && canShoot == true && stunned == false && frozen == false && !SCRIPT_PLAYER_SYSTEM.isInvisible && dead == false && shootsHitScan == false && hasBothAttacks == true)
			{
				Rigidbody bulletInstance = null;
				bulletInstance = Instantiate(projectile, attackOriginAboveWaist, transform.rotation) as Rigidbody;
				bulletInstance.velocity = (Target.position + new Vector3(0, 0.4f, 0) - attackOriginAboveWaist).normalized * projectileSpeed;
				randomSound = shootSound[Random.Range(0, shootSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				canShoot = false;
			}
		}
    }
	/// <summary>
	/// Death from explosive damage. Moves the enemy to layer 2 (Ignore Raycast) and rolls loot. It
	/// then either blows up the flamethrower variant or plays the 18-frame overkill animation, and
	/// finally makes the body kinematic and disables its colliders. Kill count and experience are
	/// awarded inside the two type branches, so a canMorph enemy gets neither here.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;

		// Loot rule: lootRoll is 0..99 and loot drops when it is below half of lootChance. The
		// default 60 gives 30 percent and UnlockedGuns' 90 gives 45; perk 2 doubles lootChance
		// itself, giving 60 and 90 percent.
		int randomDrop = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
			lootChance *= 2;
		// Perk 11 spawns a mana soul on every death, whatever the loot roll.
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if (lootRoll < lootChance / 2)
			Instantiate(drop[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if (polarguyflamethrower == true)
		{
			spriteRenderer.enabled = false;
			ai.enabled = false;
			fireLight.SetActive(false);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			Instantiate(overkillParticles, transform.position, transform.rotation);
			Instantiate(explosion, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
			Instantiate(napalm, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
		}

		if (polarguyflamethrower == false && canMorph == false)
		{
			ai.enabled = false;
			fireLight.SetActive(false);
			if(overkillParticles != null)
				Instantiate(overkillParticles, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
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
		}

		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		// Colliders are disabled only after the animation has played.
		if (GetComponent(typeof(BoxCollider)) != null)
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (GetComponent(typeof(CapsuleCollider)) != null)
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		// A morphing polarguy is replaced by theThing at the same position and rotation.
		if (polarguy && canMorph)
		{
			Instantiate(theThing, transform.position, transform.rotation);
			Destroy(gameObject);
		}
    }
	/// <summary>
	/// Death by fire, reached from ApplyBurnDamage or from Update's burn check. Loot, reward and
	/// cleanup follow DeathOverkill. The non-flamethrower animation is 22 burnSprites frames under
	/// the burning material, which switches back to normal on the last frame.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{

		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;

		int randomDrop = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
			lootChance *= 2;
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		// Same half-of-lootChance drop rule as DeathOverkill.
		if (lootRoll < lootChance / 2)
			Instantiate(drop[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (polarguyflamethrower == true)
		{
			spriteRenderer.enabled = false;
			ai.enabled = false;
			fireLight.SetActive(false);
			Instantiate(overkillParticles, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			Instantiate(explosion, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
			Instantiate(napalm, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
		}

		if (polarguyflamethrower == false && canMorph == false)
		{
			// The fire light is turned off even though the burning material stays on for the
			// animation.
			spriteRenderer.material = materialBurning;
			ai.enabled = false;
			fireLight.SetActive(false);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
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
		}

		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if (GetComponent(typeof(BoxCollider)) != null)
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (GetComponent(typeof(CapsuleCollider)) != null)
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		if (polarguy && canMorph)
		{
			Instantiate(theThing, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Death from magic. Same loot and reward flow, with materialDeath over ten magicSprites frames
	/// and the normal material restored on the last frame.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;

		int randomDrop = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
			lootChance *= 2;
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		if (lootRoll < lootChance / 2)
			Instantiate(drop[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
        if (polarguyflamethrower == true)
		{
			spriteRenderer.enabled = false;
			ai.enabled = false;
			fireLight.SetActive(false);
			Instantiate(overkillParticles, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			Instantiate(explosion, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
			Instantiate(napalm, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
		}

		if (polarguyflamethrower == false && canMorph == false)
		{
			// materialDeath tints the ten magic frames; the last frame is shown with the normal
			// material.
			spriteRenderer.material = materialDeath;
			ai.enabled = false;
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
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
		}
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if (GetComponent(typeof(BoxCollider)) != null)
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (GetComponent(typeof(CapsuleCollider)) != null)
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		if (polarguy && canMorph)
		{
			Instantiate(theThing, transform.position, transform.rotation);
			Destroy(gameObject);
		}
    }

	/// <summary>
	/// Immediate, non-coroutine death for a frozen enemy: no animation, the sprite becomes
	/// spriteNone, and a frozenParticle is spawned. The body is made kinematic at once instead of
	/// after an animation.
	/// </summary>
	public virtual void DeathFrozen()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;

		int randomDrop = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
			lootChance *= 2;
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		// Looser loot rule than the other deaths: drops when the roll is below the full
		// lootChance. That is 60 percent by default, 90 under UnlockedGuns, and every time once
		// perk 2 doubles it past 99. Under UnlockedGuns the prefab comes from dropPlus.
		if (lootRoll < lootChance)
			if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
				Instantiate(drop[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			else
				Instantiate(dropPlus[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (polarguyflamethrower == true)
		{
			spriteRenderer.enabled = false;
			ai.enabled = false;
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			fireLight.SetActive(false);
			Instantiate(overkillParticles, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathFrozen[Random.Range(0, deathFrozen.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			Instantiate(explosion, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
			Instantiate(napalm, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
		}

		if (polarguyflamethrower == false && canMorph == false)
		{
			fireLight.SetActive(false);
			Instantiate(frozenParticle, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathFrozen[Random.Range(0, deathFrozen.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			// spriteNone hides the body at once; the frozen particle spawned above stands in for a
			// death animation.
			spriteRenderer.sprite = spriteNone;
			ai.enabled = false;
		}
		if (GetComponent(typeof(BoxCollider)) != null)
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (GetComponent(typeof(CapsuleCollider)) != null)
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		if (polarguy && canMorph)
		{
			Instantiate(theThing, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Plain death, used by ApplyDamage and by the other hit types for shamblers. Same loot and
	/// reward steps, then dyingSprites play in order, for any length. After cleanup, a morphing
	/// polarguy becomes theThing and hasNextStage spawns monsterNextStage. If both apply, both are
	/// instantiated before the object is destroyed.
	/// </summary>
	public virtual IEnumerator Death()
	{
		gameObject.layer = 2;
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false;
		spriteRenderer.material = materialNormal;

		int randomDrop = Random.Range(0, drop.Length);
		int lootRoll = Random.Range(0, 100);
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
			lootChance *= 2;
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		// Same half-of-lootChance drop rule as DeathOverkill.
		if (lootRoll < lootChance / 2)
			Instantiate(drop[randomDrop], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);

		if (polarguyflamethrower == true)
		{
			spriteRenderer.enabled = false;
			ai.enabled = false;
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			fireLight.SetActive(false);
			Instantiate(overkillParticles, transform.position, transform.rotation);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			Instantiate(explosion, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
			Instantiate(napalm, new Vector3(transform.localPosition.x, 1, transform.localPosition.z), transform.rotation);
		}

		if (polarguyflamethrower == false && canMorph == false)
		{
			ai.enabled = false;
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			fireLight.SetActive(false);
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			randomSound = deathSound[Random.Range(0, deathSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			// Each dying frame lasts one wait of frameRate / 100 / 3 seconds. An empty array goes
			// straight to cleanup.
			for (int i = 0; i < dyingSprites.Length; i++)
			{
				spriteRenderer.sprite = dyingSprites[i];
				yield return new WaitForSeconds(frameRate / 100 / 3);
			}
		}
		((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
		if (GetComponent(typeof(BoxCollider)) != null)
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		if (GetComponent(typeof(CapsuleCollider)) != null)
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		if (polarguy && canMorph)
		{
			Instantiate(theThing, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		// The only place a next stage is spawned. It appears at this enemy's position and
		// rotation, and this object is destroyed.
		if (hasNextStage)
		{
			Instantiate(monsterNextStage, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

}
