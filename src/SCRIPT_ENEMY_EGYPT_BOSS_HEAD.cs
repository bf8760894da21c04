/*
 * Drives a boss head enemy: on enable it targets the Player-tagged object, plays an intro
 * animation with its nav agent off, then turns on movement and shooting. Each frame Update
 * raycasts for line of sight, picks an idle sprite from the sprite's local yaw, and calls chase.
 * It also starts AttackSprites, which throttles volleys by attackTime and fires two projectiles
 * through Attack. The Apply* hit methods lower health, widen chaseRange and start Death at zero
 * health. Death plays an exploding, screen-shaking animation, awards experience and, for a boss,
 * drops prizes, opens the exit door and sets an achievement. Shared flags (dead, stunned, frozen,
 * canMove, activating, isAttacking, isAbleToShoot) gate what Update and the coroutines may do.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityScript.Lang;
using UnityEngine.AI;

[Serializable]
public class SCRIPT_ENEMY_EGYPT_BOSS_HEAD : MonoBehaviour
{
    [Header("Type")]
    public NavMeshAgent ai;
    /// <summary>
    /// Required for the attack animation and shots in AttackSprites, and for the prize drop, exit
    /// door and achievement at the end of Death.
    /// </summary>
    public bool boss;

    [Header("Stats")]
    public float health = 1000f;
    public float maxHealth = 1000f;
    public bool dead;
    /// <summary>
    /// Passed to the integer Random.Range, whose upper bound is exclusive, so 1 and 3 award 1 or 2
    /// experience.
    /// </summary>
    public int minExp = 1;
    public int maxExp = 3;
    /// <summary>
    /// Also read with the integer Random.Range in OnTriggerEnter, so 1 and 3 deal 1 or 2 damage to
    /// the player.
    /// </summary>
    public int minDamage = 1;
    public int maxDamage = 3;

    [Header("Sounds")]
    public AudioClip hurtSound;
    public AudioClip deathSound;
    public AudioClip overkillSound;
    public AudioClip detectedSound;
    public AudioClip shootSound;
    /// <summary>
    /// Set once the detected sound has played; nothing here clears it, so the sound and the +10
    /// chaseRange bonus happen a single time.
    /// </summary>
    private bool playingAudio;

    [Header("Sprites")]
    public SpriteRenderer spriteRenderer;
    public Sprite[] activateSprites;
    /// <summary>
    /// Needs eight entries, one for each 45-degree sector of the sprite's local yaw (index 0 faces
    /// 0 degrees).
    /// </summary>
    public Sprite[] Idle;
    /// <summary>
    /// The death animation plays only when exactly 24 sprites are assigned.
    /// </summary>
    public Sprite[] dyingSprites;
    /// <summary>
    /// Attack frames and shots happen only when exactly six sprites are assigned.
    /// </summary>
    public Sprite[] attackSprites;
    public Sprite[] stunnedSprites;
    /// <summary>
    /// Every frame wait divides this by 100, so the default 0.3 holds each frame for 0.003 seconds.
    /// </summary>
    public float frameRate = 0.3f;
    public GameObject explosion;

    [Header("Target Properties")]
    public Transform Target;
    /// <summary>
    /// Moved to the player's position at the start of each volley; chase sends the agent to
    /// wherever it was last placed.
    /// </summary>
    public Transform goToLocation;

    [Header("Vision range Properties")]

    public float chaseRange = 15f;
    public float attackRange = 1.5f;

    [Header("Detection Properties")]
    public LayerMask layerMask;
    public bool detectedPlayer;
    public bool isInLineOfSight;

    [Header("Attacking Properties")]
    public bool isAbleToShoot;
    /// <summary>
    /// Time.time after which AttackSprites may start another volley.
    /// </summary>
    private float attackTime;
    public float attackRepeatTime = 1f;
    public bool isAttacking;
    public bool shootsHitScan;
    /// <summary>
    /// Set true at the start of each volley and false once Attack has fired, so each volley shoots
    /// at most one pair.
    /// </summary>
    public bool canShoot = true;
    public Rigidbody projectile;
    public int projectileSpeed = 3;
    public Transform projectileOrigin1;
    public Transform projectileOrigin2;

    [Header("Hit Properties")]
    public Color frozenColor;
    public bool stunned;
    public bool frozen;
    /// <summary>
    /// Only ApplyDamage waits this long before clearing stunned and canMove; the other hit methods
    /// clear them at once.
    /// </summary>
    public float stunTime;
    public bool canMove = true;
    public CapsuleCollider hitCollider;

    [Header("Hit Properties")]
    public SCRIPT_DOOR exit;

    [Header("End Death Properties")]
    public Transform randomSphere;
    public Rigidbody[] prizes;
    public Transform prizeOrigin;
    /// <summary>
    /// True while the intro animation runs; Update's chase block is skipped meanwhile.
    /// </summary>
    public bool activating = false;

    /// <summary>
    /// Requires a GameObject tagged Player in the scene, since the result's transform is read
    /// without a null check.
    /// </summary>
    public virtual void OnEnable ()
    {
        // Get hero Transform.
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        // The FastMonsters preference doubles the agent's speed; this runs on every enable.
        if (FileBasedPrefs.GetInt("FastMonsters", 0) == 1)
            ai.speed = ai.speed * 2;
        // Keeps the head still until the intro animation re-enables the agent.
        ai.enabled = false;
        // Marks the player as detected immediately, so attacks need only line of sight, not a
        // separate detection step.
        detectedPlayer = true;
        StartCoroutine(ActivationSprites());
    }

    /// <summary>
    /// Shows activateSprites[0] to [5] in order (at least six entries needed), each for
    /// frameRate/100 seconds, then unlocks movement and shooting.
    /// </summary>
    public virtual IEnumerator ActivationSprites()
    {
        activating = true;
        spriteRenderer.sprite = activateSprites[0];
        yield return new WaitForSeconds(frameRate / 100);
        spriteRenderer.sprite = activateSprites[1];
        yield return new WaitForSeconds(frameRate / 100);
        spriteRenderer.sprite = activateSprites[2];
        yield return new WaitForSeconds(frameRate / 100);
        spriteRenderer.sprite = activateSprites[3];
        yield return new WaitForSeconds(frameRate / 100);
        spriteRenderer.sprite = activateSprites[4];
        yield return new WaitForSeconds(frameRate / 100);
        spriteRenderer.sprite = activateSprites[5];
        yield return new WaitForSeconds(frameRate / 100);
        // chase needs isAbleToShoot and Update needs activating cleared, so these three writes
        // together end the intro.
        ai.enabled = true;
        isAbleToShoot = true;
        activating = false;
    }
    /// <summary>
    /// All behaviour stops once dead is set; no part of Update runs after death.
    /// </summary>
    public virtual void Update()
    {
        // If the raycast hits nothing, hit stays default, its transform is null, and line of sight
        // is treated as lost.
        RaycastHit hit = new RaycastHit();
        if (!dead)
        {
            //See if the player is in line of sight.
            Physics.Raycast(transform.position, Target.position - transform.position, out hit, chaseRange, layerMask.value);
            // Line of sight is updated only when in range and not stunned, with the player neither
            // invisible nor entering; otherwise the previous value is kept.
            if (Vector3.Distance(transform.position, Target.position) < chaseRange && !SCRIPT_PLAYER_SYSTEM.isInvisible && !stunned && !SCRIPT_PLAYER_SYSTEM.entering)
            {
                if (hit.transform == Target)
                {
                    if (Vector3.Distance(transform.position, Target.position) < chaseRange)
                    {
                        isInLineOfSight = true;
                    }
                }
                else
                {
                    isInLineOfSight = false;
                }
            }
            //When making enemy chase you
            if (Vector3.Distance(transform.position, Target.position) < chaseRange &&
                detectedPlayer &&
                !frozen &&
                !isAttacking &&
                !stunned &&
                detectedPlayer && !activating)
            {
                // Each 45-degree yaw sector maps to one idle sprite; for example a yaw of 100 is
                // above 67.5 and below 112.5, so Idle[2] is shown.
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 337.5f ||
                    spriteRenderer.transform.localRotation.eulerAngles.y < 22.5f)
                {
                    spriteRenderer.sprite = Idle[0];
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 22.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 67.5f)
                    {
                        spriteRenderer.sprite = Idle[1];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 67.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 112.5f)
                    {
                        spriteRenderer.sprite = Idle[2];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 112.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 157.5f)
                    {
                        spriteRenderer.sprite = Idle[3];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 157.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 202.5f)
                    {
                        spriteRenderer.sprite = Idle[4];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 202.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 247.5f)
                    {
                        spriteRenderer.sprite = Idle[5];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 247.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 292.6f)
                    {
                        spriteRenderer.sprite = Idle[6];
                    }
                }
                if (spriteRenderer.transform.localRotation.eulerAngles.y > 292.5f)
                {
                    if (spriteRenderer.transform.localRotation.eulerAngles.y < 337.5f)
                    {
                        spriteRenderer.sprite = Idle[7];
                    }
                }
                // Chasing also waits for the intro to finish (isAbleToShoot) and stops once the
                // level is complete.
                if (canMove && !stunned && !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && isAbleToShoot && !dead && !SCRIPT_PLAYER_SYSTEM.levelComplete)
                {
                    chase();
                }
            }
            // On the first frame the player is both detected and visible, the sensing range grows
            // by 10 and the detected sound plays once.
            if (!playingAudio)
            {
                if (detectedPlayer && isInLineOfSight)
                {
                    chaseRange += 10;
                    GetComponent<AudioSource>().PlayOneShot(detectedSound);
                    playingAudio = true;
                }
            }
            // A new AttackSprites coroutine starts every frame this holds; it returns at once
            // unless attackTime has passed, which limits how often volleys begin.
            if (detectedPlayer && !SCRIPT_PLAYER_SYSTEM.isInvisible &&
                !stunned && !dead && isInLineOfSight && !SCRIPT_PLAYER_SYSTEM.dead)
            {
                StartCoroutine(AttackSprites());
            };
            // Between 75% and 50% health volleys come every 2 seconds, and between 50% and 25%
            // every 1 second; above 75% the inspector value stays, and below 25% the last value is
            // kept.
            if (health < maxHealth * 0.75f && health > maxHealth * 0.5f)
            {
                attackRepeatTime = 2f;
            }
            if (health < maxHealth * 0.5f && health > maxHealth * 0.25f)
            {
                attackRepeatTime = 1f;
            }
            // Keeps health from staying negative after a hit that overshoots zero.
            if (health <= 0)
            {
                health = 0f;
            }
        }
    }

    /// <summary>
    /// Turns toward the player at up to 1 radian per second, then sets the agent destination only
    /// when goToLocation lies within roughly 45 degrees of the facing direction.
    /// </summary>
    public virtual void chase()
    {
        Vector3 newDir = Vector3.RotateTowards(transform.forward, Target.position - transform.position, 1 * Time.deltaTime, 0.0f);
        transform.rotation = Quaternion.LookRotation(newDir);
        // Direction from the enemy to the go-to location
        var distance = (goToLocation.transform.position - transform.position).normalized;
        // Compares the facing direction with the direction to the go-to location
        float dot = Vector3.Dot(distance, transform.forward);
        // A dot product of 0.7 between unit vectors is an angle of about 45.6 degrees, so a goal
        // behind or beside the head does not move it.
        if (dot > 0.7f)
        {
            ai.destination = goToLocation.position;
        }
    }

    /// <summary>
    /// Plays the hurt sound and waits 0.4 seconds; it changes no health or state.
    /// </summary>
    public virtual IEnumerator ApplyBurn()
    {
        GetComponent<AudioSource>().PlayOneShot(hurtSound);
        yield return new WaitForSeconds(0.4f);
    }

    /// <summary>
    /// Must be run with StartCoroutine; the stun lasts stunTime seconds before canMove and stunned
    /// are cleared. With the curse active, 50 damage becomes 100.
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
        GetComponent<AudioSource>().PlayOneShot(hurtSound);
        chaseRange += 10;
        health -= damage;
        // StartCoroutine runs Death up to its first yield before dead is set on the following
        // line.
        if (health <= 0 && !dead && !frozen)
        {
            StartCoroutine(Death());
            dead = true;
        }
        if (health <= 0 && frozen)
        {
            StartCoroutine(Death());
            dead = true;
        }
        yield return new WaitForSeconds(stunTime);
        canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Runs synchronously, so the stun flags set here are cleared within the same call. The hurt
    /// sound is skipped while the source is already playing, so rapid hits do not stack sounds.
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
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().PlayOneShot(hurtSound);
        chaseRange += 10;
        health -= damage;
        if (health <= 0 && !dead)
        {
           // Spawns an explosion at the head's own position before the death animation starts.
           Instantiate(explosion, transform.position, transform.rotation);
            StartCoroutine(Death());
            dead = true;
        }
        if (health <= 0 && frozen && !dead)
        {
            Instantiate(explosion, transform.position, transform.rotation);
            StartCoroutine(Death());
            dead = true;
        }
        canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Plays the hurt sound on every hit, without the isPlaying check used for the SMG, burn and
    /// magic hits.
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
        GetComponent<AudioSource>().PlayOneShot(hurtSound);
        chaseRange += 10;
        health -= damage;
        if (health <= 0 && !frozen)
        {
            StartCoroutine(Death());
            dead = true;
        }
        if (health <= 0 && frozen)
        {
            StartCoroutine(Death());
            dead = true;
        }
        canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Only a tenth of the damage is applied: 50 burn damage removes 5 health, or 10 with the curse
    /// active.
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
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().PlayOneShot(hurtSound);
        chaseRange += 10;
        health -= (damage / 10);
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
        canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Same flow as the SMG hit, without the explosion on death.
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
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().PlayOneShot(hurtSound);
        chaseRange += 10;
        health -= damage;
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
        canMove = true;
        stunned = false;
    }

    /// <summary>
    /// Stuns for the given seconds; the player is also marked detected, so a stunned head will
    /// attack once it can see again.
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
    /// Tints the sprite while frozen; on thawing, a head whose health already reached zero without
    /// dying is killed here.
    /// </summary>
    public virtual IEnumerator ApplyFreeze(float time)
    {
        frozen = true;
        spriteRenderer.color = frozenColor;
        yield return new WaitForSeconds(time);
        spriteRenderer.color = Color.white;
        if (health <= 0 && frozen && !dead)
        {
            StartCoroutine(Death());
            dead = true;
        }
        frozen = false;
    }

    /// <summary>
    /// Throttled by attackTime; only a boss with six attack sprites animates and fires, while other
    /// heads just reset isAttacking.
    /// </summary>
    public virtual IEnumerator AttackSprites()
    {
        if (Time.time > attackTime)
        {
            if (!dead)
            {
                int rand = UnityEngine.Random.Range(0, 1);
                canShoot = true;
                isAttacking = true;
                attackTime = Time.time + attackRepeatTime;
                // Snapshots the player's position now, so chase heads for where the player stood
                // when the volley began.
                goToLocation.position = Target.position;
                if (attackSprites.Length == 6 && !dead && boss)
                {
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[0];
                    // Attack runs alongside the animation, so its two shots overlap the first
                    // frames.
                    StartCoroutine(Attack());
                    yield return new WaitForSeconds(frameRate / 100);
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[1];
                    yield return new WaitForSeconds(frameRate / 100);
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[2];
                    yield return new WaitForSeconds(frameRate / 100);
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[3];
                    yield return new WaitForSeconds(frameRate / 100);
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[4];
                    yield return new WaitForSeconds(frameRate / 100);
                    if (!dead)
                        spriteRenderer.sprite = attackSprites[5];
                }
                // Clearing isAttacking lets Update's chase and idle-sprite block resume.
                isAttacking = false;
            }
        }
        yield break;
    }

    /// <summary>
    /// Fires one projectile from each origin 0.1 seconds apart, each aimed at the player's position
    /// at that moment and moving at projectileSpeed units per second.
    /// </summary>
    public virtual IEnumerator Attack()
    {
        if (detectedPlayer && isInLineOfSight && !stunned &&
            !frozen && !SCRIPT_PLAYER_SYSTEM.isInvisible && !dead && isAbleToShoot && canShoot)
        {
            Rigidbody clone = default(Rigidbody);
            clone = Instantiate(projectile, projectileOrigin1.position, Quaternion.identity);
            clone.velocity = (Target.transform.position - projectileOrigin1.position).normalized * projectileSpeed;
            GetComponent<AudioSource>().PlayOneShot(shootSound);
            yield return new WaitForSeconds(0.1f);
            clone = Instantiate(projectile, projectileOrigin2.position, Quaternion.identity);
            clone.velocity = (Target.transform.position - projectileOrigin2.position).normalized * projectileSpeed;
            GetComponent<AudioSource>().PlayOneShot(shootSound);
            canShoot = false;
        }
    }

    /// <summary>
    /// Damages the player on touch; DontRequireReceiver means no error if the collider has no
    /// ApplyDamage receiver.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.SendMessage("ApplyDamage", UnityEngine.Random.Range(minDamage, maxDamage), SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Turns on screen shake, disables the colliders so no more hits land, counts the kill and
    /// grants experience before the animation.
    /// </summary>
    public virtual IEnumerator Death()
    {
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        // A CapsuleCollider on this object is optional, but hitCollider must be assigned or the
        // next line throws.
        if ((CapsuleCollider)GetComponent(typeof(CapsuleCollider)) != null)
        {
            ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = false;
        }
        hitCollider.enabled = false;
        SCRIPT_PLAYER_SYSTEM.kills++;
        ((SCRIPT_PLAYER_SYSTEM)Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(minExp, maxExp));
        GetComponent<AudioSource>().PlayOneShot(deathSound);
        // Plays the 24 frames with shake refreshed on each, and spawns three explosions on frames
        // 1, 5, 8, 12 and 18, for 15 in all.
        if (dyingSprites.Length == 24)
        {
            spriteRenderer.sprite = dyingSprites[0];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[1];
            // insideUnitSphere gives an offset of up to one unit from the parent, so each burst
            // scatters around the head.
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[2];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[3];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[4];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[5];
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[6];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[7];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[8];
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[9];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[10];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[11];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[12];
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[13];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[14];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[15];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[16];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[17];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[18];
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            randomSphere.localPosition = new Vector3(0, 0, 0) + UnityEngine.Random.insideUnitSphere;
            Instantiate(explosion, randomSphere.position, randomSphere.rotation);
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[19];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[20];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[21];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[22];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            spriteRenderer.sprite = dyingSprites[23];
            yield return new WaitForSeconds(frameRate / 100);
            SCRIPT_PLAYER_SYSTEM.shakeTime = true;
            SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
            // The last frame turns screen shake off again.
            SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        }
        // The boss reward runs after the animation, and also right away when dyingSprites does not
        // have 24 entries.
        if (boss)
        {
            StartCoroutine(dropPrizes());
            exit.isOpened = true;
            // The Galaxy path is checked first; Steam is used only when Galaxy is disabled, and
            // each path is skipped if its manager instance is null.
            if (DefineChecker.Instance.GogEnabled)
            {
                if (GalaxyManager.Instance != null)
                {
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("thirdBoss");
                }
            }
            else if (DefineChecker.Instance.SteamEnabled)
            {
                if (SteamManager.Instance != null)
                {
                    SteamManager.Handler.SetAchievement("thirdBoss");
                }
            }
        }
    }

    /// <summary>
    /// Spawns one prize per 0.1 seconds at prizeOrigin, pushing it up by 150 to 249 plus two random
    /// sideways pushes along the x axis that add together.
    /// </summary>
    public virtual IEnumerator dropPrizes()
    {
        foreach (Rigidbody prizePrefab1 in prizes)
        {
            var prizePrefab = Instantiate(prizePrefab1, prizeOrigin.position, prizeOrigin.rotation);
            prizePrefab.AddForce(Vector3.up * UnityEngine.Random.Range(150, 250));
            prizePrefab.AddForce(Vector3.right * UnityEngine.Random.Range(-300, 300));
            prizePrefab.AddForce(Vector3.left * UnityEngine.Random.Range(-300, 300));
            yield return new WaitForSeconds(0.1f);
        }
    }
}
