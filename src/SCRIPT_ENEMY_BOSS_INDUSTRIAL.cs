/*
 * Drives a three-stage boss that spots the player by raycast, alternates between walking toward a
 * snapshot of the player's position and firing rockets, takes damage from several weapon types,
 * and on death either hands over to the next stage object or, in its last stage, rewards the
 * player and opens the exit. Each frame Update checks sight, advances the attack-type timer, picks
 * the eight-way facing sprite and starts AttackSprites. AttackSprites limits itself with
 * attackTime and either moves goToLocation (type 0) or plays head frames and launches Attack (type
 * 1). The Apply methods and ApplyFreeze share health, dead, stunned, frozen and canMove, and
 * whichever first finds health at or below zero sets dead and starts Death. Start must run before
 * Update, since it fills Target and goToLocation by scene lookup.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class SCRIPT_ENEMY_BOSS_INDUSTRIAL : MonoBehaviour
{
	/// <summary>
	/// NavMesh agent that chase() steers; Start doubles its speed when the FastMonsters preference
	/// is 1.
	/// </summary>
	[Header("Type")]
	public UnityEngine.AI.NavMeshAgent ai;

	/// <summary>
	/// Only when boss is set does the final stage open the exit and grant the achievement, and only
	/// then does AttackSprites run the type-1 rocket frames.
	/// </summary>
	public bool boss;

	/// <summary>
	/// Lowered by the Apply methods and clamped to zero in Update while detected; Start multiplies
	/// this and maxHealth by 1.7 when UnlockedGuns is 1, so the default 1000 becomes 1700.
	/// </summary>
	[Header("Stats")]
	public float health;

	public float maxHealth;

	/// <summary>
	/// stage2 and stage3 select the phase: neither set is the first phase, stage2 alone is the
	/// second and stage3 alone is the last; Death and Attack branch on exactly these combinations.
	/// </summary>
	public bool stage2;

	public bool stage3;

	public bool dead;

	/// <summary>
	/// Experience range passed to Random.Range's integer overload, which excludes the maximum, so
	/// the defaults 1 and 3 give 1 or 2.
	/// </summary>
	public int minExp;

	public int maxExp;

	/// <summary>
	/// Contact damage bounds, drawn the same way in OnTriggerEnter, so the defaults also yield 1 or
	/// 2.
	/// </summary>
	public int minDamage;

	public int maxDamage;

	[Header("Sounds")]
	public AudioClip hurtSound;

	public AudioClip deathSound;

	public AudioClip overkillSound;

	public AudioClip detectedSound;

	/// <summary>
	/// Index 0 plays on switching back to attack type 0 and index 1 plays with each rocket, so at
	/// least two clips are needed.
	/// </summary>
	public AudioClip[] shootSound;

	public AudioSource rocketSource;

	/// <summary>
	/// Plays the hurt clip only when idle, so rapid hits do not stack the sound.
	/// </summary>
	public AudioSource hurtSource;

	private bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;

	public SpriteRenderer headSpriteRenderer;

	/// <summary>
	/// Eight facing frames indexed by 45-degree sectors of the sprite's local y angle; Update reads
	/// indices 0 to 7.
	/// </summary>
	public Sprite[] Idle;

	public Sprite[] dyingSprites;

	/// <summary>
	/// The type-1 attack animation runs only when this holds exactly four frames.
	/// </summary>
	public Sprite[] attackSprites;

	public Sprite[] stunnedSprites;

	/// <summary>
	/// Divided by 100 or 50 to get frame delays, so the default 0.3 gives waits of 0.003 and 0.006
	/// seconds.
	/// </summary>
	public float frameRate;

	public GameObject explosion;

	[Header("Target Properties")]
	public Transform Target;

	/// <summary>
	/// Scene object found by name in Start; type-0 attacks move it to the player's current
	/// position, and chase() sends the agent there.
	/// </summary>
	public Transform goToLocation;

	/// <summary>
	/// Limits both the sight raycast and chasing; each damage call adds 10, so a boss hit five
	/// times with the default 15 sees 65 units.
	/// </summary>
	[Header("Vision range Properties")]
	public float chaseRange;

	public float attackRange;

	[Header("Detection Properties")]
	public LayerMask layerMask;

	/// <summary>
	/// Set on first sight or on any hit and never cleared in this class; the facing sprites, attack
	/// cycle and health clamp in Update run only while it is true.
	/// </summary>
	public bool detectedPlayer;

	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	public bool isAbleToShoot;

	/// <summary>
	/// Earliest Time.time at which AttackSprites may act again; each accepted attack pushes it
	/// forward by attackRepeatTime.
	/// </summary>
	private float attackTime;

	public float attackRepeatTime;

	public bool isAttacking;

	public bool shootsHitScan;

	/// <summary>
	/// Reset to true by each accepted AttackSprites call; the first-phase double volley clears it
	/// after its second rocket.
	/// </summary>
	public bool canShoot;

	public Rigidbody projectile;

	public int projectileSpeed;

	public Transform projectileOrigin1;

	public Transform projectileOrigin2;

	[Header("Hit Properties")]
	public ParticleSystem smokeParticles;

	public Color frozenColor;

	public bool stunned;

	public bool frozen;

	/// <summary>
	/// Delay ApplyDamage waits before clearing stunned and canMove; the other damage methods clear
	/// them within the same call.
	/// </summary>
	public float stunTime;

	public bool canMove;

	public CapsuleCollider hitCollider;

	[Header("Hit Properties")]
	public SCRIPT_DOOR exit;

	/// <summary>
	/// Spawned one at a time by dropPrizes, 0.1 seconds apart, which is why Death delays
	/// destruction by prizes.Length times 0.1 seconds.
	/// </summary>
	public Rigidbody[] prizes;

	public Transform prizeOrigin;

	/// <summary>
	/// Helper transform moved to random local offsets, so each death explosion spawns at its world
	/// position.
	/// </summary>
	[Header("End Death Properties")]
	public Transform randomSphere;

	/// <summary>
	/// Next-phase objects that Death activates at this boss's position and rotation.
	/// </summary>
	public Transform stage2Boss;

	public Transform stage3Boss;

	/// <summary>
	/// 0 means walk toward a snapshot of the player and 1 means fire rockets; chase() only runs on
	/// 0.
	/// </summary>
	public int currentAttackType;

	/// <summary>
	/// Seconds accumulated while detected; Update switches the attack type each time it reaches 10.
	/// </summary>
	public float timer;

	public float maxTimer;

	/// <summary>
	/// Field defaults; values saved on the component in the scene or prefab take their place when
	/// it loads.
	/// </summary>
	public SCRIPT_ENEMY_BOSS_INDUSTRIAL()
	{
		health = 1000f;
		maxHealth = 1000f;
		minExp = 1;
		maxExp = 3;
		minDamage = 1;
		maxDamage = 3;
		frameRate = 0.3f;
		chaseRange = 15f;
		attackRange = 1.5f;
		attackRepeatTime = 1f;
		canShoot = true;
		projectileSpeed = 3;
		canMove = true;
		maxTimer = 10f;
	}

	public virtual void Start()
	{
		// Needs an object tagged Player in the scene, which serves as both the sight target and
		// the experience recipient.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
			ai.speed = ai.speed * 2;
		if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1)
		{
			health *= 1.7f;
			maxHealth *= 1.7f;
		}
		// GoToLocation and OBJ_EXIT_DOOR are looked up by name, so if either is missing these
		// lines throw.
		goToLocation = GameObject.Find("GoToLocation").transform;
		exit = (SCRIPT_DOOR) GameObject.Find("OBJ_EXIT_DOOR").GetComponent(typeof(SCRIPT_DOOR));
	}

	public virtual void Update()
	{
		RaycastHit raycastHit = default(RaycastHit);
		if (!dead)
		{
			// The ray stops at the first collider on layerMask within chaseRange, so line of sight
			// holds only if that first hit is the player.
			Physics.Raycast(transform.position, Target.position - transform.position, out raycastHit, chaseRange, layerMask);
			// Sight is not updated while stunned or while the player's entering flag is set, so
			// isInLineOfSight keeps its last value during those times.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !stunned && !SCRIPT_PLAYER_SYSTEM.entering)
			{
				if (raycastHit.transform == Target)
				{
					if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange))
					{
						// The detected sound plays once, on the first sighting only.
						if (!detectedPlayer)
						{
							detectedPlayer = true;
							((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(detectedSound);
						}
						isInLineOfSight = true;
					}
				}
				else
					isInLineOfSight = false;
			}
			// Movement needs all of these: player in range, already detected, able to move, not
			// frozen, and attack type 0.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && detectedPlayer && canMove && !frozen && !dead && currentAttackType == 0)
				chase();
		}
		if (detectedPlayer)
		{
			// Picks an idle frame from the sprite's local y angle in 45-degree sectors centred on
			// 0, 45, 90 and so on; for example, 100 degrees lies between 67.5 and 112.5 and
			// selects Idle[2], while 350 wraps to Idle[0].
			if (spriteRenderer.transform.localRotation.eulerAngles.y > 337.5f || !(spriteRenderer.transform.localRotation.eulerAngles.y >= 22.5f))
				spriteRenderer.sprite = Idle[0];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 22.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 67.5f))
				spriteRenderer.sprite = Idle[1];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 67.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 112.5f))
				spriteRenderer.sprite = Idle[2];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 112.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 157.5f))
				spriteRenderer.sprite = Idle[3];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 157.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 202.5f))
				spriteRenderer.sprite = Idle[4];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 202.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 247.5f))
				spriteRenderer.sprite = Idle[5];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 247.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 292.6f))
				spriteRenderer.sprite = Idle[6];
			if (!(spriteRenderer.transform.localRotation.eulerAngles.y <= 292.5f) && !(spriteRenderer.transform.localRotation.eulerAngles.y >= 337.5f))
				spriteRenderer.sprite = Idle[7];
			// Started every frame while these hold; AttackSprites rejects calls before attackTime,
			// so real attacks happen once per attackRepeatTime.
			if (detectedPlayer && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !dead && isInLineOfSight && !SCRIPT_PLAYER_SYSTEM.dead)
				StartCoroutine(AttackSprites());
			// Counts up to 10 seconds, then resets and switches the attack pattern.
			if (!(timer >= 10) && detectedPlayer)
				timer += (float) (Time.deltaTime * 1.0);
			else
			{
				timer = 0;
				if (currentAttackType == 0)
				{
					// This condition equals !stage3, so in the first two phases the type
					// alternates every 10 seconds between 0 (repeat 3 s) and 1 (repeat 1 s), while
					// in the last phase it stays 0.
					if (!stage2 && !stage3 || stage2 && !stage3)
					{
						currentAttackType = 1;
						maxTimer = 5f;
						attackRepeatTime = 1f;
					}
					else
					{
						currentAttackType = 0;
						maxTimer = 20f;
						attackRepeatTime = 3f;
					}
				}
				else
				{
					currentAttackType = 0;
					maxTimer = 20f;
					attackRepeatTime = 3f;
				}
				// timer was just reset to 0, so this plays shootSound[0] whenever the switch lands
				// on type 0.
				if (detectedPlayer && currentAttackType == 0 && !(timer >= 0.1f))
					((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(shootSound[0]);
			}
			// Smoke plays while health is strictly between a quarter and a half of maxHealth,
			// outside the last phase; with 1000 that means between 250 and 500.
			if (!(health >= maxHealth * 0.5f) && !(health <= maxHealth * 0.25f) && !stage3)
				smokeParticles.Play();
			// Negative health from overkill is clamped to zero, but only on frames where
			// detectedPlayer is set.
			if (!(health > 0))
				health = 0.0f;
		}
	}

	public virtual void chase()
	{
		// Turns toward the player by at most 2 radians per second.
		Vector3 to = Vector3.RotateTowards(transform.forward, Target.position - transform.position, 2f * Time.deltaTime, 0f);
		transform.rotation = Quaternion.LookRotation(to);
		Vector3 normalized = (goToLocation.transform.position - transform.position).normalized;
		// goToLocation becomes the agent's destination only when it lies within about 45 degrees
		// of the facing direction (dot above 0.7), so the boss turns before walking; a point
		// straight to the side gives a dot of 0 and no new destination.
		float facing = Vector3.Dot(normalized, transform.forward);
		if (!(facing <= 0.7f))
			ai.destination = goToLocation.position;
	}

	/// <summary>
	/// Plays the hurt clip if the hurt source is idle, then waits 0.4 seconds, without changing
	/// health.
	/// </summary>
	public virtual System.Collections.IEnumerator ApplyBurn()
	{
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		yield return new WaitForSeconds(0.4f);
	}

	public virtual System.Collections.IEnumerator ApplyDamage(float damage)
	{
		// The curse doubles incoming damage, so 40 becomes 80.
		if (SCRIPT_CURSE.curseActive)
			damage *= 2f;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		// Each hit widens sight by 10 units, so the boss tracks the player from farther away
		// afterwards.
		chaseRange += 10f;
		health -= damage;
		// The dead flag prevents a second Death() here, also for a frozen boss at zero health.
		if (!(health > 0) && !dead && !frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (!(health > 0) && !dead && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		// A second hit during this wait starts its own wait, and whichever wait ends first clears
		// stunned and canMove.
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Follows the same damage steps without any wait, so stunned and canMove are cleared before it
	/// returns; a killing hit also spawns one explosion at the boss.
	/// </summary>
	public virtual void ApplySMGDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2f;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		chaseRange += 10f;
		health -= damage;
		if (!(health > 0) && !dead)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}
		if (!(health > 0) && !dead && frozen)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Immediate variant with the same curse doubling and frozen-split death checks as ApplyDamage,
	/// but no stun wait.
	/// </summary>
	public virtual void ApplyExplosiveDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2f;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		chaseRange += 10f;
		health -= damage;
		if (!(health > 0) && !dead && !frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (!(health > 0) && !dead && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2f;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		chaseRange += 10f;
		// Burn deals a tenth of its value: 50 removes 5, or 10 under the curse, because the
		// doubling comes first.
		health -= damage / 10f;
		if (!(health > 0) && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (!(health > 0) && !dead && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Magic hits use the full value, doubled under the curse, and clear their stun before
	/// returning.
	/// </summary>
	public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
			damage *= 2f;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if (!hurtSource.isPlaying)
			hurtSource.PlayOneShot(hurtSound);
		chaseRange += 10f;
		health -= damage;
		if (!(health > 0) && !dead)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if (!(health > 0) && !dead && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Holds the boss in place for time seconds without damage, and also marks the player as
	/// detected.
	/// </summary>
	public virtual System.Collections.IEnumerator ApplyStun(float time)
	{
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		yield return new WaitForSeconds(time);
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Tints the sprite for the freeze; if health reached zero meanwhile and no death has started,
	/// death starts when the boss thaws.
	/// </summary>
	public virtual System.Collections.IEnumerator ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.color = frozenColor;
		yield return new WaitForSeconds(time);
		spriteRenderer.color = Color.white;
		if (!(health > 0) && !dead && frozen)
		{
			StartCoroutine(Death());
			dead = true;
		}
		frozen = false;
	}

	/// <summary>
	/// Acts at most once per attackRepeatTime and does nothing while dead; what it does depends on
	/// currentAttackType.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackSprites()
	{
		if (Time.time > attackTime && !dead)
		{
			canShoot = true;
			isAttacking = true;
			attackTime = Time.time + attackRepeatTime;
			// Type 0 snapshots the player's position into goToLocation, so chase() heads to where
			// the player stood at most attackRepeatTime ago.
			if (currentAttackType == 0)
			{
				goToLocation.position = Target.position;
			}
			else if (attackSprites.Length == 4 && !dead && boss && !stage3)
			{
				// Type 1 fires through Attack() and steps the head through four frames, which
				// never happens in the last phase.
				if (!dead)
					headSpriteRenderer.sprite = attackSprites[0];
				StartCoroutine(Attack());
				// frameRate / 100 gives 0.003 s per frame at the default, so the four frames pass
				// within a few rendered frames.
				yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
				if (!dead)
					headSpriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
				if (!dead)
					headSpriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
				if (!dead)
					headSpriteRenderer.sprite = attackSprites[3];
			}
			// isAttacking drops right after the frames; in type 0 there is no yield, so it is set
			// and cleared in the same call.
			isAttacking = false;
		}
	}

	public virtual System.Collections.IEnumerator Attack()
	{
		// These flags are checked once at the start and are not checked again after the 0.1 s wait
		// before the second rocket.
		if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && isAbleToShoot && canShoot)
		{
			Rigidbody clone0;
			if (!stage2 && !stage3)
			{
				clone0 = null;
				// Each rocket's velocity points at the player's position at spawn time, scaled to
				// projectileSpeed (default 3 units per second).
				clone0 = Instantiate(projectile, projectileOrigin1.position, projectileOrigin1.rotation);
				clone0.velocity = (Target.position - projectileOrigin1.position).normalized * projectileSpeed;
				rocketSource.PlayOneShot(shootSound[1]);
				yield return new WaitForSeconds(0.1f);
				// The second rocket fires from the other origin 0.1 seconds later.
				clone0 = Instantiate(projectile, projectileOrigin2.position, projectileOrigin1.rotation);
				clone0.velocity = (Target.position - projectileOrigin2.position).normalized * projectileSpeed;
				rocketSource.PlayOneShot(shootSound[1]);
				// Stays false until the next accepted AttackSprites call sets it again.
				canShoot = false;
			}
			else if (stage2 && !stage3)
			{
				// The second phase fires one rocket per attack and leaves canShoot set.
				clone0 = Instantiate(projectile, projectileOrigin1.position, projectileOrigin1.rotation);
				clone0.velocity = (Target.position - projectileOrigin1.position).normalized * projectileSpeed;
				rocketSource.PlayOneShot(shootSound[1]);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Contact damage goes to any collider tagged Player through SendMessage; receivers without
		// ApplyDamage are ignored.
		if (col.gameObject.tag == "Player")
			col.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Starts the death sequence directly.
	/// </summary>
	public virtual void DeathOverkill() => StartCoroutine(Death());

	public virtual void DeathBurn() => StartCoroutine(Death());

	/// <summary>
	/// Disables the head sprite and starts prize drops, then runs the branch for the current phase.
	/// The first two phases disable the hit collider, play the death clip and set off 15 explosions
	/// in five bursts of three, then bring in the next phase object and remove this one. The last
	/// phase also counts a kill and grants experience, and may open the exit.
	/// </summary>
	public virtual System.Collections.IEnumerator Death()
	{
		if (headSpriteRenderer != null)
			headSpriteRenderer.enabled = false;
		// Prizes start dropping at once, alongside the explosions.
		StartCoroutine(dropPrizes());
		if (!stage2 && !stage3)
		{
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			hitCollider.enabled = false;
			((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
			// With frameRate 0.3, there are 0.003 s before the first burst and 0.006 s between
			// bursts.
			yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
			// The offset is a random point within 2 units of (0, 2.5, 0) in the space of
			// randomSphere's parent.
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
			// The next phase appears where this one stood, facing the same way.
			stage2Boss.gameObject.SetActive(true);
			stage2Boss.gameObject.transform.position = transform.position;
			stage2Boss.gameObject.transform.rotation = transform.rotation;
			spriteRenderer.enabled = false;
			// With 4 prizes the last one spawns at 0.3 s, while destruction comes about 0.4 s
			// after this line, so every prize is out before the object goes.
			Destroy(gameObject, prizes.Length * 0.1f);
		}
		// Second phase: the same sequence, handing over to stage3Boss.
		if (stage2 && !stage3)
		{
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			hitCollider.enabled = false;
			((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
			yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			stage3Boss.gameObject.SetActive(true);
			stage3Boss.gameObject.transform.position = transform.position;
			stage3Boss.gameObject.transform.rotation = transform.rotation;
			spriteRenderer.enabled = false;
			Destroy(gameObject, prizes.Length * 0.1f);
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		// Last phase: the kill is counted and experience (1 or 2 by default) is granted before the
		// effects play.
		if (!stage2 && stage3)
		{
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			hitCollider.enabled = false;
			SCRIPT_PLAYER_SYSTEM.kills++;
			((SCRIPT_PLAYER_SYSTEM) Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
			((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
			yield return new WaitForSeconds((float) ((double) frameRate / 100.0));
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
			SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			yield return new WaitForSeconds((float) ((double) frameRate / 50.0));
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			randomSphere.localPosition = new Vector3(0.0f, 2.5f, 0.0f) + Random.insideUnitSphere * 2f;
			Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
			// Only a boss opens the exit and reports the achievement, through GOG Galaxy when that
			// option is enabled, otherwise through Steam if its manager exists.
			if (boss)
			{
				exit.isOpened = true;
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("fourthBoss");
				}
				else if (DefineChecker.Instance.SteamEnabled && SteamManager.Instance != null)
					SteamManager.Handler.SetAchievement("fourthBoss");
			}
		}
	}

	/// <summary>
	/// Spawns each prize at prizeOrigin every 0.1 s with an upward push of 150 to 249, plus pushes
	/// along right and left each drawn from -300 to 299.
	/// </summary>
	public virtual System.Collections.IEnumerator dropPrizes()
	{
		for (int i = 0; i < prizes.Length; i++)
		{
			Rigidbody clone = Instantiate(prizes[i], prizeOrigin.position, prizeOrigin.rotation);
			clone.AddForce(Vector3.up * Random.Range(150, 250));
			clone.AddForce(Vector3.right * Random.Range(-300, 300));
			clone.AddForce(Vector3.left * Random.Range(-300, 300));
			yield return new WaitForSeconds(0.1f);
		}
	}
}
