/*
 * Drives a boss enemy that ignores every hit until all of its linked tentacles report dead, and
 * then fights with timed volleys of projectiles. Each frame, Update checks line of sight to the
 * player found by tag, counts tentacle deaths and tells the player how many remain, and sets the
 * attack interval from the health left. Once UnravelFunction has finished, Update restarts
 * AttackSprites on every frame. AttackSprites runs only when the attack timer has passed; it plays
 * the attack frames and starts Attack, which fires three aimed projectiles. The public Apply
 * methods subtract health, set the stun and freeze flags and start Death. Death plays the dying
 * frames with explosions and, for a boss, drops prizes, opens the exit and records an achievement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class SCRIPT_ENEMY_ARCTIC_BOSS : MonoBehaviour
{
    [Header("Type")]
    public bool boss;
    [Header("Stats")]
    public float health;
    public float maxHealth;
    public bool dead;
    public int minExp;
    public int maxExp;
    public int minDamage;
    public int maxDamage;
    [Header("Sounds")]
    public AudioClip hurtSound;
    public AudioClip deathSound;
    public AudioClip overkillSound;
    public AudioClip detectedSound;
    public AudioClip shootSound;
    private bool playingAudio;
    [Header("Sprites")]
    public SpriteRenderer spriteRenderer;
    public Sprite[] idleSprites;
    public Sprite[] walkingSprites;
    public Sprite[] dyingSprites;
    public Sprite[] attackSprites;
    public Sprite[] attack2Sprites;
    public Sprite[] stunnedSprites;
    public float frameRate;
    public GameObject explosion;
    [Header("Target Properties")]
    public Transform Target;
    [Header("Vision range Properties")]
    public float chaseRange;
    public float attackRange;
    [Header("Detection Properties")]
    public LayerMask layerMask;
    public bool detectedPlayer;
    public bool isInLineOfSight;
    public bool unravelComplete;
    [Header("Attacking Properties")]
    public bool isAbleToShoot;
    /// <summary>
    /// The earliest Time.time at which AttackSprites may start another attack. Start sets it, and
    /// each attack that passes the timer check moves it forward.
    /// </summary>
    private float attackTime;
    public float attackRepeatTime;
    public bool isAttacking;
    public bool shootsHitScan;
    public bool canShoot;
    public Rigidbody projectile;
    public int projectileSpeed;
    public Transform projectileOrigin;
    [Header("Hit Properties")]
    public Color frozenColor;
    public bool stunned;
    public bool frozen;
    public float stunTime;
    public bool canMove;
    [Header("Misc")]
    public SCRIPT_DOOR exit;
    public Rigidbody[] prizes;
    public Transform prizeOrigin;
    public SCRIPT_BOSS_ARCTIC_TENTACLE[] tentacles;
    /// <summary>
    /// Runs in parallel with tentacles. Each entry marks a tentacle that is already counted, so its
    /// death adds to killCount only once.
    /// </summary>
    public bool[] killedTentacles;
    /// <summary>
    /// Becomes true once killCount reaches the length of killedTentacles. Every damage, stun and
    /// freeze method does nothing while this is false.
    /// </summary>
    public bool everyTentacleKilled;
    public int killCount;
    [Header("End Death Properties")]
    public Transform randomSphere;
    /// <summary>
    /// These are only defaults. Values serialized on the component in the editor replace them when
    /// the object loads.
    /// </summary>
    public SCRIPT_ENEMY_ARCTIC_BOSS() {
        this.health = 1000f;
        this.maxHealth = 1000f;
        this.minExp = 1;
        this.maxExp = 3;
        this.minDamage = 1;
        this.maxDamage = 3;
        this.frameRate = 0.3f;
        this.chaseRange = 15f;
        this.attackRange = 1.5f;
        this.attackRepeatTime = 1f;
        this.canShoot = true;
        this.projectileSpeed = 3;
        this.canMove = true;
    }
    public virtual void Start() {
        this.Target = GameObject.FindGameObjectWithTag("Player").transform;
        // A random start between 0 and 1 second lets the first attack come at any point within the
        // first second, not at a fixed moment.
        this.attackTime = UnityEngine.Random.Range(0f, 1f);
        // The stun length is chosen once per instance. ApplyDamage keeps the boss stunned for this
        // long after each hit.
        this.stunTime = UnityEngine.Random.Range(0.1f, 0.4f);
    }
    public virtual void Update() {
        RaycastHit hit;
        hit = new RaycastHit();
        if (!this.dead) {
            // The ray points at the player and stops at chaseRange. Only colliders on layerMask
            // are tested, so the first thing hit decides whether the player is visible.
            Physics.Raycast(this.transform.position, (this.Target.position - this.transform.position), out hit, this.chaseRange, ((int) this.layerMask)) ;
            // Line of sight is updated only while the player is in range, visible, not entering,
            // and the boss is not stunned. In all other cases isInLineOfSight keeps its last
            // value.
            if (((Vector3.Distance(this.transform.position, this.Target.position) < this.chaseRange) && !SCRIPT_PLAYER_SYSTEM.isInvisible) && (!this.stunned && !SCRIPT_PLAYER_SYSTEM.entering)) {
                if (hit.transform == this.Target) {
                    if (Vector3.Distance(this.transform.position, this.Target.position) < this.chaseRange) {
                        this.isInLineOfSight = true;
                    }
                }
                else {
                    this.isInLineOfSight = false;
                }
            }
            if (this.detectedPlayer && ((!SCRIPT_PLAYER_SYSTEM.isInvisible && !this.stunned) && !this.dead) && this.unravelComplete) {
                // This starts a new coroutine on every frame. AttackSprites returns at once unless
                // attackTime has passed, so only one run starts per attackRepeatTime.
                this.StartCoroutine(this.AttackSprites());
            }
            if (((!this.detectedPlayer && !this.dead) && (!this.frozen && !this.stunned)) && (!this.isInLineOfSight && this.unravelComplete)) {
                // The float time is scaled and wrapped, then cut to an int. With frameRate 0.3 and
                // four idle sprites, Time.time 10 gives 3 % 4 = 3, so frame 3 shows. Each frame
                // lasts about 3.3 seconds.
                int k = ((int) ((Time.time * this.frameRate) % this.idleSprites.Length));
                this.spriteRenderer.sprite = this.idleSprites[k];
            }
            // These three bands lengthen the attack interval as health drops. With maxHealth 1000
            // and health 600, the interval is 5 s; at 400 it is 4 s; at 200 it is 3 s. Above 750,
            // the interval keeps its earlier value. At exactly 750, 500 or 250, no band matches.
            if ((this.health < (this.maxHealth * 0.75f)) && (this.health > (this.maxHealth * 0.5f))) {
                this.attackRepeatTime = 5f;
            }
            if ((this.health < (this.maxHealth * 0.5f)) && (this.health > (this.maxHealth * 0.25f))) {
                this.attackRepeatTime = 4f;
            }
            if ((this.health < (this.maxHealth * 0.25f)) && (this.health > 0f)) {
                this.attackRepeatTime = 3f;
            }
            if (!(this.health > 0f)) {
                this.health = 0.0f;
            }
            // killedTentacles must be at least as long as tentacles, or the index fails. The
            // player gets the number still alive: with four tentacles, the second death sends 3.
            for (int i = 0; i < this.tentacles.Length; i++) {
                if (this.tentacles[i].dead && !this.killedTentacles[i]) {
                    this.killedTentacles[i] = true;
                    this.killCount++;
                    this.Target.transform.SendMessage("TentacleKilled", (((Array) this.tentacles).Length - this.killCount), SendMessageOptions.DontRequireReceiver);
                }
            }
            // Compares against the length of killedTentacles, not tentacles, so the two arrays
            // must match in size for this flag to rise.
            if ((this.killCount >= ((Array) this.killedTentacles).Length) && !this.everyTentacleKilled) {
                this.everyTentacleKilled = true;
            }
        }
    }
    /// <summary>
    /// Holds the screen shake and plays the unravel animation for a fixed 5 seconds. Only then do
    /// the idle animation and attacks in Update become active, because both need unravelComplete
    /// and the attacks also need detectedPlayer.
    /// </summary>
    public virtual IEnumerator UnravelFunction() {
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.detectedSound);
        this.unravelComplete = false;
        ((Animation) this.GetComponent(typeof(Animation))).Play("Unravel");
        yield return new WaitForSeconds(5f);
        this.unravelComplete = true;
        this.detectedPlayer = true;
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
    }
    /// <summary>
    /// Only plays the hurt sound. It changes no health; ApplyBurnDamage does that.
    /// </summary>
    public virtual IEnumerator ApplyBurn() {
        ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Runs as a coroutine so the boss can stay stunned for stunTime before canMove and stunned are
    /// restored. A curse doubles the damage, for example 50 becomes 100. Each hit also widens
    /// chaseRange by 10, from 15 to 25 after the first hit.
    /// </summary>
    public virtual IEnumerator ApplyDamage(float damage) {
        if (this.everyTentacleKilled) {
            if (SCRIPT_CURSE.curseActive) {
                damage *= 2;
            }
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            // The hurt sound plays only when the AudioSource is silent, so rapid hits do not stack
            // the clip.
            if (!((AudioSource) this.GetComponent(typeof(AudioSource))).isPlaying) {
                ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
            }
            this.chaseRange+=10;
            this.health-=damage;
            if ((!(this.health > 0f) && !this.dead) && !this.frozen) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            if (!(this.health > 0f) && this.frozen) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            yield return new WaitForSeconds(this.stunTime);
            this.canMove = true;
            this.stunned = false;
        }
    }
    /// <summary>
    /// Unlike ApplyDamage, this has no wait, so stunned and canMove are set back at once. A lethal
    /// hit also spawns an explosion here; Death and the explosion happen only once, even while
    /// frozen.
    /// </summary>
    public virtual void ApplySMGDamage(float damage) {
        if (this.everyTentacleKilled) {
            if (SCRIPT_CURSE.curseActive) {
                damage *= 2;
            }
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            if (!((AudioSource) this.GetComponent(typeof(AudioSource))).isPlaying) {
                ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
            }
            this.chaseRange+=10;
            this.health-=damage;
            // Both checks skip a boss that is already dead, so Death starts only once.
            if (!(this.health > 0f) && !this.dead) {
                UnityEngine.Object.Instantiate(this.explosion, this.transform.position, this.transform.rotation);
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            if (!(this.health > 0f) && this.frozen && !this.dead) {
                UnityEngine.Object.Instantiate(this.explosion, this.transform.position, this.transform.rotation);
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            this.canMove = true;
            this.stunned = false;
        }
    }
    /// <summary>
    /// Works like ApplyDamage but restores canMove and stunned in the same call, so the stun never
    /// lasts past this frame.
    /// </summary>
    public virtual void ApplyExplosiveDamage(float damage) {
        if (this.everyTentacleKilled) {
            if (SCRIPT_CURSE.curseActive) {
                damage *= 2;
            }
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            if (!((AudioSource) this.GetComponent(typeof(AudioSource))).isPlaying) {
                ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
            }
            this.chaseRange+=10;
            this.health-=damage;
            if (!(this.health > 0f) && !this.frozen) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            if (!(this.health > 0f) && this.frozen) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            this.canMove = true;
            this.stunned = false;
        }
    }
    /// <summary>
    /// Same steps as ApplyMagicDamage. Damage is doubled under a curse, chaseRange grows by 10, and
    /// the stun flags are cleared before returning.
    /// </summary>
    public virtual void ApplyBurnDamage(float damage) {
        if (this.everyTentacleKilled) {
            if (SCRIPT_CURSE.curseActive) {
                damage *= 2;
            }
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            if (!((AudioSource) this.GetComponent(typeof(AudioSource))).isPlaying) {
                ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
            }
            this.chaseRange+=10;
            this.health-=damage;
            // Both checks skip a boss that is already dead, so Death starts only once.
            if (!(this.health > 0f) && !this.dead) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            if (!(this.health > 0f) && this.frozen && !this.dead) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            this.canMove = true;
            this.stunned = false;
        }
    }
    public virtual void ApplyMagicDamage(float damage) {
        if (this.everyTentacleKilled) {
            if (SCRIPT_CURSE.curseActive) {
                damage *= 2;
            }
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            if (!((AudioSource) this.GetComponent(typeof(AudioSource))).isPlaying) {
                ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.hurtSound);
            }
            this.chaseRange+=10;
            this.health-=damage;
            // Both checks skip a boss that is already dead, so Death starts only once.
            if (!(this.health > 0f) && !this.dead) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            if (!(this.health > 0f) && this.frozen && !this.dead) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            this.canMove = true;
            this.stunned = false;
        }
    }
    /// <summary>
    /// Keeps the boss stunned for the given number of seconds. Update stops refreshing line of
    /// sight and starting attacks while stunned is true.
    /// </summary>
    public virtual IEnumerator ApplyStun(float time) {
        if (this.everyTentacleKilled) {
            this.stunned = true;
            this.detectedPlayer = true;
            this.canMove = false;
            yield return new WaitForSeconds(time);
            this.canMove = true;
            this.stunned = false;
        }
    }
    /// <summary>
    /// Tints the sprite for the given time and resets it to plain white afterwards. While frozen is
    /// true, the idle animation is skipped and Attack fires nothing.
    /// </summary>
    public virtual IEnumerator ApplyFreeze(float time) {
        if (this.everyTentacleKilled) {
            this.frozen = true;
            this.spriteRenderer.color = this.frozenColor;
            yield return new WaitForSeconds(time);
            this.spriteRenderer.color = Color.white;
            // Death can also trigger here, once the freeze ends, for a boss that reached 0 while
            // frozen and is not already dead.
            if ((!(this.health > 0f) && this.frozen && !this.dead)) {
                this.StartCoroutine(this.Death());
                this.dead = true;
            }
            this.frozen = false;
        }
    }
    public virtual IEnumerator AttackSprites() {
        // Returns before any change unless the timer has passed. attackTime is then moved forward
        // before the first yield, so the runs that Update starts on later frames return at once.
        if (!(Time.time > this.attackTime) || this.dead) {
            yield break;
        }
        int i = UnityEngine.Random.Range(0, 1);
        this.canShoot = true;
        this.isAttacking = true;
        this.attackTime = (Time.time + this.attackRepeatTime);
        // The frames play only for a boss with exactly four attack sprites. In all other cases the
        // run just clears isAttacking. Every frame change checks dead again, because Death may
        // have started during a wait.
        if ((this.attackSprites.Length == 4) && (!this.dead && this.boss)) {
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[0];
            }
            // With the default frameRate of 0.3, this wait is 0.003 s, so each attack frame stays
            // up for about one rendered frame.
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[1];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[2];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[3];
            }
            // Attack runs as its own coroutine, so the second and third loops of frames play while
            // the projectiles are still being fired.
            this.StartCoroutine(this.Attack());
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[0];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[1];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[2];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[3];
            }
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[0];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[1];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[2];
            }
            yield return new WaitForSeconds((this.frameRate / 100f));
            if (!this.dead) {
                this.spriteRenderer.sprite = this.attackSprites[3];
            }
        }
        this.isAttacking = false;
    }
    /// <summary>
    /// The shoot sound always plays, even when the firing conditions fail. The volley needs the
    /// player detected and in sight, the boss able to shoot and not stunned, frozen or dead, and
    /// canShoot set by AttackSprites.
    /// </summary>
    public virtual IEnumerator Attack() {
        ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.shootSound);
        if (((((this.detectedPlayer && this.isInLineOfSight) && !this.stunned) && !this.frozen) && ((!SCRIPT_PLAYER_SYSTEM.isInvisible && !this.dead) && this.isAbleToShoot)) && this.canShoot) {
            this.transform.LookAt(this.Target);
            Rigidbody clone = null ;
            clone = UnityEngine.Object.Instantiate(this.projectile, this.projectileOrigin.position, Quaternion.identity) as Rigidbody;
            // Each projectile aims at the player's position at the moment it spawns. Its speed is
            // set directly, so with projectileSpeed 3 it moves at 3 units per second.
            clone.velocity = ((this.Target.position - this.projectileOrigin.position).normalized*((float) this.projectileSpeed));
            yield return new WaitForSeconds(0.5f);
            clone = UnityEngine.Object.Instantiate(this.projectile, this.projectileOrigin.position, Quaternion.identity) as Rigidbody;
            clone.velocity = ((this.Target.position - this.projectileOrigin.position).normalized*((float) this.projectileSpeed));
            yield return new WaitForSeconds(0.5f);
            clone = UnityEngine.Object.Instantiate(this.projectile, this.projectileOrigin.position, Quaternion.identity) as Rigidbody;
            clone.velocity = ((this.Target.position - this.projectileOrigin.position).normalized*((float) this.projectileSpeed));
            // Cleared after the third shot. A later Attack fires again only after AttackSprites
            // sets canShoot back to true.
            this.canShoot = false;
        }
    }
    public virtual IEnumerator Death() {
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        ((CapsuleCollider) this.GetComponent(typeof(CapsuleCollider))).enabled = false;
        SCRIPT_PLAYER_SYSTEM.kills++;
        ((SCRIPT_PLAYER_SYSTEM) this.Target.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM))).AddExp(UnityEngine.Random.Range(this.minExp, this.maxExp));
        ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.deathSound);
        // Uses dyingSprites 0 through 7, so the array needs at least eight sprites.
        this.spriteRenderer.sprite = this.dyingSprites[0];
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[1];
        // Each of the three explosions goes to a fresh random point within one unit of the
        // parent's origin, so they scatter around the body.
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[2];
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[3];
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[4];
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[5];
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        this.randomSphere.localPosition = (new Vector3(0f, 0f, 0f)) + UnityEngine.Random.insideUnitSphere;
        UnityEngine.Object.Instantiate(this.explosion, this.randomSphere.position, this.randomSphere.rotation);
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[6];
        yield return new WaitForSeconds((this.frameRate / 100f));
        SCRIPT_PLAYER_SYSTEM.shakeTime = true;
        SCRIPT_PLAYER_SYSTEM.shakeAmount = 0.3f;
        this.spriteRenderer.sprite = this.dyingSprites[7];
        // The shake is held on through every frame with amount 0.3. It is switched off only after
        // the last dying sprite shows.
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        if (this.boss) {
            this.StartCoroutine(this.dropPrizes());
            this.exit.isOpened = true;
            // GOG is checked first. Steam is used only when GOG is off and a Steam manager exists,
            // so at most one platform gets the achievement.
            if (DefineChecker.Instance.GogEnabled == true)
            {
                if (GalaxyManager.Instance != null)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("secondBoss");
            }
            else if (DefineChecker.Instance.SteamEnabled == true && SteamManager.Instance != null)
            {
                SteamManager.Handler.SetAchievement("secondBoss");
            }
        }
    }
    /// <summary>
    /// Spawns one copy of each prize at prizeOrigin, 0.1 s apart, and gives each a random push.
    /// </summary>
    public virtual IEnumerator dropPrizes() {
        int i = 0;
        Rigidbody[] prizeList = prizes;
        int count = prizeList.Length;
        for (; i < count; i++) {
            Rigidbody prize = prizeList[i];
            Rigidbody prizePrefab = null ;
            prizePrefab = UnityEngine.Object.Instantiate(prize, this.prizeOrigin.position, this.prizeOrigin.rotation) as Rigidbody;
            // The upward force falls between 150 and 249. The right and left forces pull against
            // each other along x. For example, a right roll of 100 and a left roll of -200 give a
            // net push of 300 to the right.
            prizePrefab.AddForce(((Vector3.up*((float) UnityEngine.Random.Range(150, 250)))));
            prizePrefab.AddForce(((Vector3.right*((float) UnityEngine.Random.Range(-300, 300)))));
            prizePrefab.AddForce(((Vector3.left*((float) UnityEngine.Random.Range(-300, 300)))));
            yield return new WaitForSeconds(0.1f);
        }
    }
    public virtual void Main() {
    }
}
