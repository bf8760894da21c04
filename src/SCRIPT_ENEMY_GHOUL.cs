/*
 * Runs a sprite-billboard enemy that waits until it sees the player, then chases with a
 * NavMeshAgent, swings in melee and dies in one of several animated ways. Update does the
 * per-frame work while the sprite is visible: a raycast sets detection and line of sight, the
 * agent is steered, idle, walk and stun frames are picked from the clock, and burn and freeze
 * timers count down and drain health. Damage arrives through the Apply* methods, which scale it,
 * stun the ghoul briefly and, when health reaches zero, start the death routine matching the
 * damage type. Each death routine disables the agent and colliders, rolls loot, counts the kill,
 * grants experience and shows its own frames or particles. The dead flag halts Update and keeps a
 * second death from starting.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class SCRIPT_ENEMY_GHOUL : MonoBehaviour {
public UnityEngine.AI.NavMeshAgent ai;
public UnityEngine.Material materialNormal;
public UnityEngine.Material materialBurning;
public UnityEngine.Material materialFrozen;
public UnityEngine.Material materialDeath;
/// <summary>
/// When true the ghoul starts hidden with its colliders off and only appears, through Unravel, the
/// first time it spots the player.
/// </summary>
[UnityEngine.HeaderAttribute("Stats")] 
public bool canUnravel;
/// <summary>
/// Reduced directly by every damage path and by burning; Update clamps it to zero once it falls
/// below, and Start doubles it after guns are unlocked.
/// </summary>
public float health = 3;
/// <summary>
/// Not read anywhere in this class; Start only doubles it alongside health.
/// </summary>
public float maxHealth;
public UnityEngine.TextMesh display;
public bool dead = false;
/// <summary>
/// Experience granted on death is a random float between minExp and maxExp, passed to the player's
/// AddExp.
/// </summary>
public float minExp = 1;
public float maxExp = 3;
/// <summary>
/// Each hit sent to the player is Random.Range(minDamage, maxDamage), inclusive for floats; the
/// defaults give 1 to 3, or 2 to 6 after Start's gun scaling.
/// </summary>
[UnityEngine.HeaderAttribute("Damage")] 
public float minDamage = 1;
public float maxDamage = 3;
[UnityEngine.HeaderAttribute("Sounds")] 
public UnityEngine.AudioClip[] hurtSound;
public UnityEngine.AudioClip[] deathSound;
public UnityEngine.AudioClip[] deathFrozenSound;
public UnityEngine.AudioClip overkillSound;
public UnityEngine.AudioClip[] detectedSound;
public UnityEngine.AudioClip[] shootSound;
public UnityEngine.AudioClip randomSound;
/// <summary>
/// Set once the detection cry plays and not cleared anywhere in this class, so each ghoul cries at
/// most once.
/// </summary>
private bool playingAudio = false;
[UnityEngine.HeaderAttribute("Sprites")] 
public UnityEngine.SpriteRenderer spriteRenderer;
public UnityEngine.Sprite[] idleSprites;
public UnityEngine.Sprite[] idleUnravelSprites;
public UnityEngine.Sprite[] walkingSprites;
public UnityEngine.Sprite[] unravelSprites;
public UnityEngine.Sprite[] dyingSprites;
public UnityEngine.Sprite[] overkillSprites;
public UnityEngine.GameObject overkillParticles;
public UnityEngine.Sprite[] magicSprites;
public UnityEngine.Sprite[] burnSprites;
public UnityEngine.Sprite[] attackSprites;
public UnityEngine.Sprite[] stunnedSprites;
public UnityEngine.Sprite spriteNone;
public UnityEngine.GameObject frozenParticle;
/// <summary>
/// Used two ways: as a multiplier on Time.time for looping idle and stun frames, and divided by 200
/// as the wait between scripted frames; 0.3 gives 0.0015 seconds, shorter than a frame, so each
/// scripted frame lasts about one rendered frame.
/// </summary>
public float frameRate = 0.3f;
public UnityEngine.GameObject explosion;
public UnityEngine.GameObject fireLight;
/// <summary>
/// hit keeps the result of Update's latest sight raycast toward the player.
/// </summary>
[UnityEngine.HeaderAttribute("Target Properties")] 
public RaycastHit hit;
public Transform Target;
[UnityEngine.HeaderAttribute("Vision range Properties")] 
public float chaseRange = 15f;
/// <summary>
/// Inside this distance Update starts the attack coroutine and Attack sends damage.
/// </summary>
public float attackRange = 1.5f;
[UnityEngine.HeaderAttribute("Detection Properties")] 
public UnityEngine.LayerMask layerMask;
/// <summary>
/// Latches true on first sight or on any damage and is never reset here; chasing, walking frames
/// and attacks all require it.
/// </summary>
public bool detectedPlayer = false;
/// <summary>
/// Recomputed on visible frames from the raycast; attacks and the detection cry need it true.
/// </summary>
public bool isInLineOfSight = false;
/// <summary>
/// attackTime is the Time.time after which AttackSprites may begin another swing.
/// </summary>
[UnityEngine.HeaderAttribute("Attacking Properties")] 
private float attackTime;
public int indexAttack;
/// <summary>
/// Seconds between swing starts; Start multiplies it by 0.6 after guns are unlocked.
/// </summary>
public float attackRepeatTime = 1.0f;
public bool isAttacking;
public bool isAbleToShoot = false;
[UnityEngine.HeaderAttribute("Shooting Properties")] 
public bool shootsHitScan;
public bool canShoot = true;
public Rigidbody projectile;
public int projectileSpeed = 3;
[UnityEngine.HeaderAttribute("Hit Properties")] 
public bool stunned;
public bool frozen;
/// <summary>
/// Length of the hit stun from ApplyDamage and ApplyExplosiveDamage, randomised per ghoul in Start.
/// </summary>
public float stunTime;
public bool canMove = true;
public bool isBurning;
/// <summary>
/// Seconds of burning left; ApplyBurnDamage adds to it, Update counts it down, and water, freezing
/// or a fatal hit zero it.
/// </summary>
public float burnTime;
/// <summary>
/// Seconds of freeze left; ApplyFreeze adds to it, Update counts it down, and burn damage zeroes
/// it.
/// </summary>
public float freezeTime;
/// <summary>
/// Scales the burn drain in Update and ApplyBurn; reset to zero when burnTime runs out.
/// </summary>
public float burnDamage;
/// <summary>
/// A death picks one entry of drop at random; DeathFrozen may use that same index in dropPlus, so
/// dropPlus needs at least as many entries as drop.
/// </summary>
[UnityEngine.HeaderAttribute("Loot Properties")] 
public GameObject[] drop;
public GameObject[] dropPlus;
public GameObject manaSoul;
/// <summary>
/// Percent chance compared with a roll of 0 to 99 at death; 60 drops on 60 of 100 rolls, and values
/// of 100 or more always drop.
/// </summary>
public int lootChance = 60;

/// <summary>
/// Expects a Player-tagged object plus a BoxCollider and CapsuleCollider on this object, since they
/// are fetched without null checks.
/// </summary>
public virtual void  Start (){
		// Destination.
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		ai = GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent;
		// A stored FastMonsters value of 1 doubles whatever speed the agent was given.
		if(FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
		{
			// INCREASED SPEED
			ai.speed *= 2;
		}
		
		// A random start between 0 and 1 second means the first swing can only begin after that
		// time, so ghouls spawned together swing out of step.
		attackTime = UnityEngine.Random.Range(0.0f, 1.0f);
		
		// Each ghoul gets its own hit stun between 0.1 and 0.4 seconds.
		stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
		
		if (canUnravel == false)
		{
			(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
			(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = true;
		}
		
		// A hidden ghoul has no colliders, so shots pass through it until Unravel turns them on,
		// and its sprite is blanked.
		if (canUnravel == true)
		{
			(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
			(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
			spriteRenderer.sprite = spriteNone;
		}
		
		// SCALING DIFFICULTY AFTER GETTING GUN
		if(FileBasedPrefs.GetInt("UnlockedGuns") != 0)
		{
			// After guns are unlocked a 3 health ghoul gets 6, damage 1 to 3 becomes 2 to 6, the
			// swing interval 1.0 becomes 0.6 seconds, and loot chance is set to 90 whatever the
			// inspector held.
			health *= 2;
			maxHealth *= 2;
			lootChance = 90;
			minDamage *= 2;
			maxDamage *= 2;
			attackRepeatTime *= 0.6f;
		}
}

public virtual void  Update (){
		bool boolean_true = true;
		// Nothing below runs while the ghoul is dead or its sprite is not visible to any camera,
		// so off-screen burn and freeze timers pause too.
		if(dead == false && spriteRenderer.isVisible == true){
			
			// Casts from the ghoul toward the player up to chaseRange against layerMask only; the
			// first collider hit decides sight, so a wall on the mask hides the player.
			Physics.Raycast (transform.position, Target.position - transform.position, out hit, chaseRange, layerMask.value);
			
			// Sight is tested only with the player in range, not invisible, not entering, the
			// level not complete and the ghoul not stunned; otherwise the previous frame's line of
			// sight is kept.
			if((Vector3.Distance(transform.position, Target.position) >= chaseRange) == false && SCRIPT_PLAYER_SYSTEM.isInvisible == false && (stunned == false && 
			SCRIPT_PLAYER_SYSTEM.entering == false) && SCRIPT_PLAYER_SYSTEM.levelComplete == false){
				
				if(hit.transform == Target)
				{
					if((Vector3.Distance(transform.position, Target.position) >= chaseRange) == false)
					isInLineOfSight = true;
					
					if((Vector3.Distance(transform.position, Target.position) >= chaseRange) == false 
					&& detectedPlayer == false)
					{
						
						// Detection latches here, and since the branch needs detectedPlayer false,
						// an unravelling ghoul starts Unravel only this once.
						detectedPlayer = true;

						if( canUnravel == true)
							StartCoroutine(Unravel());
						
					}
				}
				else
					isInLineOfSight = false;
			}
			
			// Line of sight is always dropped outside chaseRange and, below, at level end, even
			// when the branch above was skipped.
			if((Vector3.Distance(transform.position, Target.position) <= chaseRange) == false)
				isInLineOfSight = false;
				
			if(SCRIPT_PLAYER_SYSTEM.levelComplete == boolean_true)
				isInLineOfSight = false;
			
			// Picks one detection clip at random and plays it over other sounds with PlayOneShot.
			if(playingAudio == false && detectedPlayer == boolean_true && isInLineOfSight == boolean_true)
			{
					
				randomSound = detectedSound[UnityEngine.Random.Range(
					0, detectedSound.Length)];
				(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
				playingAudio = true;
			}
			
			
			// AI Chase Target
			if(
			((Vector3.Distance(transform.position, Target.position) >= chaseRange) == false) &&
			detectedPlayer == true && frozen == false && isAttacking == false && 
			stunned == false && detectedPlayer == true){
					
					// chase only retargets the agent; reaching here needs the player in range,
					// detection, and a ghoul that can move and is not frozen, stunned or
					// mid-swing.
					if(canMove == true && stunned == false && frozen == false && 
						SCRIPT_PLAYER_SYSTEM.isInvisible == false && (Vector3.Distance(Target.position, transform.position) <= attackRange) == false
						&& dead == false && SCRIPT_PLAYER_SYSTEM.levelComplete == false)
						chase();

					if(canMove == true && stunned == false && frozen == false && 
						SCRIPT_PLAYER_SYSTEM.isInvisible == false && dead == false &&
						SCRIPT_PLAYER_SYSTEM.levelComplete == false)
						chase();
						
			}
			
			if(detectedPlayer == true && canMove == true && stunned == false && 
				frozen == false && isAttacking == false)
			{
					// Walk frames advance seven per second of play time; with 4 sprites at
					// Time.time 1.3, 9.1 % 4 is 1.1, which truncates to frame 1.
					int spriteIndex = (int)(Time.time * 7 % walkingSprites.Length);
					spriteRenderer.sprite = walkingSprites[spriteIndex];
			}
			
			// Update starts AttackSprites on every frame the player is close and in sight; the
			// attackTime test inside it makes the extra copies exit at once.
			if( (Vector3.Distance(Target.position, transform.position) >= attackRange) == false
					&& detectedPlayer == true && frozen == false 
					&& SCRIPT_PLAYER_SYSTEM.isInvisible == false && stunned == false && dead == false
					&& canMove == true && isInLineOfSight == true)
					{
						StartCoroutine(AttackSprites());
					}
			
			if(stunned == false && dead == false && canUnravel == false && canMove == false
			&& isAttacking == false && canUnravel == true)
			{
					int spriteIndex = (int) (Time.time * frameRate % idleSprites.Length);
					spriteRenderer.sprite = idleSprites[spriteIndex];
			}
			
			if(stunned == false && dead == false && canUnravel == false && canMove == false
			&& isAttacking == false && canUnravel == false)
			{
					int spriteIndex = (int)(Time.time * frameRate % idleUnravelSprites.Length);
					spriteRenderer.sprite = idleUnravelSprites[spriteIndex];
			}	
			
			// Stun frames advance at frameRate per second; with 0.3 and 3 sprites, Time.time 10
			// gives 3 % 3 = 0, the first frame.
			if(stunned == true && dead == false)
			{
					int spriteIndex = (int)(Time.time * frameRate % stunnedSprites.Length);
					spriteRenderer.sprite = stunnedSprites[spriteIndex];
			}
			// Effects
			if(burnTime > 0)
			{

				// Counts the burn down in seconds and shows the fire light while any time remains.
				burnTime -= Time.deltaTime * 1;
				isBurning = true;
				fireLight.SetActive(true);
				
				// The drain shrinks as the timer runs down: burnDamage 2 with 2 seconds left at
				// 0.02 seconds per frame removes 0.08 health that frame.
				health -= burnDamage * burnTime * Time.deltaTime;
				
				if(isBurning == false)
				{
					isBurning = true;
					StartCoroutine(ApplyBurn());
				}
			}
			
			// When burning ends the light goes off, the normal material returns unless the frozen
			// one is showing, and both burn values reset.
			if(burnTime <= 0)
			{
				fireLight.SetActive(false);
				if(frozen == false)
					spriteRenderer.material = materialNormal;
				burnTime = 0;
				burnDamage = 0;
			}
			// A burning ghoul at zero health gets the burn death; setting dead here keeps the
			// frozen-death check below from also firing this frame.
			if(health <= 0 && isBurning == true
			&& dead == false)
			{
				StartCoroutine(DeathBurn());
				dead = true;
			}
			
			// frozen stays true for as long as freeze time remains, which blocks chasing, walking
			// frames and attacks and doubles hit damage.
			if(freezeTime > 0)
			{

				freezeTime -= Time.deltaTime * 1;
				frozen = true;
			}
			
			// Thawing restores the normal material unless burning, and clamps the timer at zero.
			if(freezeTime <= 0)
			{
				frozen = false;
				if(isBurning == false)
					spriteRenderer.material = materialNormal;
				freezeTime = 0;
			}
			
			// A frozen ghoul at zero health shatters through DeathFrozen, which finishes in one
			// call.
			if(health <= 0 && frozen == true
			&& dead == false)
			{
				DeathFrozen();
				dead = true;
			}
			
			if(health <= 0)
				health = 0;
				
			// Zeroing velocity halts the agent while it cannot move, is frozen, or stands within
			// 1.5 units of the player; that distance is fixed and does not follow attackRange.
			if(canMove == false || (Vector3.Distance(Target.position, transform.position) <= 1.5f) || frozen == true)
				ai.velocity = Vector3.zero;
		}
}

/// <summary>
/// Touching a trigger tagged Water puts out the fire; Update then turns off the light and restores
/// the material on the next visible frame.
/// </summary>
public virtual void  OnTriggerEnter ( Collider col   ){
		if(col.gameObject.tag == "Water")
			burnTime = 0;
}

/// <summary>
/// Sets the destination to the player's current position; Update calls it each eligible frame, so
/// the path keeps following the player.
/// </summary>
public virtual void  chase (){
		if(canMove == true && dead == false)
		ai.destination = Target.position;
}

/// <summary>
/// Takes burnDamage every half second with a hurt sound while burning and alive, starts the burn
/// death if health reaches zero, and clears isBurning when the loop ends.
/// </summary>
public virtual IEnumerator  ApplyBurn (){
			while(health > 0 && isBurning == true)
			{
				health -= burnDamage;
				(GetComponent(typeof(AudioSource)) as AudioSource).clip = hurtSound[UnityEngine.Random.Range(
				0, hurtSound.Length)];
				(GetComponent(typeof(AudioSource)) as AudioSource).Play();
				yield return new WaitForSeconds(0.5f);
				if(health <= 0 && isBurning == true
				&& dead == false)
					{
						StartCoroutine(DeathBurn());
						dead = true;
					}
			}
			isBurning = false;
}

/// <summary>
/// Plain hit: the curse and freezing each double the damage, so 1 damage under the curse on a
/// frozen ghoul removes 4 health.
/// </summary>
public virtual IEnumerator  ApplyDamage ( float damage   ){
		(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = false;
		if(SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		stunned = true;
		// Any hit counts as detection, even from out of sight, and widens chaseRange by 10.
		detectedPlayer = true;
		canMove = false;
		(GetComponent(typeof(AudioSource)) as AudioSource).clip = hurtSound[UnityEngine.Random.Range(
			0, hurtSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		chaseRange += 10;
		if(frozen == true)
			damage *= 2;
		health -= damage;
			if(health <= 0 && dead == false)
			{
				// Clearing burn state on a fatal hit ends ApplyBurn's loop, which runs only while
				// isBurning is true.
				burnTime = 0;
				isBurning = false;
				StartCoroutine(Death());
				dead = true;
			}
		// After the wait the stun lifts and the body turns kinematic again; these steps run even
		// when the hit was fatal.
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = true;
}

/// <summary>
/// Same flow as ApplyDamage, but a fatal blast plays the overkill death instead of the normal one.
/// </summary>
public virtual IEnumerator  ApplyExplosiveDamage ( float damage   ){
		(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = false;
		if(SCRIPT_CURSE.curseActive)
			damage = damage * 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		(GetComponent(typeof(AudioSource)) as AudioSource).clip = hurtSound[UnityEngine.Random.Range(
			0, hurtSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		chaseRange += 10;
		if(frozen == true)
			damage *= 2;
		health -= damage;
			if(health <= 0 && dead == false)
			{
				burnTime = 0;
				isBurning = false;
				StartCoroutine(DeathOverkill());
				dead = true;
			}
		yield return new WaitForSeconds(stunTime);
		canMove = true;
		stunned = false;
		(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = true;
}

/// <summary>
/// Ignites rather than stuns: stunned and canMove are raised and cleared again in the same call
/// with no wait, so no stun lasts.
/// </summary>
public virtual void  ApplyBurnDamage ( float damage   ){
		if(SCRIPT_CURSE.curseActive)
		damage = damage * 2;
		spriteRenderer.material = materialBurning;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		if(frozen == true)
			damage *= 2;
		// The doubled damage becomes both seconds of burn and the drain rate: 2 damage under the
		// curse adds 4 seconds, sets burnDamage to 4 and removes 4 health at once.
		burnTime += damage;
		// Fire thaws the ghoul; with freezeTime at zero Update clears frozen on the next visible
		// frame.
		freezeTime = 0;
		burnDamage = damage;
		(GetComponent(typeof(AudioSource)) as AudioSource).clip = hurtSound[UnityEngine.Random.Range(
			0, hurtSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		chaseRange += 10;
		health -= damage;
			if(health <= 0 && dead == false)
			{
				StartCoroutine(DeathBurn());
				dead = true;
			}
		canMove = true;
		stunned = false;
}

/// <summary>
/// Instant hit whose stun flags are set and cleared within the same call; a fatal hit plays the
/// magic death.
/// </summary>
public virtual void  ApplyMagicDamage ( float damage   ){
		if(SCRIPT_CURSE.curseActive)
		damage = damage * 2;
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		(GetComponent(typeof(AudioSource)) as AudioSource).clip = hurtSound[UnityEngine.Random.Range(
			0, hurtSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		chaseRange += 10;
		if(frozen == true)
			damage *= 2;
		health -= damage;
			if(health <= 0 && dead == false)
			{
				StartCoroutine(DeathMagic());
				dead = true;
			}
			if(health <= 0 && frozen == true
			&& dead == false)
			{
				DeathFrozen();
				dead = true;
			}
		canMove = true;
		stunned = false;
}

/// <summary>
/// Holds the ghoul in place for the given seconds without damage, and also marks the player as
/// detected.
/// </summary>
public virtual IEnumerator  ApplyStun ( float time  ){
		stunned = true;
		detectedPlayer = true;
		canMove = false;
		yield return new WaitForSeconds(time);
		canMove = true;
		stunned = false;
}

/// <summary>
/// Freeze time stacks, so two 3 second freezes leave 6 seconds; freezing also cancels any burn.
/// </summary>
public virtual void  ApplyFreeze ( float time   ){
		frozen = true;
		spriteRenderer.material = materialFrozen;
		freezeTime += time;
		burnTime = 0;
}

/// <summary>
/// Plays one swing when its time has come; canMove false and isAttacking true keep Update from
/// chasing or walking the ghoul during the frames.
/// </summary>
public virtual IEnumerator  AttackSprites (){
		while(attackTime < Time.time && dead == false)
		{
			canMove = false;
			isAttacking = true;
			// Pushing attackTime a full interval past now usually limits the loop to one swing per
			// call and makes copies started by Update mid-swing exit without doing anything.
			attackTime = Time.time + attackRepeatTime;
			
			// The swing only animates when exactly 17 frames are assigned; otherwise isAttacking
			// and canMove reset at once and no damage is dealt.
			if(attackSprites.Length == 17 && stunned == false && dead == false)
			{
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[0];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[1];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[2];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[3];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[4];
				yield return new WaitForSeconds(frameRate/100/2);
				
				// Damage is started on the sixth frame through Attack, which checks range and
				// state again itself.
				if(dead == false && stunned == false)
				{
					spriteRenderer.sprite = attackSprites[5];
					StartCoroutine(Attack());
				}
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[6];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[7];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[8];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[9];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[10];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[11];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[12];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[13];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[14];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[15];
				yield return new WaitForSeconds(frameRate/100/2);
				
				if(dead == false && stunned == false)
					spriteRenderer.sprite = attackSprites[16];
			}
			
			// Movement returns after the last frame; if the ghoul was stunned mid-swing, this also
			// sets canMove back to true.
			isAttacking = false;
			canMove = true;
		}
}

/// <summary>
/// Sends two hits 0.4 seconds apart to the player through SendMessage, each a random amount with a
/// random clip; only the first is gated on range, sight and state.
/// </summary>
public virtual IEnumerator  Attack (){
		if(
			detectedPlayer == true && isInLineOfSight == true && stunned == false && frozen == false &&
			SCRIPT_PLAYER_SYSTEM.isInvisible == false && dead == false && (Vector3.Distance(Target.position, transform.position) >= attackRange) == false
			&& stunned == false && frozen == false &&
			SCRIPT_PLAYER_SYSTEM.isInvisible == false && dead == false) 			
				{
					Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
					randomSound = shootSound[UnityEngine.Random.Range(
					0, shootSound.Length)];
					(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
					yield return new WaitForSeconds(0.4f);
					Target.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage));
					randomSound = shootSound[UnityEngine.Random.Range(
					0, shootSound.Length)];
					(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
				}
}

/// <summary>
/// Reveals a hidden ghoul: colliders come on at once so it can be hit during the 16 frame rise,
/// movement stays off until the last frame, then the agent is enabled.
/// </summary>
public virtual IEnumerator  Unravel (){
		canMove = false;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
		(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = true;
		chaseRange += 10;
		
		// Frames are skipped while stunned or dead but the waits still run, so the rise keeps its
		// length.
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[0];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[1];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[2];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[3];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[4];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[5];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[6];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[7];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[8];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[9];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[10];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[11];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[12];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[13];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[14];
		yield return new WaitForSeconds(frameRate/100/2);
		
		if(dead == false && stunned == false) spriteRenderer.sprite = unravelSprites[15];
		yield return new WaitForSeconds(frameRate/100/2);
		ai.enabled = true;
		canMove = true;
}

/// <summary>
/// Immediate death with no frame sequence: the sprite is blanked and frozenParticle spawned in its
/// place.
/// </summary>
public virtual void  DeathFrozen (){
		gameObject.layer = 2;
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		fireLight.SetActive(false);
		spriteRenderer.material = materialNormal;
		// index is drawn over drop.Length and reused for dropPlus when guns are unlocked.
		int index = UnityEngine.Random.Range(0, drop.Length);
		int randomChance = UnityEngine.Random.Range(0, (int)100);
		// Perk 2 doubles the chance, e.g. 60 to 120, which always drops; the field keeps the new
		// value, but dead stops a second death from applying it again.
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk2Bought() == 1)
			lootChance *= 2;
		// Guns unlocked triples the chance; with the 90 set in Start that gives 270, so loot
		// always drops.
		if(FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1)
			lootChance *= 3;
		// Perk 11 spawns a mana soul whatever the loot roll, at height 1.5 and half a unit further
		// along z; localPosition matches world position only when the ghoul has no parent.
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		}
		if(randomChance < lootChance)
		if(FileBasedPrefs.GetInt("UnlockedGuns", 0) == 0)
			Instantiate(drop[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		else
			Instantiate(dropPlus[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		if((GetComponent(typeof(BoxCollider)) as BoxCollider) != null)
		{
			(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		}
		if((GetComponent(typeof(CapsuleCollider)) as CapsuleCollider) != null)
		{
			(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
		}
		Instantiate(frozenParticle, transform.position, transform.rotation);
		
		// kills is a static counter on the player system shared by all enemies.
		SCRIPT_PLAYER_SYSTEM.kills += 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(UnityEngine.Random.Range(
			minExp, maxExp));
		randomSound = deathFrozenSound[UnityEngine.Random.Range(
			0, deathFrozenSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
		spriteRenderer.sprite = spriteNone;
		ai.enabled = false;
}

/// <summary>
/// Blast death: the overkill sound and particles fire at once, then 18 frames play with no dead or
/// stunned checks.
/// </summary>
public virtual IEnumerator  DeathOverkill (){
		gameObject.layer = 2;
		ai.enabled = false;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
		fireLight.SetActive(false);
		spriteRenderer.material = materialNormal;
		int index = UnityEngine.Random.Range(0, drop.Length);
		int randomChance = UnityEngine.Random.Range(0, (int)100);
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk2Bought() == 1)
			lootChance *= 2;
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		}
		// Unlike the mana soul, this drop sits at the ghoul's own z with no half-unit offset.
		if(randomChance < lootChance)
			Instantiate(drop[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z),
			transform.rotation);
			
		Instantiate(overkillParticles, transform.position, transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills += 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(UnityEngine.Random.Range(
			minExp, maxExp));
		(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(overkillSound);
		spriteRenderer.sprite = overkillSprites[0];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[1];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[2];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[3];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[4];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[5];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[6];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[7];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[8];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[9];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[10];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[11];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[12];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[13];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[14];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[15];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[16];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = overkillSprites[17];
		yield return new WaitForSeconds(frameRate/100/2);
}

/// <summary>
/// Burn death: keeps the burning material through 22 frames and swaps back to normal only after the
/// last one.
/// </summary>
public virtual IEnumerator  DeathBurn (){
		gameObject.layer = 2;
		spriteRenderer.material = materialBurning;
		ai.enabled = false;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		fireLight.SetActive(false);
		int index = UnityEngine.Random.Range(0, drop.Length);
		int randomChance = UnityEngine.Random.Range(0, (int)100);
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk2Bought() == 1)
			lootChance *= 2;
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		}
		if(randomChance < lootChance)
			Instantiate(drop[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z),
			transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills += 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(UnityEngine.Random.Range(
			minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(
		0, deathSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
		spriteRenderer.sprite = burnSprites[0];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[1];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[2];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[3];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[4];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[5];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[6];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[7];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[8];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[9];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[10];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[11];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[12];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[13];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[14];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[15];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[16];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[17];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[18];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[19];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[20];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = burnSprites[21];
		spriteRenderer.material = materialNormal;
}

/// <summary>
/// Magic death: the death material shows for 10 frames, then the normal material returns; colliders
/// are checked for null before being disabled.
/// </summary>
public virtual IEnumerator  DeathMagic (){
		gameObject.layer = 2;
		spriteRenderer.material = materialDeath;
		ai.enabled = false;
		if((GetComponent(typeof(BoxCollider)) as BoxCollider) != null)
		{
			(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		}
		if((GetComponent(typeof(CapsuleCollider)) as CapsuleCollider) != null)
		{
			(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
		}
		(GetComponent(typeof(Collider)) as Collider).enabled = false;
		int index = UnityEngine.Random.Range(0, drop.Length);
		int randomChance = UnityEngine.Random.Range(0, (int)100);
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk2Bought() == 1)
			lootChance *= 2;
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		}
		if(randomChance < lootChance)
			Instantiate(drop[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills += 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(UnityEngine.Random.Range(
			minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(
		0, deathSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
		spriteRenderer.sprite = magicSprites[0];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[1];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[2];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[3];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[4];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[5];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[6];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[7];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[8];
		yield return new WaitForSeconds(frameRate/100/2);
		spriteRenderer.sprite = magicSprites[9];
		spriteRenderer.material = materialNormal;
}

/// <summary>
/// Normal death: loot odds are halved, so 60 gives 30, or 60 again with perk 2.
/// </summary>
public virtual IEnumerator  Death (){
		gameObject.layer = 2;
		ai.enabled = false;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
		(GetComponent(typeof(CapsuleCollider)) as CapsuleCollider).enabled = false;
		fireLight.SetActive(false);
		spriteRenderer.material = materialNormal;
		int index = UnityEngine.Random.Range(0, drop.Length);
		int randomChance = UnityEngine.Random.Range(0, (int)100);
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk2Bought() == 1)
			lootChance *= 2;
		if((Target.GetComponent(typeof(SCRIPT_MANAGER_PERKS)) as SCRIPT_MANAGER_PERKS).getPerk11Bought() == 1)
		{
			Instantiate(manaSoul, new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z + .5f),
			transform.rotation);
		}
		// lootChance is an int, so halving truncates: 45 gives 22.
		if(randomChance < (lootChance/2))
			Instantiate(drop[index], new UnityEngine.Vector3(transform.localPosition.x,
				1.5f,
				transform.localPosition.z),
			transform.rotation);
		SCRIPT_PLAYER_SYSTEM.kills += 1;
		(Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM).AddExp(UnityEngine.Random.Range(
			minExp, maxExp));
		randomSound = deathSound[UnityEngine.Random.Range(
		0, deathSound.Length)];
		(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(randomSound);
		// Frames play only when exactly 12 are assigned; otherwise the last sprite shown stays on
		// the corpse.
		if(dyingSprites.Length == 12)
		{
			spriteRenderer.sprite = dyingSprites[0];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[1];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[2];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[3];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[4];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[5];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[6];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[7];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[8];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[9];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[10];
			yield return new WaitForSeconds(frameRate/100/2);
			spriteRenderer.sprite = dyingSprites[11];
		}
}

public virtual void  Main (){
}
}
