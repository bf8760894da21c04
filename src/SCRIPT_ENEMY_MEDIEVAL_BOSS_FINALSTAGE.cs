/*
 * Drives a final-stage boss on a NavMesh. Start finds the player, a goToLocation marker and the
 * portal's box collider. Each Update checks line of sight with a raycast, calls attack when the
 * player is within attackRange, and moves the marker on a timer whose interval shrinks as health
 * falls. The Apply* methods are called from outside; they subtract health and start Death once
 * health reaches zero, and ApplyFreeze can also start Death when the freeze ends. Death plays the
 * dying frames with explosions, awards a kill and experience, drops prizes, enables the exit and
 * sets an achievement.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

[System.Serializable]
public class SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE : MonoBehaviour
{
//Type
	[Header("Type")]
	public NavMeshAgent ai;
	public float moveValue;
	
	public float moveTimer;
	public float moveTimerMax;
	public Vector3 moveDirection;
	
//Stats
	[Header("Stats")]
	public float health = 1000;
	public float maxHealth = 1000;
	
	/// <summary>
	/// Set right after Death is started; stops all Update logic and attackTimer.
	/// </summary>
	public bool dead;
	
	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, so the defaults award 1 or 2
	/// experience.
	/// </summary>
	public int minExp = 1;
	public int maxExp = 3;
	
	/// <summary>
	/// As with experience, the defaults deal 1 or 2 damage.
	/// </summary>
	public int minDamage = 1;
	public int maxDamage = 3;
	
//Sounds
	[Header("Sounds")]
	public AudioClip hurtSound;
	public AudioClip deathSound;
	public AudioClip overkillSound;
		
	public AudioClip detectedSound;
		
	public AudioClip shootSound;
		
	/// <summary>
	/// Latches after the first detection, so the sound and the +10 chaseRange bonus happen only
	/// once.
	/// </summary>
	private bool playingAudio = false;

//Sprites
	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;

	/// <summary>
	/// True while playAttackSprites runs, so attack() does not overwrite the attack frames.
	/// </summary>
	private bool isAttacking;
		
	public Sprite[] idleSprites;
	public Sprite[] chasingSprites;
	public Sprite[] dyingSprites;
	public Sprite[] attackSprites;
	
	/// <summary>
	/// attack() uses this as frames per second. playAttackSprites and Death divide it by 100 and
	/// use it as seconds per frame, so 0.3 gives 0.003 s per frame.
	/// </summary>
	public float frameRate = 0.3f;
	
// Explode
	public GameObject explosion;

//Target Properties
	[Header("Target Properties")]
	public Transform Target;
	/// <summary>
	/// The boss walks to this marker, not to the player. attackTimer copies the player's position
	/// into it only when the timer fires.
	/// </summary>
	public Transform goToLocation;
	
//Vision range Properties
	[Header("Vision range Properties")]
	private float attackTime;
	/// <summary>
	/// Update overwrites this from health phases once health drops below 75%.
	/// </summary>
	public float attackRepeatTime = 1.0f;
	/// <summary>
	/// Grows by 10 on first detection and again on every hit.
	/// </summary>
	public float chaseRange = 15;
	public float attackRange = 1.5f;

//Detection Properties
	[Header("Detection Properties")]
	public LayerMask layerMask;
	
	/// <summary>
	/// Set true in Start and on every hit, so in practice attacks depend on distance and frozen.
	/// </summary>
	public bool detectedPlayer;
	public bool isInLineOfSight;

//Hit Properties
	[Header("Hit Properties")]	
	public Color frozenColor;
	
	public bool stunned;
	public bool frozen;
	/// <summary>
	/// Seconds ApplyDamage waits before clearing the stun flags.
	/// </summary>
	public float stunTime;
	
	public bool canMove = true;
	
	public Collider hitCollider;

//End Death Properties
	[Header("Hit Properties")]	
	public Collider exit;
	
	/// <summary>
	/// Prefabs, each instantiated once by dropPrizes at prizeOrigin.
	/// </summary>
	public Rigidbody[] prizes;
	public Transform prizeOrigin;
	[Header("End Death Properties")]	
	public Transform randomSphere;

//On Start
	public virtual void Start ()
	{
		// Start needs an object tagged Player, one named goToLocation and one named OBJ_PORTAL
		// with a BoxCollider; if any is missing, Find returns null and the chained call throws.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		
		// The FastMonsters preference doubles agent speed once, at start.
		if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
			ai.speed = ai.speed * 2;
			
		goToLocation = GameObject.Find("goToLocation").transform;

		detectedPlayer = true;
		
		exit = (BoxCollider)GameObject.Find("OBJ_PORTAL").GetComponent(typeof(BoxCollider));
	}
	
//On Update (once per frame)
	public virtual void Update ()
	{
		RaycastHit hit;
		
		if (!dead)
		{
			// If the ray hits nothing, hit.transform is null and the line-of-sight test below
			// fails.
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);
			
//If the player is out of chase range or invisible (curse), then do NOT chase the player
			if ((Vector3.Distance(transform.position, Target.position) < chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible && !SCRIPT_PLAYER_SYSTEM.entering)
			{
				// Line of sight is only updated while the player is within range and not invisible
				// or entering; otherwise it keeps its last value.
				if (hit.transform == Target)
				{
					if (Vector3.Distance(transform.position, Target.position) < chaseRange)
						isInLineOfSight = true;
				}
				else
					isInLineOfSight = false;
			}
				
			// Attacking ignores line of sight and needs only distance and not being frozen.
			if ((Vector3.Distance(transform.position, Target.position) < attackRange) && detectedPlayer && !frozen)
				attack();
				
			if (!playingAudio && detectedPlayer && isInLineOfSight)
			{
				chaseRange += 10;
				this.GetComponent<AudioSource>().PlayOneShot(detectedSound);
				playingAudio = true;
			}
			
			// With maxHealth 1000 and health 600, the 500–750 band applies and the interval
			// becomes 3 s. At exactly 750 or 500, no band matches and the previous interval stays.
			if ((health < (maxHealth * 0.75f)) && (health > (maxHealth * 0.5f)))
				attackRepeatTime = 3;
				
			if ((health < (maxHealth * 0.5f)) && (health > (maxHealth * 0.25f)))
				attackRepeatTime = 2;
					
			if ((health < (maxHealth * 0.25f)) && (health > 0))
				attackRepeatTime = 1;
				
			if (health <= 0)
				health = 0;
				
			// Runs every living frame, whether or not the player is near.
			attackTimer();				
		}
	}

	//Attack repeat time
	public virtual void attackTimer()
	{
		// attackTime starts at 0, so the first call fires at once.
		if ((Time.time > attackTime) && !dead)
		{
			attackTime = Time.time + attackRepeatTime;
		
			goToLocation.position = Target.position;
		}
	}
	
//Attack Function
	public virtual void attack()
	{
		// Turns toward the player at 1 radian per second.
		Vector3 newDir = Vector3.RotateTowards(transform.forward, Target.position - transform.position, (1 * Time.deltaTime), 0);
		transform.rotation = Quaternion.LookRotation(newDir);
		
		Vector3 relativeDir = (goToLocation.transform.position - transform.position).normalized;
		
		float dot = Vector3.Dot(relativeDir, transform.forward);

		// A dot above 0.7 means the marker lies within about 45.6 degrees of facing. Until then
		// the agent keeps its previous destination while it turns.
		if (dot > 0.7f)
		{
			ai.destination = goToLocation.position;
		}
		
		
//If the enemy Is Not Attacking and is idling
		if ((!isAttacking) && (ai.velocity == Vector3.zero))
		{
//Idle
			int frame = (int)(Time.time * frameRate % idleSprites.Length);
			// With frameRate 0.3, Time.time 10 and 4 idle sprites, the index is (int)(3 % 4) = 3.
			spriteRenderer.sprite = idleSprites[frame];
		}
		
//If the enemy IS Moving and Not Attacking and
		else if (!isAttacking)
		{
//Walk Forward
			int frame = (int)(Time.time * frameRate % chasingSprites.Length);
			spriteRenderer.sprite = chasingSprites[frame];
		}
	}

//Apply Burn
	public virtual IEnumerator ApplyBurn()
	{	//Flinch when hit
		//FLINCH!!
		this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		// Plays the hurt sound and waits; no state changes.
		yield return new WaitForSeconds(0.4f);
	}
	
//When Hit
	public virtual IEnumerator ApplyDamage(float damage)
	{
		// Every damage method doubles damage while the curse is active.
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
	
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
	//Flinch when hit
		//FLINCH!!
		this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		chaseRange += 10;
		
//Apply the damage
		health = health - damage;

	//Is I Dead?
		if ((health <= 0) && !dead && !frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		if ((health <= 0) && frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		

//Wait
		yield return new WaitForSeconds(stunTime);
		
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Works like ApplyDamage but runs without yielding, skips the hurt sound if audio is already
	/// playing, and spawns an explosion at the boss on death.
	/// </summary>
	public virtual void ApplySMGDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
	
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
	//Flinch when hit
		//FLINCH!!
		if (!this.GetComponent<AudioSource>().isPlaying)
			this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		chaseRange += 10;
		
//Apply the damage
		health = health - damage;

	//Is I Dead?
		if ((health <= 0) && !frozen)
		{
			Instantiate(explosion, transform.position, transform.rotation);
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		if ((health <= 0) && frozen)
		{
			Instantiate(explosion, transform.position, transform.rotation);
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		// The stun flags are cleared in the same call, so this hit causes no lasting stun.
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Works like the SMG version but always plays the hurt sound and spawns no extra explosion.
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
		
	//Flinch when hit
		//FLINCH!!
		this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		chaseRange += 10;
		
//Apply the damage
		health = health - damage;

	//Is I Dead?
		if ((health <= 0) && !frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		if ((health <= 0) && frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Applies a tenth of the damage: 50 becomes 5, or 10 with the curse.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive)
		{
			damage *= 2;
		}
	
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
	//Flinch when hit
		//FLINCH!!
		if (!this.GetComponent<AudioSource>().isPlaying)
			this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		chaseRange += 10;
		
//Apply the damage
		health = health - (damage / 10);

	//Is I Dead?
		if ((health <= 0) && !frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		if ((health <= 0) && frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		canMove = true;
		stunned = false;
	}
	
	/// <summary>
	/// Full damage; the hurt sound is skipped while audio is playing.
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
		
	//Flinch when hit
		//FLINCH!!
		if (!this.GetComponent<AudioSource>().isPlaying)
			this.GetComponent<AudioSource>().PlayOneShot(hurtSound);
		chaseRange += 10;
		
//Apply the damage
		health = health - (damage);

	//Is I Dead?
		if ((health <= 0) && !frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		if ((health <= 0) && frozen)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
	
		canMove = true;
		stunned = false;
	}
	
//Apply Stun
	public virtual IEnumerator ApplyStun(float time)
	{
		// Sets the flags only; the time is measured in real WaitForSeconds seconds.
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
//Wait
		yield return new WaitForSeconds(time);
		 
		canMove = true;
		stunned = false;
	}
	
//Freeze
	public virtual IEnumerator ApplyFreeze(float time)
	{
		// While frozen, attack is blocked, and death can be deferred until the freeze ends.
		frozen = true;
		//Freeze Animation/Effect
		spriteRenderer.color = frozenColor;
//Wait
		yield return new WaitForSeconds(time);
		
		spriteRenderer.color = Color.white;
		
		// Starts a death that was deferred while health hit zero during the freeze.
		if ((health <= 0) && frozen && !dead)
		{
//Death Coroutine
			StartCoroutine(Death());
			dead = true;
		}
		
		frozen = false;
	}

//On Trigger Enter
	public virtual void OnTriggerEnter(Collider col)
	{
		// Touching the player plays the attack frames and sends ApplyDamage; DontRequireReceiver
		// avoids an error if nothing handles it.
		if (col.gameObject.tag == "Player")
		{
		//Attack Animation Coroutine
			StartCoroutine(playAttackSprites());
		//Attack Player
			col.SendMessage("ApplyDamage", Random.Range(minDamage, maxDamage), SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual IEnumerator playAttackSprites()
	{
		isAttacking = true;
		
		for (int sprite = 0; sprite < attackSprites.Length; sprite++)
		{
			spriteRenderer.sprite = attackSprites[sprite];
			yield return new WaitForSeconds(frameRate / 100);
		}
		
		isAttacking = false;
	}
	
//Death Animation
	public virtual IEnumerator Death()
	{
		// Turns camera shake on for the length of the death animation.
		SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		
//Disable Collider(s)
		if (GetComponent<CapsuleCollider>() != null)
			GetComponent<CapsuleCollider>().enabled = false;
			
		if (GetComponent<BoxCollider>() != null)
			GetComponent<BoxCollider>().enabled = false;
			
		hitCollider.enabled = false;
		
		SCRIPT_PLAYER_SYSTEM.kills++;
		// Requires the Target found in Start to carry SCRIPT_PLAYER_SYSTEM.
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		
//Play Death Sound
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		
		for (int sprite = 0; sprite < dyingSprites.Length; sprite++)
		{
			spriteRenderer.sprite = dyingSprites[sprite];
			
			// Spawns an explosion on frames 0, 5, 10 and so on; 12 dying frames give three. Each
			// is placed within one unit of randomSphere's parent.
			if ((sprite % 5) == 0)
			{
				randomSphere.localPosition = new Vector3(0,0,0) + Random.insideUnitSphere;
				Instantiate(explosion, randomSphere.position, randomSphere.rotation);
			}
			
			yield return new WaitForSeconds(frameRate / 100);
			
			// Keeps shake set through every frame; it is cleared after the loop.
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		}
		
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		
		// Runs as its own coroutine, so the exit opens without waiting for the prizes.
		StartCoroutine(dropPrizes());
		
		if (exit != null)
		{
			exit.enabled = true;
			// GOG is checked first; Steam is tried only when GOG is not enabled, and each manager
			// is null-checked.
			if (DefineChecker.Instance.GogEnabled)
			{
				if (GalaxyManager.Instance != null)
					GalaxyManager.Instance.StatsAndAchievements.SetAchievement("firstBoss");
			}
			else if (DefineChecker.Instance.SteamEnabled)
			{
				if (SteamManager.Instance != null)
					SteamManager.Handler.SetAchievement("firstBoss");
			}
		}
	}

//Prize Dropping
	public virtual IEnumerator dropPrizes()
	{
		// Spawns one prize every 0.1 s.
		foreach (Rigidbody prize in prizes)
		{
			Rigidbody prizePrefab;
			prizePrefab = Instantiate(prize, prizeOrigin.position, prizeOrigin.rotation) as Rigidbody;
			
			// Upward force is 150–249. The right and left forces are both random, so the net
			// sideways push is their difference on x, between about -598 and 598.
			prizePrefab.AddForce(Vector3.up * Random.Range(150, 250));
			prizePrefab.AddForce(Vector3.right * Random.Range(-300, 300));
			prizePrefab.AddForce(Vector3.left * Random.Range(-300, 300));
			
			yield return new WaitForSeconds(0.1f);
		}
	}
}
