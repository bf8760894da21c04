/*
 * Drives a two-stage boss enemy on a NavMeshAgent. Each frame, Update raycasts toward the player
 * to detect it, picks idle or walking sprite frames from the clock, steers toward the player
 * through chase, and starts AttackSprites when the player is inside attackRange. Attacks are laser
 * bursts or a meteor particle effect in stage 1, and laser only in stage 2. They are paced by
 * attackTime and attackRepeatTime, which changes as health drops. The Apply methods lower health,
 * toggle the stunned, canMove and frozen flags that gate Update, and start Death at zero health;
 * Death animates, awards exp, spawns the next stage and destroys this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_ENEMY_MEDIEVAL_BOSS : MonoBehaviour
{
	//Nav Mesh Properties
	public UnityEngine.AI.NavMeshAgent ai;
	/// <summary>
	/// Re-rolled in [0,1] each time moveTimer reaches moveTimerMax; chase reads it to pick which
	/// side of the player to head for.
	/// </summary>
	public float moveValue = 0;
	public float moveTimer = 0;
	public float moveTimerMax;
	public Vector3 moveDirection;

	[Header("Type")]
	public bool stage1;
	public bool stage2;

	[Header("Stats")]
	public float health = 1000.0f;
	public float maxHealth = 1000.0f;
	public bool dead = false;
	public int minExp = 1;
	public int maxExp = 3;
	public int minDamage = 1;
	public int maxDamage = 3;

	[Header("Sounds")]
	public AudioClip[] hurtSound;
	public AudioClip[] walkingSound;
	public AudioClip deathSound;
	public AudioClip shootSoundLaser;
	public AudioClip shootSoundCannon;
	public AudioClip randomSound;
	private bool playingAudio;

	[Header("Sprites")]
	public SpriteRenderer spriteRenderer;
	public Sprite[] idleSprites;
	public Sprite[] walkingSprites;
	public Sprite[] dyingSprites;
	public Sprite[] attackSprites;
	public Sprite[] attack2Sprites;
	public float frameRate = 0.3f;
	public GameObject explosion;

	[Header("Target Properties")]
	public Transform Target;

	[Header("Vision range Properties")]
	public float chaseRange = 15.0f;
	public float attackRange = 1.5f;

	[Header("Detection Properties")]
	public LayerMask layerMask;
	public bool detectedPlayer = false;
	public bool isInLineOfSight;

	[Header("Attacking Properties")]
	public bool isAbleToShoot;
	/// <summary>
	/// Time.time after which the next attack may start; Start sets it five seconds ahead, so the
	/// boss cannot attack right after spawning.
	/// </summary>
	private float attackTime;
	public float indexAttack;
	/// <summary>
	/// Seconds between attack starts. Update sets it by health band; with maxHealth 1000, health
	/// 600 gives 4, 400 gives 3 and 100 gives 2, while exactly 750 or 500 match no band and keep
	/// the old value.
	/// </summary>
	public float attackRepeatTime = 1.0f;
	public bool isAttacking;

	[Header("Shooting Properties")]
	public ParticleSystem meteorShower;
	public bool shootsHitScan;
	public bool canShoot = true;
	public Rigidbody projectile;
	public Rigidbody projectileLaser;
	public int projectileSpeed = 3;
	public Transform laserOrigin;
	public LineRenderer lineRenderer;
	public SCRIPT_RAIL_DECREASE rail;

	[Header("Hit Properties")]
	public Color frozenColor;
	public bool stunned;
	public bool frozen;
	public float stunTime;
	public bool canMove = true;

	[Header("Hit Properties")]
	public BoxCollider exit;
	public GameObject prize;

	[Header("Death Properties")]
	public Transform randomSphere;
	public GameObject bossLegsSprite;
	public GameObject nextStage;

	public virtual void Start()
	{
		// Needs an object tagged Player in the scene; Target is used without checks from then on.
		Target = GameObject.FindGameObjectWithTag("Player").transform;

		//Stop particle on start
		if(meteorShower != null)
			meteorShower.Stop();

		//Initialize exit
		if(exit != null)
			exit.enabled = false;

		ai = (UnityEngine.AI.NavMeshAgent)GetComponent(typeof(UnityEngine.AI.NavMeshAgent));
		// moveTimerMax (0.1–0.6 s) sets how often moveValue is re-rolled, and stunTime is how long
		// ApplyDamage holds the stun.
		moveTimerMax = Random.Range(0.1f, 0.6f);
		attackTime = Random.Range(0, 1.0f);
		stunTime = Random.Range(0.1f, 0.4f);
		// Replaces the random value set two lines above.
		attackTime = Time.time + 5;
	}

	public virtual void Update()
	{
		bool isAlive = true;

		RaycastHit hit = new RaycastHit();

		if (!dead)
		{
			//Conditions
			Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask);

			// detectedPlayer is only ever set to true in this class, so once the boss has noticed
			// the player it keeps chasing whenever in range.
			if (Vector3.Distance(transform.position, Target.position) < chaseRange 
				&& !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering)
			{
				//If the player is in line of sight, we get the chaseRange 
				if (hit.transform == Target)
				{
					if (Vector3.Distance(transform.position, Target.position) < chaseRange)
					{
						detectedPlayer = true;
						isInLineOfSight = true;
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

			// isAlive is always true here, so this runs once, the first time the player is seen;
			// playingAudio acts as the one-shot flag. chaseRange grows by 10, for example from 15
			// to 25.
			if(playingAudio == false && detectedPlayer == isAlive && isInLineOfSight == isAlive)
			{
				chaseRange = chaseRange + 10;
				playingAudio = true;
			}

			if (Vector3.Distance(transform.position, Target.position) < chaseRange && detectedPlayer == true && frozen == false && isAttacking == false && stunned == false)
			{
				//Animate walking
				int i = (int)(Time.time * frameRate % walkingSprites.Length);
				spriteRenderer.sprite = walkingSprites[i];

				if (detectedPlayer == true)
				{
					if(canMove == true && stunned == false && frozen == false && SCRIPT_PLAYER_SYSTEM.isInvisible == false &&
					   !(Vector3.Distance(Target.position, transform.position) <= attackRange) && dead == false)
					{
						chase();
					}

					// With isAbleToShoot set, chase also runs inside attackRange, so the boss
					// keeps closing in while attacking is possible.
					if(canMove == true && stunned == false && frozen == false && SCRIPT_PLAYER_SYSTEM.isInvisible == false && 
					   isAbleToShoot == true && dead == false)
					{
						chase();
					}
					
					if(laserOrigin != null)
						laserOrigin.LookAt(Target.position);
				}
			}

			if(Vector3.Distance(Target.position, transform.position) < attackRange && detectedPlayer == true 
			   && frozen == false && SCRIPT_PLAYER_SYSTEM.isInvisible == false && dead == false)
			{
				// Started every frame while in range, but the coroutine exits at once unless
				// attackTime has passed. It advances attackTime before its first yield, so only
				// one sequence begins per attackRepeatTime.
				StartCoroutine(AttackSprites());
			}

			if(detectedPlayer == false && dead == false && frozen == false && stunned == false && isInLineOfSight == false)
			{
				//Animate Idle
				int i = (int)(Time.time * frameRate % idleSprites.Length);
				spriteRenderer.sprite = idleSprites[i];
			}

			//Update Move Value, used for enemies to keep track
			moveTimer += Time.deltaTime * 1;
			if (moveTimer >= moveTimerMax)
			{
				moveTimer = 0;
				moveValue = Random.Range(0.0f, 1.0f);
			}

			if(health < maxHealth * 0.75f && health > maxHealth * 0.5f)
				attackRepeatTime = 4;

			if(health < maxHealth * 0.5f && health > maxHealth * 0.25f)
				attackRepeatTime = 3;

			if(health < maxHealth * 0.25f && health > 0)
				attackRepeatTime = 2;
			
			// Setting dead here stops all further Update logic; the Death coroutine itself is
			// started by the damage methods.
			if (health <= 0)
			{
				health = 0;
				dead = true;
			}
			
			//If player is too close, shouldn't move
			if(canMove == false || isAttacking == true)
			{
				ai.velocity = Vector3.zero;
			}
		}
	}

	public virtual void chase()
	{
		if(canMove == true)
		{
			//Left or Right
			if(moveValue > 0.5f)
				moveDirection = transform.right;
			if(moveValue < 0.5f)
				moveDirection = -transform.right;

			ai.destination = Target.position + moveDirection;
		}
	}

	public virtual IEnumerator ApplyBurn()
	{
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.4f);
	}

	public virtual IEnumerator ApplyDamage(float damage)
	{
		// The curse doubles damage before anything else uses it, for example 40 becomes 80.
		if (SCRIPT_CURSE.curseActive == true)
			damage *= 2;

		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();

		// Every hit widens chaseRange by 10 for good, so a boss hit from afar will keep tracking
		// from that distance.
		chaseRange = chaseRange + 10;

		health = health - damage;
		// Taken with the next check, Death starts once health reaches zero whether frozen or not.
		// Setting dead stops the second branch and later hits from starting Death again.
		if(health <= 0 && dead == false && frozen == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if(health <= 0 && frozen == true && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		// Keeps the boss stunned and still for stunTime before movement resumes.
		yield return new WaitForSeconds(stunTime);

		canMove = true;
		stunned = false;
	}
    
	/// <summary>
	/// Unlike ApplyDamage, the stun flags are cleared in the same call, so SMG hits do not pause
	/// movement; a killing hit also spawns an explosion.
	/// </summary>
	public virtual void ApplySMGDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive == true)
			damage *= 2;

		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();

		chaseRange = chaseRange + 10;
		health = health - damage;
		if(health <= 0 && dead == false)
		{
			Instantiate (explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}
		if(health <= 0 && frozen == true && dead == false)
		{
			Instantiate (explosion, transform.position, transform.rotation);
			StartCoroutine(Death());
			dead = true;
		}

		canMove = true;
		stunned = false;
	}
    
	public virtual void ApplyExplosiveDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive == true)
			damage *= 2;

		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();

		chaseRange = chaseRange + 10;

		health = health - damage;
		if(health <= 0 && frozen == false && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if(health <= 0 && frozen == true && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}

		canMove = true;
		stunned = false;
	}
    
	/// <summary>
	/// Same flow as ApplyExplosiveDamage; unlike ApplyBurn, this one actually lowers health.
	/// </summary>
	public virtual void ApplyBurnDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive == true)
			damage *= 2;

		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();


		chaseRange = chaseRange + 10;

		health = health - damage;
		if(health <= 0 && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if(health <= 0 && frozen == true && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}

		canMove = true;
		stunned = false;
	}
    
	public virtual void ApplyMagicDamage(float damage)
	{
		if (SCRIPT_CURSE.curseActive == true)
			damage *= 2;

		stunned = true;
		detectedPlayer = true;
		canMove = false;
		
		//Play Sound
		randomSound = hurtSound[Random.Range(0, hurtSound.Length)];
   		GetComponent<AudioSource>().clip = randomSound;
    	GetComponent<AudioSource>().Play();

		chaseRange = chaseRange + 10;

		health = health - damage;
		if(health <= 0 && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		if(health <= 0 && frozen == true && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}

		canMove = true;
		stunned = false;
	}

	/// <summary>
	/// Overlapping stuns are not counted: whichever wait ends first clears the flags for all of
	/// them.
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
	/// While frozen, Update shows no walking frames and starts no attacks; the tint is undone after
	/// time seconds.
	/// </summary>
	public virtual IEnumerator ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.color = frozenColor;

		yield return new WaitForSeconds(time);
		spriteRenderer.color = Color.white;

		//If frozen key lead to death, but is too handy so i'll just animate him on death
		if(health <= 0 && frozen == true && dead == false)
		{
			StartCoroutine(Death());
			dead = true;
		}
		
		frozen = false;
	}

	public virtual IEnumerator AttackSprites()
	{
		if(Time.time > attackTime && dead == false)
		{
			canMove = false;
			canShoot = true;
			isAttacking = true;
			attackTime = Time.time + attackRepeatTime;

			if(stage1 == true)
			{
				// Values below 0.7 pick the laser sequence and values above pick the meteor one;
				// exactly 0.7 plays neither.
				float random = Random.Range(0.0f, 1.0f);

				if(random < 0.7f && dead == false)
				{
					//Animate when Attacking
					for(int i=0; i<attackSprites.Length; i++)
					{
						if(dead == false)
						{
							spriteRenderer.sprite = attackSprites[i];
							// Lasers fire on frames 0, 2 and 4; a shorter attackSprites array
							// fires fewer.
							if(i == 0 || i == 2 || i == 4)
								StartCoroutine(attackLaser());

							// frameRate/100 is 0.003 s with the default 0.3, shorter than a game
							// frame, so each step in practice lasts one frame.
							yield return new WaitForSeconds(frameRate/100);
						}
						else
							break;
					}
				}
				else if(random > 0.7f && dead == false)
				{
					//Animate when Attacking
					for(int i=0; i<attack2Sprites.Length; i++)
					{
						if(dead == false)
						{
							spriteRenderer.sprite = attack2Sprites[i];
							// Meteors need at least five frames in attack2Sprites before the first
							// one triggers.
							if(i == 4 || i == 6 || i == 8)
								meteorRain();

							yield return new WaitForSeconds(frameRate/100);
						}
						else
							break;
					}
				}
			}
			else if(stage2 == true && dead == false)
			{
				//Animate when Attacking
				for(int i=0; i<attackSprites.Length; i++)
				{
					if(dead == false)
					{
						spriteRenderer.sprite = attackSprites[i];
						if(i ==3)
							StartCoroutine(attackLaser());

						yield return new WaitForSeconds(frameRate/100);
					}
					else
						break;
				}
			}

			// Runs even when the loop stopped on death, so movement flags are restored either way.
			isAttacking = false;
			canMove = true;
		}
	}
    
	public virtual void meteorRain()
	{
		meteorShower.Play();
	}

	public virtual IEnumerator attackLaser()
	{
		// The int overload excludes the maximum, so the defaults of 1 and 3 give 1 or 2 damage.
		int damage = Random.Range(minDamage, maxDamage);
		RaycastHit hit = new RaycastHit();
		// The direction is fixed before the wait, while the origin position is read after it, so
		// the player can step aside during the 0.2 s delay.
		Vector3 direction = laserOrigin.transform.forward;

		yield return new WaitForSeconds(0.2f);

		Physics.Raycast(laserOrigin.transform.position, direction, out hit, 1000, layerMask);
		lineRenderer.SetPosition(0, laserOrigin.transform.position);
		lineRenderer.SetPosition(1, hit.point);

		rail.PlayRail();
		if(hit.collider != null)
		{
			//Hit damage, a better method (ignores bullet spread)
			Instantiate (explosion, hit.point, laserOrigin.rotation);
			// Goes to any ApplyDamage receiver on the hit object or its parents; with no receiver
			// the message is simply ignored.
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		
		GetComponent<AudioSource>().PlayOneShot(shootSoundLaser);
	}

	public virtual IEnumerator Death()
	{
		//Animate Death

		if(meteorShower != null)
			meteorShower.gameObject.SetActive(false);

		// Screen shake is set again after each dying frame and cleared once the animation ends.
		SCRIPT_PLAYER_SYSTEM.shakeTime = true;

		if(GetComponent(typeof(BoxCollider)) as BoxCollider != null)
			(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		if(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider != null)
			(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;

		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		ai.enabled = false;
		//Give player exp
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(Random.Range( minExp, maxExp));

		//Play Sound
		GetComponent<AudioSource>().PlayOneShot(deathSound);

		//Animate when hit!
		for(int i=0; i<dyingSprites.Length; i++)
		{
			spriteRenderer.sprite = dyingSprites[i];
			// Every fifth frame (0, 5, 10…) moves randomSphere to a random point within one unit
			// of its parent and spawns an explosion there.
			if(i % 5 == 0)
			{
				randomSphere.localPosition = new Vector3(0,0,0) + Random.insideUnitSphere;
				Instantiate (explosion, randomSphere.position, randomSphere.rotation);
			}
			yield return new WaitForSeconds(frameRate/100);
			SCRIPT_PLAYER_SYSTEM.shakeTime = true;
		}
		
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;

		// Stage 1 leaves the legs sprite and spawns the next stage; stage 2 only spawns its
		// successor.
		if(stage1 == true)
		{
			Instantiate (bossLegsSprite, transform.position, transform.rotation);
			Instantiate (nextStage, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		else if(stage2 == true)
		{
			Instantiate (nextStage, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
