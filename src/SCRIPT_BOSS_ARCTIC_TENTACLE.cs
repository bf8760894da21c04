/*
 * Drives one tentacle of the arctic boss. It waits until the mother boss has spotted the player,
 * then attacks on a repeating timer with a sprite animation that fires a projectile at the player
 * partway through. The damage entry points (plain, SMG, explosive, burn, magic) subtract health
 * and, once it reaches zero, choose a death routine from the damage type and the frozen state.
 * Every death routine rolls loot, may spawn a mana soul, counts a kill, grants experience and
 * shows its own sprites. The shared flags dead, frozen and isBurning, together with burnTime, tie
 * these routines together: Update ticks the burn down and can start a burn death, ApplyFreeze can
 * finish a frozen kill, and dead blocks new attacks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_BOSS_ARCTIC_TENTACLE : MonoBehaviour
{
	/// <summary>
	/// Attack reads indices 0 through 24, so this array needs at least 25 sprites. DeathFrozen also
	/// uses index 24 as the resting frame.
	/// </summary>
	public Sprite[] attackSprites;
	/// <summary>
	/// DeathOverkill reads indices 0 through 17, so this array needs 18 sprites.
	/// </summary>
	public Sprite[] overkillSprites;
	/// <summary>
	/// Death reads indices 0 through 10, so this array needs 11 sprites.
	/// </summary>
	public Sprite[] dyingSprites;
	/// <summary>
	/// DeathBurn reads indices 0 through 21, so this array needs 22 sprites.
	/// </summary>
	public Sprite[] burnSprites;
	/// <summary>
	/// DeathMagic reads indices 0 through 9, so this array needs 10 sprites.
	/// </summary>
	public Sprite[] magicSprites;
	public GameObject overkillParticles;
	public GameObject frozenParticle;
	public GameObject explosion;
	public SpriteRenderer spriteRenderer;
	public Color burnColor;
	public Color frozenColor;
	/// <summary>
	/// Seconds between animation frames, shared by every sprite sequence. With the default 0.2, a
	/// 25-frame attack takes 24 × 0.2 = 4.8 seconds.
	/// </summary>
	public float frameRate;
	public float attackRange;
	/// <summary>
	/// Set once the mother boss detects the player, or when magic damage lands. Until then
	/// attackTimer does not count down.
	/// </summary>
	public bool detectedPlayer;
	public AudioClip hurtSound;
	public AudioClip deathSound;
	public AudioClip attackSound;
	public AudioClip detectSound;
	public AudioClip overkillSound;
	public AudioSource audioSource;
	public Rigidbody projectile;
	public float projectileSpeed;
	public Transform projectileOrigin;
	/// <summary>
	/// Seconds until the next attack. It starts at 0, so the first Update that sees detectedPlayer
	/// true attacks at once unless a random delay has been set first.
	/// </summary>
	public float attackTimer;
	public float attackRepeatTime;
	public bool isBurning;
	/// <summary>
	/// Seconds of burning left. ApplyBurnDamage adds to it and Update drains it, so hits stack: two
	/// burns of 3 leave about 6 seconds.
	/// </summary>
	public float burnTime;
	public float burnDamage;
	public GameObject fireLight;
	/// <summary>
	/// How long ApplyDamage keeps stunned set before clearing it.
	/// </summary>
	public float stunTime;
	public float health;
	public float maxHealth;
	public bool dead;
	public bool stunned;
	public bool frozen;
	public Material materialDeath;
	public Material materialNormal;
	/// <summary>
	/// The collider switched on only while Attack runs and switched off by the death routines.
	/// Several death routines also disable whatever Collider GetComponent returns on this object.
	/// </summary>
	public Collider colliderObject;
	/// <summary>
	/// The player's transform, found by tag in Start. Shoot aims at it, and the death routines read
	/// the perk and player-system components from it.
	/// </summary>
	public Transform Target;
	/// <summary>
	/// Makes the mother-detection branch in Update run only once, so the random first-attack delay
	/// is not re-rolled every frame.
	/// </summary>
	public bool alreadyDone;
	public LayerMask layerMask;
	/// <summary>
	/// Passed to the integer Random.Range, whose upper bound is exclusive. The defaults 1 and 3
	/// therefore grant 1 or 2 experience.
	/// </summary>
	public int minExp;
	public int maxExp;
	/// <summary>
	/// Loot prefabs. One index is picked uniformly from 0 to drop.Length - 1 on death.
	/// </summary>
	public GameObject[] drop;
	public GameObject manaSoul;
	/// <summary>
	/// A percentage compared with a roll from 0 to 99. At 60 a drop happens on 60 of the 100
	/// possible rolls.
	/// </summary>
	public int lootChance;
	/// <summary>
	/// The owning boss, whose detectedPlayer flag starts this tentacle's attack cycle. It must be
	/// assigned before Update runs.
	/// </summary>
	public SCRIPT_ENEMY_ARCTIC_BOSS mother;
	
	/// <summary>
	/// Sets field defaults. Serialized Inspector values replace these when the component is loaded.
	/// </summary>
	public SCRIPT_BOSS_ARCTIC_TENTACLE ()
	{
		frameRate = 0.2f;
		attackRange = 10;
		attackRepeatTime = 10;
		stunTime = 0.2f;
		health = 30;
		maxHealth = 30;
		minExp = 1;
		maxExp = 3;
		lootChance = 60;
	}
	
	/// <summary>
	/// Requires a GameObject tagged "Player" to exist when the scene starts; otherwise the
	/// transform lookup fails.
	/// </summary>
	public virtual void Start ()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	/// <summary>
	/// Runs the attack timer and the burn countdown each frame, and starts a burn death when health
	/// is gone while burning.
	/// </summary>
	public virtual void Update ()
	{
		bool detected = true;
		
		// On the first frame the mother reports detection, the tentacle arms itself with a random
		// delay so that sibling tentacles do not all fire together.
		if (mother.detectedPlayer == detected && !alreadyDone) {
			alreadyDone = true;
			detectedPlayer = true;
			// The float overload of Random.Range returns a value from 0.1 to 5 seconds.
			attackTimer = Random.Range(0.1f, 5);
		}
		
		if (attackTimer > 0 && detectedPlayer) {
			attackTimer -= Time.deltaTime * 1;
		}
		
		// After firing, the timer is reset to attackRepeatTime (default 10) rather than
		// re-randomized. The 4.8-second animation therefore finishes well before the next one
		// starts.
		if (attackTimer <= 0 && !dead && detectedPlayer) {
			attackTimer = attackRepeatTime;
			StartCoroutine(Attack());
		}
		
		// burnTime counts down; at 0 the colour is white, the fire light off and burnDamage 1.
		burnTime -= Time.deltaTime;
		if (burnTime <= 0) {
			isBurning = false;
			fireLight.SetActive(false);
			spriteRenderer.color = Color.white;
			burnTime = 0;
			burnDamage = 1;
		}
		
		// This catches a kill that lands while burnTime is still positive. Because the burn-reset
		// block above runs first, isBurning is already false here once burnTime has run out.
		if (health <= 0 && isBurning && !dead) {
			StartCoroutine(DeathBurn());
			dead = true;
		}
		
		// Clamps health so that later checks and any readers never see a negative value.
		if (health <= 0) {
			health = 0;
		}
	}
	
	/// <summary>
	/// Plays 25 attack frames, each frameRate apart, and checks dead before each swap. A tentacle
	/// killed mid-swing therefore keeps the death routine's sprites instead of being overwritten.
	/// </summary>
	public virtual IEnumerator Attack ()
	{
		// The collider is active for the whole swing. It is switched off again only after the last
		// frame.
		colliderObject.enabled = true;
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[0];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[1];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[2];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[3];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[4];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[5];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[6];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[7];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[8];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[9];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[10];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[11];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[12];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[13];
		}

		// Shoot is called after frame 13 only if the tentacle has not died since the attack began.
		if (!dead) {
			Shoot();
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[14];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[15];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[16];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[17];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[18];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[19];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[20];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[21];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[22];
		}
		
		yield return new WaitForSeconds(frameRate);
		
		if (!dead) {
			spriteRenderer.sprite = attackSprites[23];
		}
		
		yield return new WaitForSeconds(frameRate);

		if (!dead) {
			spriteRenderer.sprite = attackSprites[24];
		}
		
		// This runs even if the tentacle died during the swing. The death routines have already
		// disabled the collider in that case.
		colliderObject.enabled = false;
	}
	
	/// <summary>
	/// Spawns the projectile prefab at projectileOrigin and sends it toward the player at
	/// projectileSpeed.
	/// </summary>
	public virtual void Shoot ()
	{
		Rigidbody bulletInstance = null;
		bulletInstance = Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation) as Rigidbody;
		// The direction runs from the tentacle's localPosition raised by 0.4 to the player's
		// position lowered by 0.4. For example, a player at (10,1,0) and a tentacle at the origin
		// give (10,0.2,0), which normalizes to roughly (0.9998,0.02,0).
		bulletInstance.velocity = (Target.position - new Vector3(0, 0.4f, 0) - new Vector3(transform.localPosition.x, transform.localPosition.y + 0.4f, transform.localPosition.z)).normalized * projectileSpeed;
	}
	
	/// <summary>
	/// Plays the hurt sound and clears isBurning after 0.4 seconds, without touching burnTime or
	/// the colour.
	/// </summary>
	public virtual IEnumerator ApplyBurn ()
	{
		audioSource.PlayOneShot(hurtSound);
		
		yield return new WaitForSeconds(0.4f);
		
		isBurning = false;
	}
	
	/// <summary>
	/// Generic hit. It subtracts damage, starts the plain Death when the tentacle is not frozen, or
	/// DeathFrozen when it is, then keeps stunned set for stunTime.
	/// </summary>
	public virtual IEnumerator ApplyDamage ( float damage )
	{
		stunned = true;
		audioSource.PlayOneShot(hurtSound);
		health = health - damage;
		
		// Burn state is cleared before Death starts, so Update will not also start DeathBurn on a
		// later frame.
		if (health <= 0 && !dead && !frozen) {
			burnTime = 0;
			isBurning = false;
			StartCoroutine(Death());
			dead = true;
		}
		
		if (health <= 0 && frozen) {
			DeathFrozen();
			dead = true;
		}
		
		yield return new WaitForSeconds(stunTime);
		
		stunned = false;
	}
	
	/// <summary>
	/// SMG hit. A kill spawns the explosion prefab and goes to the overkill death, or to the frozen
	/// death while frozen. stunned is set and cleared within this same call.
	/// </summary>
	public virtual void ApplySMGDamage ( float damage )
	{
		stunned = true;
		audioSource.PlayOneShot(hurtSound);
		health = health - damage;
		
		if (health <= 0 && !frozen) {
			Instantiate(explosion, transform.position, transform.rotation);
			StartCoroutine(DeathOverkill());
			dead = true;
		}
		
		if (health <= 0 && frozen) {
			Instantiate(explosion, transform.position, transform.rotation);
			DeathFrozen();
			dead = true;
		}
		
		stunned = false;
	}
	
	/// <summary>
	/// Explosive hit. It kills with the overkill animation, clearing the burn first so the burn
	/// death in Update does not also fire.
	/// </summary>
	public virtual void ApplyExplosiveDamage ( float damage )
	{
		stunned = true;
		audioSource.PlayOneShot(hurtSound);
		health = health - damage;
		
		if (health <= 0 && !frozen) {
			isBurning = false;
			burnTime = 0;
			StartCoroutine(DeathOverkill());
			dead = true;
		}
		
		if (health <= 0 && frozen) {
			DeathFrozen();
			dead = true;
		}
		
		stunned = false;
	}
	
	/// <summary>
	/// Burn hit. It tints the sprite, marks the tentacle burning, extends burnTime by the damage
	/// and subtracts the same amount from health.
	/// </summary>
	public virtual void ApplyBurnDamage ( float damage )
	{
		spriteRenderer.color = burnColor;
		stunned = true;
		isBurning = true;
		// burnTime accumulates, so repeated burn hits lengthen the burn. Update later restores the
		// white colour and turns the fire light off when burnTime reaches 0.
		burnTime += damage;
		burnDamage = damage;
		audioSource.PlayOneShot(hurtSound);
		health = health - damage;
		
		// isBurning was just set true, so this branch runs whenever health is 0 or below.
		if (health <= 0 && isBurning) {
			StartCoroutine(DeathBurn());
			dead = true;
		}
		
		if (health <= 0 && frozen) {
			DeathFrozen();
			dead = true;
		}
		
		stunned = false;
	}
	
	/// <summary>
	/// Magic hit. It kills with the magic death or the frozen death, and also wakes the tentacle.
	/// </summary>
	public virtual void ApplyMagicDamage ( float damage )
	{
		stunned = true;
		// Setting detectedPlayer here, with attackTimer still at its initial 0, makes Update start
		// an attack on the next frame.
		detectedPlayer = true;
		audioSource.PlayOneShot(hurtSound);
		health = health - damage;
		
		if (health <= 0 && !frozen) {
			StartCoroutine(DeathMagic());
			dead = true;
		}
		
		if (health <= 0 && frozen) {
			DeathFrozen();
			dead = true;
		}
		
		stunned = false;
	}
	
	/// <summary>
	/// Holds stunned true for the given number of seconds.
	/// </summary>
	public virtual IEnumerator ApplyStun ( float time )
	{
		stunned = true;
		
		yield return new WaitForSeconds(time);
		
		stunned = false;
	}
	
	/// <summary>
	/// Tints the sprite with frozenColor and keeps frozen true for the given time. While frozen,
	/// the damage methods route kills to DeathFrozen.
	/// </summary>
	public virtual IEnumerator ApplyFreeze ( float time )
	{
		frozen = true;
		spriteRenderer.color = frozenColor;
		
		yield return new WaitForSeconds(time);
		
		spriteRenderer.color = Color.white;
		
		// A frozen tentacle whose health reaches 0 without dying yet dies when the freeze ends.
		// The dead flag is checked, so one already killed while frozen does not run DeathFrozen a
		// second time here.
		if (health <= 0 && frozen && !dead) {
			DeathFrozen();
			dead = true;
		}
		
		frozen = false;
	}
	
	/// <summary>
	/// Frozen kill. It rolls loot, grants rewards and spawns the frozen particle, then ends on the
	/// last attack frame with the normal material, without a multi-frame animation.
	/// </summary>
	public virtual void DeathFrozen ()
	{
		spriteRenderer.material = materialDeath;
		fireLight.SetActive(false);
		spriteRenderer.color = Color.white;
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		// The integer overload of Random.Range excludes the upper bound, so the index always falls
		// inside drop.
		var dropIndex = Random.Range(0, drop.Length);
		// Gives a roll from 0 to 99, compared with lootChance below.
		var lootLuck = Random.Range(0, 100);
		
		// With perk 2 bought, lootChance doubles on the field itself: 60 becomes 120, so every
		// roll from 0 to 99 drops loot.
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1) {
			lootChance = lootChance * 2;
		}
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1) {
			// The mana soul spawns at a fixed height of 1.5, offset 0.5 along z from the
			// tentacle's local position, the same spot used for loot.
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		if (lootLuck < lootChance) {
			Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		colliderObject.enabled = false;
		Instantiate(frozenParticle, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills++;
		// Adds one to the static kill counter and grants 1 or 2 experience with the default range.
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		spriteRenderer.sprite = attackSprites[24];
		spriteRenderer.material = materialNormal;
	}
	
	/// <summary>
	/// Overkill death used by SMG and explosive kills. It disables collision, spawns the overkill
	/// particles, grants the same rewards as the other deaths at full lootChance, then plays 18
	/// frames.
	/// </summary>
	public virtual IEnumerator DeathOverkill ()
	{
		spriteRenderer.color = Color.white;
		fireLight.SetActive(false);
		colliderObject.enabled = false;
		Instantiate(overkillParticles, transform.position, transform.rotation);
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		var dropIndex = Random.Range(0, drop.Length);
		var lootLuck = Random.Range(0, 100);
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1) {
			lootChance = lootChance * 2;
		}
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1) {
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		if (lootLuck < lootChance) {
			Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		audioSource.PlayOneShot(overkillSound);
		spriteRenderer.sprite = overkillSprites[0];
		
		yield return new WaitForSeconds(frameRate);
		
		spriteRenderer.sprite = overkillSprites[1];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[2];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[3];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[4];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[5];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[6];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[7];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[8];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[9];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[10];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[11];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[12];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[13];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[14];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[15];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[16];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = overkillSprites[17];
		
		yield return new WaitForSeconds(frameRate);
	}
	
	/// <summary>
	/// Burn death. It switches to the death material, grants the usual rewards at full lootChance,
	/// plays 22 frames, then switches back to the normal material.
	/// </summary>
	public virtual IEnumerator DeathBurn ()
	{
		spriteRenderer.material = materialDeath;
		colliderObject.enabled = false;
		spriteRenderer.color = Color.white;
		fireLight.SetActive(false);
		colliderObject.enabled = false;
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		spriteRenderer.color = Color.white;
		var dropIndex = Random.Range(0, drop.Length);
		var lootLuck = Random.Range(0, 100);
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1) {
			lootChance = lootChance * 2;
		}
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1) {
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		if (lootLuck < lootChance) {
			Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		spriteRenderer.sprite = burnSprites[0];
		
		yield return new WaitForSeconds(frameRate);
		
		spriteRenderer.sprite = burnSprites[1];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[2];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[3];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[4];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[5];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[6];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[7];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[8];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[9];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[10];
		
		yield return new WaitForSeconds(frameRate);


		spriteRenderer.sprite = burnSprites[11];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[12];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[13];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[14];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[15];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[16];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[17];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[18];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[19];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[20];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = burnSprites[21];
		
		// The normal material is restored only after the final frame, so the death material stays
		// on for the whole sequence.
		spriteRenderer.material = materialNormal;
	}
	
	/// <summary>
	/// Magic death. It follows the same reward steps as the burn death and plays 10 frames under
	/// the death material before restoring the normal one.
	/// </summary>
	public virtual IEnumerator DeathMagic ()
	{
		spriteRenderer.material = materialDeath;
		colliderObject.enabled = false;
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		spriteRenderer.color = Color.white;
		var dropIndex = Random.Range(0, drop.Length);
		var lootLuck = Random.Range(0, 100);
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1) {
			lootChance = lootChance * 2;
		}
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1) {
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		if (lootLuck < lootChance) {
			Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		spriteRenderer.sprite = magicSprites[0];
		
		yield return new WaitForSeconds(frameRate);
		
		spriteRenderer.sprite = magicSprites[1];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[2];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[3];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[4];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[5];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[6];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[7];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[8];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = magicSprites[9];
		
		spriteRenderer.material = materialNormal;
	}
	
	/// <summary>
	/// Plain death used by ApplyDamage. It keeps the current material and plays 11 dying frames.
	/// </summary>
	public virtual IEnumerator Death ()
	{
		spriteRenderer.color = Color.white;
		colliderObject.enabled = false;
		fireLight.SetActive(false);
		var dropIndex = Random.Range(0, drop.Length);
		var lootLuck = Random.Range(0, 100);
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk2Bought() == 1) {
			lootChance = lootChance * 2;
		}
		
		if (Target.GetComponent<SCRIPT_MANAGER_PERKS>().getPerk11Bought() == 1) {
			Instantiate(manaSoul, new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		// Only this death halves the drop chance, using integer division: 60 becomes 30, a 30%
		// drop rate, and with perk 2 it becomes 120 / 2 = 60.
		if (lootLuck < (lootChance / 2)) {
			Instantiate(drop[dropIndex], new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z + 0.5f), transform.rotation);
		}
		
		SCRIPT_PLAYER_SYSTEM.kills++;
		Target.GetComponent<SCRIPT_PLAYER_SYSTEM>().AddExp(Random.Range(minExp, maxExp));
		GetComponent<AudioSource>().PlayOneShot(deathSound);
		spriteRenderer.sprite = dyingSprites[0];
		
		yield return new WaitForSeconds(frameRate);
		
		spriteRenderer.sprite = dyingSprites[1];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[2];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[3];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[4];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[5];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[6];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[7];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[8];
		
		yield return new WaitForSeconds(frameRate);

		spriteRenderer.sprite = dyingSprites[9];
		
		yield return new WaitForSeconds(frameRate);

		// The last dying frame stays on screen, since nothing later in this script replaces the
		// sprite while dead is true.
		spriteRenderer.sprite = dyingSprites[10];
	}
}
