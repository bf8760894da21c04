/*
 * Runs a sprite-based enemy that watches the player, shoots when close, takes damage from several
 * sources, and finally dies and drops loot. Update does work only while the enemy is alive and its
 * sprite is visible. It raycasts toward the player to set isInLineOfSight and detectedPlayer,
 * starts AttackSprites when in range, animates idle or stunned frames, and counts down the burn
 * and freeze timers. The Apply methods change the same health, stunned, frozen, burnTime and
 * freezeTime fields that Update reads. Death is started with dead set to true right after, and
 * dead gates Update and AttackSprites.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_ENEMY_EXIT : MonoBehaviour
{
	public Material materialNormal;

	public Material materialBurning;

	public Material materialFrozen;

	public Material materialDeath;

	public float moveValue;

	public float moveTimer;

	public float moveTimerMax;

	public Vector3 moveDirection;

	[Header("Type")]
	public bool exitSeal;

	[Header("Stats")]
	public float health = 3;

	public float maxHealth;

	public TextMesh display;

	public bool dead;

	public float minExp = 1;

	public float maxExp = 3;

	[Header("Sounds")]
	public AudioClip[] hurtSound;

	public AudioClip[] deathSound;

	public AudioClip overkillSound;

	public AudioClip[] detectedSound;

	public AudioClip[] shootSound;

	public AudioClip randomSound;

	private bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;

	public Sprite[] idleSprites;

	public Sprite[] dyingSprites;

	public GameObject overkillParticles;

	public Sprite[] attackSprites;

	public Sprite[] stunnedSprites;

	public Sprite spriteNone;

	public float frameRate = 0.3f;

	public GameObject fireLight;

	[Header("Target Properties")]
	public RaycastHit hit;

	public Transform Target;

	[Header("Vision range Properties")]
	public float chaseRange = 15;

	public float attackRange = 1.5f;

	[Header("Detection Properties")]
	public LayerMask layerMask;

	public bool detectedPlayer;

	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	public bool isAbleToShoot;

	private float attackTime;

	public int indexAttack;

	public float attackRepeatTime = 1;

	public bool isAttacking;

	[Header("Shooting Properties")]
	public bool canShoot = true;

	public Rigidbody projectile;

	public int projectileSpeed = 3;

	[Header("Hit Properties")]
	public bool stunned;

	public bool frozen;

	public float stunTime;

	public bool canMove = true;

	public bool isBurning;

	public float burnTime;

	public float freezeTime;

	public float burnDamage;

	public GameObject additionalCollider;

	[Header("Loot Properties")]
	public GameObject[] drop;

	public GameObject[] dropPlus;

	public GameObject manaSoul;

	public int lootChance = 60;

	/// <summary>
	/// Holds attackRepeatTime as it was before Start scales it.
	/// </summary>
	private float attackRepeatTimeSlow;

	public virtual void Start()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		spriteRenderer.material = materialNormal;
		attackRepeatTimeSlow = attackRepeatTime;
		// Each enemy draws its own move interval, first attack time and stun length, so instances
		// do not share timing.
		moveTimerMax = UnityEngine.Random.Range(0.1f, 0.6f);
		attackTime = UnityEngine.Random.Range(0f, 1f);
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
		// A non-zero saved "UnlockedGuns" doubles health and maxHealth, raises lootChance to 90
		// and shortens the attack interval by 40%, so 1 s becomes 0.6 s.
		if (FileBasedPrefs.GetInt("UnlockedGuns") != 0)
		{
			health *= 2;
			maxHealth *= 2;
			lootChance = 90;
			attackRepeatTime *= 0.6f;
		}
	}

	public virtual void Update()
	{
		if (!dead && spriteRenderer.isVisible)
		{
			int idleFrame;
			int stunnedFrame;
			// The ray runs from the enemy toward the player, limited by chaseRange and layerMask;
			// hit keeps the result, and sight counts only when the first thing struck is the
			// player.
			Physics.Raycast(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Target.position - transform.position, out hit, chaseRange, layerMask);
			// Sight is updated only inside chaseRange while the player is not invisible, entering
			// or finished, and while the enemy is not stunned; otherwise isInLineOfSight keeps its
			// value except for the two resets below.
			if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering && !SCRIPT_PLAYER_SYSTEM.levelComplete)
			{
				if (hit.transform == Target)
				{
					if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange))
					{
						isInLineOfSight = true;
					}
					if (!(Vector3.Distance(transform.position, Target.position) >= chaseRange) && !detectedPlayer)
					{
						detectedPlayer = true;
					}
				}
				else
				{
					isInLineOfSight = false;
				}
			}
			if (!(Vector3.Distance(transform.position, Target.position) <= chaseRange))
			{
				isInLineOfSight = false;
			}
			if (SCRIPT_PLAYER_SYSTEM.levelComplete)
			{
				isInLineOfSight = false;
			}
			// playingAudio is only ever set to true here, so the detection sound and the 10-unit
			// chaseRange boost happen once per enemy, for example 15 to 25.
			if (!playingAudio && detectedPlayer && isInLineOfSight)
			{
				chaseRange += 10;
				randomSound = detectedSound[UnityEngine.Random.Range(0, detectedSound.Length)];
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
				playingAudio = true;
			}
			// This may start AttackSprites every frame in range; the coroutine ignores calls until
			// Time.time passes attackTime.
			if (!(Vector3.Distance(Target.position, transform.position) >= attackRange) && detectedPlayer && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !dead)
			{
				StartCoroutine(AttackSprites());
			}
			if (!dead && !frozen && !stunned && !isAttacking)
			{
				// Time.time times frameRate wraps modulo the sprite count, then truncates; at
				// Time.time 5 with frameRate 0.3 and 4 sprites, 1.5 % 4 gives frame 1.
				idleFrame = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[idleFrame];
			}
			if (stunned && !dead)
			{
				stunnedFrame = (int)(Time.time * frameRate % stunnedSprites.Length);
				spriteRenderer.sprite = stunnedSprites[stunnedFrame];
			}
			// moveTimer climbs to moveTimerMax, then restarts and draws a new moveValue between 0
			// and 1.
			moveTimer += Time.deltaTime * 1;
			if (!(moveTimer < moveTimerMax))
			{
				moveTimer = 0;
				moveValue = UnityEngine.Random.Range(0f, 1f);
			}
			// While burning, the health lost each frame is burnDamage times the remaining
			// burnTime, so damage tapers off; with both at 2 the loss starts near 4 per second and
			// falls toward zero.
			if (!(burnTime <= 0))
			{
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
			// When the burn runs out, the flag, light and material reset and burnDamage returns to
			// 1.
			if (!(burnTime > 0))
			{
				isBurning = false;
				fireLight.SetActive(false);
				spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 1;
			}
			// Only deaths while burning are handled here; the other damage paths start Death
			// themselves.
			if (!(health > 0) && isBurning && !dead)
			{
				StartCoroutine(Death());
				dead = true;
			}
			// The freeze countdown works like the burn countdown but does no damage.
			if (!(freezeTime <= 0))
			{
				freezeTime -= Time.deltaTime * 1;
				frozen = true;
			}
			if (!(freezeTime > 0))
			{
				frozen = false;
				spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}
			// A frozen enemy dies here, because ApplyDamage and ApplyExplosiveDamage skip Death
			// while frozen.
			if (!(health > 0) && frozen && !dead)
			{
				StartCoroutine(Death());
				dead = true;
			}
			// Health is clamped after the death checks, so later frames see exactly zero.
			if (!(health > 0))
			{
				health = 0;
			}
		}
	}

	/// <summary>
	/// Touching a "Water" trigger ends any burn, and the next Update clears the burn state.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == "Water")
		{
			burnTime = 0;
		}
	}

	public virtual IEnumerator ApplyBurn()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
	}

	/// <summary>
	/// The curse and the freeze each double the damage, so a cursed frozen enemy hit for 1.5 loses
	/// 6. The stun lasts stunTime only when this runs as a coroutine.
	/// </summary>
	public virtual IEnumerator ApplyDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		// While frozen, death is left to the frozen check in Update.
		if (!(health > 0) && !dead && !frozen)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Unlike ApplyDamage, stunned and canMove are restored before returning, so this hit causes no
	/// pause.
	/// </summary>
	public virtual void ApplyExplosiveDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		if (!(health > 0) && !frozen)
		{
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// The damage also becomes the burn strength and is added to the burn length; a hit of 2 on an
	/// enemy that is not cursed, frozen or burning costs 2 health now and leaves burnTime 2 and
	/// burnDamage 2. The freeze doubling is applied before freezeTime is cleared.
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
		freezeTime = 0;
		burnTime += damage;
		burnDamage = damage;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		health -= damage;
		// isBurning comes from the last Update; on a first burn, the next Update sets it and
		// starts Death there.
		if (!(health > 0) && isBurning)
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Magic damage kills at zero health whatever the frozen or burn state.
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
		((AudioSource)GetComponent(typeof(AudioSource))).clip = hurtSound[UnityEngine.Random.Range(0, hurtSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		chaseRange += 10;
		if (frozen)
		{
			damage *= 2;
		}
		health -= damage;
		if (!(health > 0))
		{
			StartCoroutine(Death());
			dead = true;
		}
		canMove = true;
		stunned = false;
	}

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
	/// Freeze time stacks across calls and cancels any burn.
	/// </summary>
	public virtual void ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
		burnTime = 0;
	}

	/// <summary>
	/// attackTime limits attacks to one per attackRepeatTime, and the animation plays only when
	/// exactly 8 attack sprites are set.
	/// </summary>
	public virtual IEnumerator AttackSprites()
	{
		if (Time.time > attackTime && !dead)
		{
			canMove = false;
			canShoot = true;
			isAttacking = true;
			attackTime = Time.time + attackRepeatTime;
			if (attackSprites.Length == 8 && !stunned && !dead && !(Vector3.Distance(Target.position, transform.position) >= attackRange))
			{
				for (int frame = 0; frame < 8; frame++)
				{
					if (!dead && !stunned)
					{
						spriteRenderer.sprite = attackSprites[frame];
					}
					if (frame == 3)
					{
						// The shot fires on the fourth frame of the animation.
						Attack();
					}
					if (frame < 7)
					{
						// With frameRate 0.3 this waits 0.0015 s, so each frame lasts about one
						// rendered frame.
						yield return new WaitForSeconds(frameRate / 100 / 2);
					}
				}
			}
			isAttacking = false;
			canMove = true;
		}
	}

	public virtual void Attack()
	{
		Rigidbody rigidbody = null;
		// The spawn point is raised 0.4 and moved 0.5 along z from localPosition.
		Vector3 spawnPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z + 0.5f);
		if (detectedPlayer && isInLineOfSight && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && !(Vector3.Distance(Target.position, transform.position) >= attackRange) && isAbleToShoot && canShoot && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead)
		{
			rigidbody = Rigidbody.Instantiate(projectile, spawnPosition, Quaternion.identity);
			// The projectile aims at a point 0.4 above the player and moves at projectileSpeed
			// along the normalized direction.
			rigidbody.velocity = (Target.position + new Vector3(0f, 0.4f, 0f) - spawnPosition).normalized * projectileSpeed;
			randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
			// canShoot stays false until AttackSprites sets it again, which allows at most one
			// projectile per attack.
			canShoot = false;
		}
	}

	public virtual IEnumerator Death()
	{
		Instantiate(overkillParticles, transform.position, transform.rotation);
		spriteRenderer.material = materialNormal;
		if (additionalCollider != null)
		{
			additionalCollider.SetActive(false);
		}
		if ((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		if ((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		fireLight.SetActive(false);
		// The same index is used for dropPlus, so dropPlus needs at least as many entries as drop.
		int dropIndex = UnityEngine.Random.Range(0, drop.Length);
		int lootRoll = UnityEngine.Random.Range(0, 100);
		// lootRoll is 0 to 99, and the multipliers change lootChance itself; 60 doubled by the
		// perk is 120, so a drop is certain.
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance *= 2;
		}
		if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1)
		{
			lootChance *= 3;
		}
		if (((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		if (lootRoll < lootChance)
		{
			if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
			{
				Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
			else
			{
				Instantiate(dropPlus[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
			}
		}
		// The kill count is static and shared by every enemy; the experience is a random float
		// between minExp and maxExp.
		SCRIPT_PLAYER_SYSTEM.kills++;
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(randomSound);
		// dyingSprites must hold at least 26 sprites.
		for (int frame = 0; frame < 26; frame++)
		{
			spriteRenderer.sprite = dyingSprites[frame];
			yield return new WaitForSeconds(frameRate / 100 / 3);
		}
	}

	public virtual void Main()
	{
	}
}
