/*
 * Drives one enemy ghost. Each frame it loops a walking sprite animation and steers a NavMeshAgent
 * toward the object named OBJ_PLAYER unless it is frozen. The same frame update counts down a burn
 * timer that drains health. Other scripts hurt it through the Apply* methods: each subtracts
 * health and, on a lethal hit, picks a death routine by damage type and by the frozen flag. Every
 * death routine disables the agent and colliders, rolls loot against lootChance, may spawn a mana
 * pickup, raises the static SCRIPT_PLAYER_SYSTEM.kills counter, grants random experience to the
 * player and shows its own sprite sequence. Touching the player sends ApplyGhostDamage to it and
 * destroys the ghost, while water ends any burn.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_GHOST : MonoBehaviour {
		
	/// <summary>
	/// Filled in Start with GetComponent, so the ghost's object must carry a NavMeshAgent. Every
	/// death routine disables it, which also stops Update from giving it new destinations.
	/// </summary>
	public UnityEngine.AI.NavMeshAgent ai;
	
	[Header("Stats")]
	public float health = 3;
	/// <summary>
	/// The caller sets this to true right after starting a death routine. It halts the walking
	/// animation in Update and guards the burn death check there, the unfrozen branch of
	/// ApplyDamage and the death check at the end of ApplyFreeze.
	/// </summary>
	public bool dead;
	public float damage = 50;
	
	/// <summary>
	/// minExp and maxExp bound the float experience passed to the player's AddExp on each death.
	/// The float overload of Random.Range can return either end, so with these defaults the value
	/// is 20 to 30 inclusive.
	/// </summary>
	public float minExp = 20;
	public float maxExp = 30;
		
	[Header("Sounds")]
	public AudioClip hurtSound;
	public AudioClip deathSound;
	public AudioClip overkillSound;
	public AudioClip detectedSound;
	public AudioClip shootSound;
	bool playingAudio;
	
	[Header("Sprites")]
	public Material materialNormal, materialDeath;
	public SpriteRenderer spriteRenderer;
	/// <summary>
	/// Each array is read by fixed index. walkingSprites loops by time in Update. dyingSprites
	/// animates in Death only when it holds 3 to 21 entries. overkillSprites is read at indices 0
	/// to 17, so it needs at least 18 entries.
	/// </summary>
	public Sprite[] walkingSprites, dyingSprites, overkillSprites;
	public GameObject overkillParticles;
	/// <summary>
	/// DeathMagic reads magicSprites 0 to 9 and DeathBurn reads burnSprites 0 to 21, so these need
	/// at least 10 and 22 entries respectively.
	/// </summary>
	public Sprite[] magicSprites, burnSprites; 
	public Sprite spriteNone;
	public GameObject frozenParticle;
	/// <summary>
	/// Used in two ways: as walk frames per second in Update, and divided by 300 as the wait
	/// between death frames. At 0.3 that wait is 0.001 seconds, less than a typical frame.
	/// WaitForSeconds resumes no earlier than the next frame, so each death sprite shows for about
	/// one frame.
	/// </summary>
	public float frameRate = 0.3f;
	public GameObject explosion;
	public GameObject burnParticles;
	/// <summary>
	/// Switched on every frame while burnTime is positive and off once it runs out. Four of the
	/// five death routines also switch it off directly.
	/// </summary>
	public GameObject fireLight;
	
	[Header("Target Properties")]
	public Transform Target;
	
	[Header("Hit Properties")]
	public Color frozenColor;
	public Color burnColor;
	/// <summary>
	/// Set only by ApplyFreeze, for the length of its wait. While true, Update zeroes the agent
	/// velocity and skips destination updates, and every lethal hit routes to DeathFrozen instead
	/// of the type-specific death.
	/// </summary>
	public bool frozen;
	/// <summary>
	/// Update sets this true on each frame that burnTime is positive and false once burnTime
	/// reaches zero. ApplyBurnDamage and Update start DeathBurn only when it is already true.
	/// </summary>
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. ApplyBurnDamage extends it, Update counts it down in real seconds,
	/// and water contact sets it to zero.
	/// </summary>
	public float burnTime;
	/// <summary>
	/// Rate factor for the burn drain. ApplyBurnDamage sets it to the damage of the latest burn
	/// hit, and Update resets it to 1 on every frame without an active burn.
	/// </summary>
	public float burnDamage;
	
	[Header("Loot Properties")]
	public GameObject[] drop;
	/// <summary>
	/// Spawned on every death while the player's perk 11 is bought, independent of the loot roll.
	/// </summary>
	public GameObject manaSoul;
	/// <summary>
	/// Percent chance, compared with a roll of 0 to 99. When perk 2 is bought, each death routine
	/// doubles this field and the doubled value stays. For example, 60 becomes 120 on that death,
	/// and every roll then passes. Death compares against half of it.
	/// </summary>
	public int lootChance = 60;
		
	public virtual void Start()
	{
		// Both lookups run once, here. Update and every damage method assume they succeeded and
		// never look again.
		ai = GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent;
		// GameObject.Find returns null when no active object has this name, and reading transform
		// from null then throws. The ghost would then never get a chase target.
		Target = GameObject.Find("OBJ_PLAYER").transform;
	}
	
	/// <summary>
	/// The per-frame order is walk animation, chase or hold still, burn tick, no-burn reset, burn
	/// death check, then the health clamp. The burn death check comes after the reset, so it needs
	/// isBurning still true in this frame.
	/// </summary>
	public virtual void Update()
	{
		// Once dead is set, the death routines own the sprite and this animation stops overwriting
		// it.
		if(!dead)
		{
			// Time times frameRate, taken modulo the array length and truncated to an int. With
			// frameRate 0.3 at Time.time 10, the value is 3.0 % 4 = 3 for four sprites, so frames
			// change about every 3.3 seconds.
			int i = (int) (Time.time * frameRate % walkingSprites.Length);
			spriteRenderer.sprite = walkingSprites[i];
		}
		
		// The destination is refreshed every frame, which replaces any point set by ApplySMGDamage
		// on the next frame. A disabled agent, as after death, is left alone.
		if(!frozen && ai.enabled)
			ai.destination = Target.position;
		
		// Zeroing the velocity every frame holds a frozen ghost still, even though its agent stays
		// enabled.
		if(frozen)
			ai.velocity = Vector3.zero;
		
		if(burnTime > 0)
		{
			burnTime = burnTime - Time.deltaTime * 1;
			isBurning = true;
			fireLight.SetActive(true);
			
			// Damage this frame is burnDamage times the remaining burnTime times deltaTime, so the
			// drain is largest right after a burn hit and falls off linearly. For example,
			// burnDamage 2, burnTime 3 and deltaTime 0.02 remove 0.12 health.
			health = health - burnDamage * burnTime * Time.deltaTime;
			
			if(!isBurning)
			{
				isBurning = true;
				StartCoroutine(ApplyBurn());
			}
			
		}
		
		// Runs on every frame without an active burn, not only when a burn ends. It keeps
		// isBurning false, the light off, the tint white (or frozenColor while frozen) and
		// burnDamage at 1. It also runs in the same frame that the decrement above takes burnTime
		// to zero or below.
		if(burnTime <= 0)
		{		
			isBurning = false;
			fireLight.SetActive(false);
			
			spriteRenderer.color = frozen ? frozenColor : Color.white;
			burnTime = 0;
			burnDamage = 1;
		}
		
		// This is how a lethal first burn hit dies: ApplyBurnDamage leaves burnTime positive, the
		// block above sets isBurning, and this check starts DeathBurn. Setting dead right after
		// makes it fire once. The check does not look at frozen.
		if(health <= 0 && isBurning == true && dead == false)
		{ 
			StartCoroutine(DeathBurn());
			dead = true;
		}
		
		// Health stays at 0 rather than negative. Later hits still count as lethal, because all
		// the checks use less-than-or-equal.
		if(health <= 0)
		{
			health = 0;
		}
		
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		//When colliding with the player...
		if(col.gameObject.tag == "Player")
		{
			// SendMessage calls ApplyGhostDamage on every script of the collider's object. Under
			// the default RequireReceiver option, Unity logs an error when none has it. The ghost
			// is then destroyed without any death routine, so this path grants no kill, experience
			// or loot.
			col.SendMessage("ApplyGhostDamage");
			Destroy(gameObject);
		}
		
		// Water only clears the timer. On the next frame Update sees burnTime at zero and resets
		// the burn state, light and tint.
		if(col.gameObject.tag == "Water")
		{
			burnTime = 0;
		}
		
	} 
	
	/// <summary>
	/// An iterator, so it runs only when passed to StartCoroutine. It plays the hurt sound and
	/// clears isBurning 0.4 seconds later.
	/// </summary>
	public virtual IEnumerator ApplyBurn()
	{
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		
		yield return new WaitForSeconds(0.4f);
		isBurning = false;
	}
	
	public virtual void ApplyDamage(int damage)
	{
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		
		// Integer damage is subtracted from a float health. Each of the five damage methods plays
		// the hurt sound first, even when the hit is lethal, so the hurt sound and a death sound
		// can overlap.
		health = health - damage;
	
		if(health <= 0 && dead == false && frozen == false)
		{
			// Ending the burn here stops Update's health drain and lets it restore the white tint
			// while the normal death runs.
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		
		// Runs for any lethal hit while frozen, whether or not dead is already set. Each run
		// repeats DeathFrozen's loot roll, kill count and experience grant.
		if(health <= 0 && frozen == true)
		{
			
			DeathFrozen();
			dead = true;
		}
	}
	
	public virtual void ApplySMGDamage(int damage)
	{
		

		// Sets a destination equal to the ghost-minus-player offset multiplied by damage, used as
		// a world position. For example, a ghost at (2,0,0), the player at the origin and damage 3
		// give (6,0,0). Update replaces this destination on the next frame while the ghost is
		// unfrozen and its agent is enabled.
		ai.destination = (transform.position-Target.position)*damage;
		
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		
		health = health - damage;
		
		// An SMG kill on an unfrozen ghost explodes and uses the overkill death. There is no dead check here.
		if(health <= 0 && frozen == false)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(DeathOverkill());
			dead = true;
		}
		
		// A frozen ghost killed by the SMG explodes and uses the frozen death instead.
		if(health <= 0 && frozen == true)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			DeathFrozen();
			dead = true;
		}
	}
	
	/// <summary>
	/// Explosive kills use the overkill death when unfrozen and the frozen death otherwise. Neither
	/// branch checks dead, so every lethal explosive hit starts a death routine again.
	/// </summary>
	public virtual void ApplyExplosiveDamage(int damage)
	{
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		
		health = health - damage;
		
		if(health <= 0 && frozen == false)
		{
			// Clearing the burn stops Update's drain. Because burnTime is now zero, Update also
			// keeps the tint white while the overkill frames play.
			isBurning = false;
			burnTime = 0;
			StartCoroutine(DeathOverkill());
			dead = true;
		}
		
		if(health <= 0 && frozen == true)
		{
			
			DeathFrozen();
			dead = true;
		}
	}
	
	/// <summary>
	/// Each burn hit adds its damage both to the remaining seconds and as instant damage, and sets
	/// the drain rate to that damage. For example, two hits of 3 on a fresh ghost leave burnTime at
	/// 6, burnDamage at 3 and health down by 6 before any drain.
	/// </summary>
	public virtual void ApplyBurnDamage(int damage)
	{
		// The tint stays until Update sees burnTime at zero and sets the colour back to white or
		// frozenColor.
		spriteRenderer.color = burnColor;
		burnTime = burnTime + damage;
		burnDamage = damage;
		
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
	
		health = health - damage;
		
		
	
		// Only Update sets isBurning true, so a lethal first burn hit does not start the death
		// here; Update's own check starts DeathBurn on the next frame instead. A lethal hit while
		// a burn is already running dies here. The dead flag is not tested.
		if(health <= 0 && isBurning == true && frozen == false)
		{
			StartCoroutine(DeathBurn());
			dead = true;
		}
		
		// A frozen ghost killed by burn damage still gets burnTime and burnDamage raised above,
		// but the frozen death disables the agent and collider and ends on spriteNone.
		if(health <= 0 && frozen == true)
		{
			
			DeathFrozen();
			dead = true;
		}
	}
	
	/// <summary>
	/// A magic kill plays the magic death. A frozen ghost runs the frozen death instead, in the
	/// same call.
	/// </summary>
	public virtual void ApplyMagicDamage(int damage)
	{
		
		//Make sound when being hurt
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(hurtSound);
		
		health = health - damage;
		
		if(health <= 0 && frozen == false)
		{
			// Unlike ApplyDamage and ApplyExplosiveDamage, no burn state is cleared here. An
			// active burn keeps draining and lighting in Update while the magic frames play.
			StartCoroutine(DeathMagic());
			dead = true;
		}
		
		if(health <= 0 && frozen == true)
		{
			
			DeathFrozen();
			dead = true;
		}
		
	}
	
	public virtual void ApplyStun(float time)
	{
	}
	
	/// <summary>
	/// An iterator, so callers must pass it to StartCoroutine. It freezes the ghost for time
	/// seconds, restores the white tint, and runs the frozen death if health reached zero during
	/// the freeze without a death. With overlapping calls, each one clears frozen when its own wait
	/// ends, so the shortest remaining wait unfreezes the ghost.
	/// </summary>
	public virtual IEnumerator ApplyFreeze(float time)
	{
		frozen = true;
		spriteRenderer.color = frozenColor;
		
		yield return new WaitForSeconds(time);
		spriteRenderer.color = Color.white;
		// Catches a ghost left at zero or less health with no death while frozen. The dead test
		// keeps this from repeating a death that has already started.
		if(health <= 0 && frozen == true && dead == false)
		{
			
			DeathFrozen();
			dead = true;
		}
		
		// Clearing frozen lets Update resume steering toward the player. After any death the agent
		// is disabled, so the ghost stays where it fell.
		frozen = false;
		
	}
	
	/// <summary>
	/// The frozen death runs synchronously in one call, with no sprite sequence. It shares the
	/// collider, loot, perk, kill and experience steps of the other deaths. It ends with spriteNone
	/// on the renderer and materialNormal as its material, since materialDeath is replaced later in
	/// this same call.
	/// </summary>
	public virtual void DeathFrozen()
	{
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		fireLight.SetActive(false);
		
		
		spriteRenderer.color = Color.white;
		
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		// The int overload of Random.Range excludes its upper bound, giving an index from 0 to
		// drop.Length minus 1.
		int i = Random.Range (0, drop.Length);
		
		// The roll runs from 0 to 99, so lootChance reads as a percentage. A chance of 60 drops
		// loot on 60 of the 100 possible rolls.
		int d = Random.Range(0, 100);
		
		// The doubled value is written back into the field, so a later death routine on this ghost
		// doubles it again.
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance = lootChance * 2;
		}
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			// The pickup spawns at a fixed height of 1.5 and half a unit along z. localPosition
			// matches the world position only when the ghost has no parent.
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		}
		
		if(d < lootChance)
			Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		
		// GetComponent(typeof(Collider)) above returns just one collider. These lookups disable a
		// box or capsule collider as well, which covers a ghost that carries more than one.
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{	
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{	
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		
		Instantiate(frozenParticle, transform.position, transform.rotation);
		
		// kills is static, so it totals kills from every ghost together. The player-contact path
		// in OnTriggerEnter does not add to it.
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
		
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		
		
		//set Sprites
		spriteRenderer.sprite = spriteNone;
		spriteRenderer.material = materialNormal;
		
	}
	
	/// <summary>
	/// The overkill death, used for SMG and explosive kills on unfrozen ghosts. It spawns
	/// overkillParticles, runs the same loot, perk, kill and experience steps at the full loot
	/// chance, then steps through 18 overkill frames. Each frame is held for frameRate/300 seconds.
	/// It never changes the material.
	/// </summary>
	public virtual IEnumerator DeathOverkill()
	{
		//Destroy collider and ai
		ai.enabled = false;
		
		fireLight.SetActive(false);
		
		spriteRenderer.color = Color.white;
		
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{	
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{	
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		
		// These particles appear on every overkill death, in addition to the explosion instance
		// that ApplySMGDamage creates.
		Instantiate(overkillParticles, transform.position, transform.rotation);
		
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		int i = Random.Range (0, drop.Length);
		
		int d = Random.Range(0, 100);
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance = lootChance * 2;
		}
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		}
		
		// This is the full-chance comparison, shared by DeathFrozen, DeathBurn and DeathMagic;
		// only Death halves the threshold.
		if(d < lootChance)
			Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
		
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(overkillSound);
		
		// Frames are stepped one by one from 0 to 17. The coroutine ends with overkillSprites[17]
		// still on the renderer, and nothing here hides or destroys the ghost.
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
	}
	
	/// <summary>
	/// The burn death, started by Update or ApplyBurnDamage only while isBurning is true. It
	/// applies materialDeath, disables movement and collision, and grants the usual rewards. It
	/// then plays 22 burn frames and switches back to materialNormal once the last frame is shown.
	/// </summary>
	public virtual IEnumerator DeathBurn()
	{
		spriteRenderer.material = materialDeath;
		
		// Disabling the agent also makes Update skip the destination refresh from now on.
		ai.enabled = false;
		
		spriteRenderer.color = Color.white;
		fireLight.SetActive(false);
		
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{	
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{	
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		spriteRenderer.color = Color.white;
		
		int i = Random.Range (0, drop.Length);
		
		int d = Random.Range(0, 100);
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance = lootChance * 2;
		}
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		}
		
		// Loot is rolled against the full chance here, as in DeathFrozen and DeathMagic.
		if(d < lootChance)
			Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
		
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		
		//Burning spritesheet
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
		
		// The last frame gets no wait. The material switches back in the same frame it appears,
		// and the sprite stays on burnSprites[21].
		spriteRenderer.sprite = burnSprites[21];
		
		spriteRenderer.material = materialNormal;
	}
	
	/// <summary>
	/// The magic death, used for unfrozen magic kills. It has the same collider, loot, perk, kill
	/// and experience steps as the others, then plays 10 magic frames under materialDeath. Unlike
	/// the other death routines, it leaves fireLight as it is.
	/// </summary>
	public virtual IEnumerator DeathMagic()
	{
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{	
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{	
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		spriteRenderer.color = Color.white;
		
		int i = Random.Range (0, drop.Length);
		
		int d = Random.Range(0, 100);
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance = lootChance * 2;
		}
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		}
		
		// Full loot chance, the same threshold as the frozen, overkill and burn deaths.
		if(d < lootChance)
			Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
		
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		
		//Magic spritesheet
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
		
		// As in DeathBurn, the final frame is shown without a wait, and the material is restored
		// in the same frame.
		spriteRenderer.sprite = magicSprites[9];
		
		spriteRenderer.material = materialNormal;
	}
	
	/// <summary>
	/// The normal death, started from ApplyDamage for an unfrozen ghost. Its cleanup and rewards
	/// match the other deaths, but at half the loot chance. It then plays the dyingSprites sequence
	/// through a separate block for each supported array length.
	/// </summary>
	public virtual IEnumerator Death()
	{
		ai.enabled = false;
		
		if((BoxCollider)GetComponent(typeof(BoxCollider)) != null)
		{	
			((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
		if((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
		{	
			((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
		}
		
		((Collider)GetComponent(typeof(Collider))).enabled = false;
		
		fireLight.SetActive(false);
		spriteRenderer.color = Color.white;	
		
		int i = Random.Range (0, drop.Length);
		
		int d = Random.Range(0, 100);
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk2Bought() == 1)
		{
			lootChance = lootChance * 2;
		}
		
		if(((SCRIPT_MANAGER_PERKS)Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		}
		
		// Integer division halves the chance. For example, 60 gives 30, so rolls 0 to 29 drop
		// loot. With perk 2 the field first doubles to 120, making the threshold 60.
		if(d < lootChance/2)
			Instantiate(drop[i], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z+0.5f), transform.rotation);
		
		SCRIPT_PLAYER_SYSTEM.kills = SCRIPT_PLAYER_SYSTEM.kills + 1;
		
		((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(Random.Range(minExp, maxExp));
		
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(deathSound);
		
		// At most one of these blocks matches, chosen by dyingSprites.Length from 3 to 21. Each
		// block shows every frame in order, with a frameRate/300 wait after each one, including
		// the last. Any other length, such as 0, 1, 2 or 22, plays no frames and leaves the
		// current sprite in place.
		if(dyingSprites.Length == 3){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
		
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
		
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			
		}
		
		
		// Every later block follows the same pattern. Four entries show indices 0 to 3, then the
		// coroutine ends on dyingSprites[3].
		if(dyingSprites.Length == 4){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
		
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
		
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 5){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
		
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
		
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 6){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
	
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
		
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			
		}
		
		if(dyingSprites.Length == 7){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 8){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 9){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		// Ten entries, shown as indices 0 to 9. The sprite left on the renderer is the last one
		// shown.
		if(dyingSprites.Length == 10){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 11){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 12){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 13){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 14){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		// Lengths between 3 and 21 each have their own block, so a frame count within that range
		// needs no other change here.
		if(dyingSprites.Length == 15){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 16){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 17){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 18){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 19){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[18];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		if(dyingSprites.Length == 20){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[18];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[19];
			yield return new WaitForSeconds(frameRate/100/3);
			
		}
		
		// This is the largest handled length. An array with more than 21 entries matches none of
		// these blocks.
		if(dyingSprites.Length == 21){
			
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[11];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[12];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[13];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[14];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[15];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[16];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[17];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[18];
			yield return new WaitForSeconds(frameRate/100/3);
			
			spriteRenderer.sprite = dyingSprites[19];
			yield return new WaitForSeconds(frameRate/100/3);
			
			// The coroutine finishes after this final wait, leaving dyingSprites[20] on the
			// renderer.
			spriteRenderer.sprite = dyingSprites[20];
			yield return new WaitForSeconds(frameRate/100/3);	
			
		}
	}
}
