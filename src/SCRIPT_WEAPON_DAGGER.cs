/*
 * Drives a first-person dagger that stabs on a short press of Shoot and throws a projectile when
 * Shoot is held and then released. FixedUpdate times each press in cooldownTimer and
 * preparingProcess, then on release starts either the stab or the throw coroutine. Those
 * coroutines swap sprites frame by frame and call stabDagger or throwDagger on a fixed frame. The
 * flags animationPlaying, isAttacking and canAttack are shared as locks between these methods.
 * After a throw, canAttack stays false until animationRetrieve runs, which collectDagger or
 * OnEnable starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_WEAPON_DAGGER : MonoBehaviour {
    public Sprite spriteIdle;
    public Sprite spritePrepared;
    public Sprite[] spriteChargeThrow;
    public Sprite[] spriteRetrieve;
    public Sprite[] spriteThrow;
    public Sprite[] spriteStab;
    /// <summary>
    /// Used as the delay between frames in seconds, not as a rate, and stabs wait half of it.
    /// </summary>
    public float framesPerSecond = 0.03f;
    public Rigidbody projectile;
    public int projectileSpeed = 5;
    public Transform projectileOrigin;
    public SCRIPT_BLOOD_MANAGER bloodManager;
    public GameObject hitSparks;
    public SCRIPT_MUZZLEFLASH magicLight;
    public Text ammoValue;
    public Slider ammoBar;
    public AudioSource audioSource;
    public AudioSource audioSourceLoading;
    public AudioClip[] audioStab;
    public AudioClip[] audioThrow;
    public AudioClip audioRetrieve;
    public AudioClip[] audioHitFlesh;
    public AudioClip[] audioHit;
    public float maxReach = 2.5f;
    public float rateOfFire = 0.3f;
    public float spreadFactor = 0.02f;
    public float knockbackForce = 100f;
    public float cooldownTimer = 0;
    public bool canAttack = true;
    public Rigidbody instancedDagger;
    public bool isAttacking;
    public bool isPreparing;
    public float preparingProcess = 0;
    /// <summary>
    /// Charge time preparingProcess must reach before a release throws instead of stabbing.
    /// </summary>
    public float DONE_PREPARING = 0.3f;
    public bool hasPressedButton;
    public bool animationPlaying;
    public LayerMask layermask;
    public SCRIPT_PLAYER_SYSTEM playerScript;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public GameObject weapons;

    public virtual void FixedUpdate() {
        if (!animationPlaying) {
            if (!isAttacking && canAttack && !isPreparing) {
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteIdle;
            } else if (!isAttacking && canAttack && isPreparing) {
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritePrepared;
            }
        }
        // The dagger has no ammo, so the shared ammo text and bar are blanked on every physics
        // step.
        ammoValue.text = string.Empty;
        ammoBar.value = 0;
        ammoBar.maxValue = 0;
        if (canAttack && hardInput.GetKey("Shoot") != 0 && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened()) {
            hasPressedButton = true;
            // Counts how long Shoot has been held; inside FixedUpdate, Time.deltaTime is the fixed
            // step, so at 0.02 s the count passes 0.3 after 16 steps.
            cooldownTimer += Time.deltaTime * 1;
            // The charge animation starts only after 0.3 s held, and only when no other animation
            // holds the animationPlaying lock.
            if (!(cooldownTimer <= 0.3f) && !(preparingProcess > DONE_PREPARING) && !isAttacking && !animationPlaying) {
                StartCoroutine(prepareToThrow());
            }
            if (!(preparingProcess < DONE_PREPARING) && !animationPlaying) {
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritePrepared;
            }
            // Charging begins only after 0.2 s, so preparingProcess reaches 0.3 after about 0.5 s
            // of holding in total.
            if (!(cooldownTimer <= 0.2f) && !(preparingProcess >= DONE_PREPARING)) {
                preparingProcess += Time.deltaTime * 1;
            }
        }
        // hasPressedButton makes this release branch run once per press rather than on every step
        // the key is up.
        if (canAttack && hardInput.GetKey("Shoot") == 0 && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() && hasPressedButton) {
            // A release within 0.2 s stabs and a fully charged release throws; a release in
            // between starts neither and only resets the timer.
            if (!(cooldownTimer > 0.2f) && !(preparingProcess >= DONE_PREPARING)) {
                StartCoroutine(animationStab());
                isPreparing = false;
            } else if (!(preparingProcess < DONE_PREPARING)) {
                StartCoroutine(animationThrow());
            }
            cooldownTimer = 0;
            hasPressedButton = false;
        }
    }

    public virtual IEnumerator prepareToThrow()
	{
		animationPlaying = true;
		// Charge frames advance only while Shoot stays down.
		for (int i = 0; i < spriteChargeThrow.Length; i++) { if (hardInput.GetKey("Shoot") != 0) { ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteChargeThrow[i]; } else { yield break; }
			yield return new WaitForSeconds(framesPerSecond);
		}
		animationPlaying = false;
	}

    public virtual IEnumerator animationStab()
	{
		canAttack = false;
		isAttacking = true;
		preparingProcess = 0;
		audioSource.loop = false;
		// Scaling by timeScale lowers the pitch during slow motion.
		audioSource.pitch = (Random.Range(0.9f, 1.1f) * Time.timeScale);
		audioSource.PlayOneShot(audioStab[Random.Range(0, audioStab.Length)]);
		animationPlaying = true;
		for (int i = 0; i < spriteStab.Length; i++)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteStab[i];
			// The hit lands on the fourth frame, so a stab with fewer than four sprites deals no
			// damage.
			if (i == 3) { stabDagger(); }
			yield return new WaitForSeconds(framesPerSecond / 2);
		}
		animationPlaying = false;
		isAttacking = false;
		isPreparing = false;
		// A stab frees the weapon at its end, unlike a throw.
		canAttack = true;
	}

    public virtual IEnumerator animationThrow()
	{
		// canAttack is not restored in this coroutine, so the weapon stays locked until the dagger
		// is retrieved.
		canAttack = false;
		audioSourceLoading.Stop();
		isAttacking = true;
		audioSource.pitch = (Random.Range(0.9f, 1.1f) * Time.timeScale);
		audioSource.PlayOneShot(audioThrow[Random.Range(0, audioThrow.Length)]);
		animationPlaying = true;
		for (int i = 0; i < spriteThrow.Length; i++)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteThrow[i];
			// The projectile spawns on the third frame.
			if (i == 2) { throwDagger(); }
			yield return new WaitForSeconds(framesPerSecond);
		}
		animationPlaying = false;
		preparingProcess = 0;
		isAttacking = false;
	}

    public virtual IEnumerator animationRetrieve()
	{
		// If the weapon is hidden, canAttack stays false until OnEnable tries again.
		if (weapons.activeSelf) {
			animationPlaying = true;
			for (int i = 0; i < spriteRetrieve.Length; i++) {
				// Hiding the weapon mid-animation stops the frames, but the flags below are still
				// reset.
				if (weapons.activeSelf) {
					if (i == 1) {
						audioSource.pitch = (Random.Range(0.9f, 1.1f) * Time.timeScale);
						audioSource.loop = false;
						audioSource.PlayOneShot(audioRetrieve);
						magicLight.PlayMuzzle();
					}
					((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteRetrieve[i];
					yield return new WaitForSeconds(framesPerSecond);
				} else {
					break;
				}
			}
			animationPlaying = false;
			canAttack = true;
		}
	}

    public virtual void throwDagger() {
		float projectileDamage = 7;
		// Example: with wisdom 3 and strength 13, damage is 7 + 10/10 + 20/10 = 10.
		projectileDamage += ((projectileDamage + SCRIPT_PLAYER_SYSTEM.wisdom) / 10) + ((projectileDamage + SCRIPT_PLAYER_SYSTEM.strength) / 10);
		Rigidbody instance = null;
		instance = (Rigidbody)Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation);
		instance.velocity = (projectileOrigin.forward * projectileSpeed);
		((SCRIPT_DAGGER)instance.GetComponent(typeof(SCRIPT_DAGGER))).setWeapon(this);
		((SCRIPT_DAGGER)instance.GetComponent(typeof(SCRIPT_DAGGER))).setDamage(projectileDamage);
		instancedDagger = instance;
		preparingProcess = 0;
	}

    public virtual void stabDagger() {
		float damage;
		damage = 0;
		float str = (SCRIPT_PLAYER_SYSTEM.strength * 0.5f);
		// Example: strength 10 gives 3 + 5 = 8 damage.
		damage = 3 + str;
		Transform raycaster = ((Component)Camera.main).transform;
		Vector3 direction = raycaster.forward;
		var hit = new RaycastHit();
		// The ray starts at the main camera; when nothing lies within maxReach, hit.collider stays
		// null and the block is skipped.
		Physics.Raycast(raycaster.position, direction, out hit, maxReach, layermask);
		if (hit.collider != null && hit.collider.tag != "Player") {
			if (hit.collider.tag.Contains("Enemy")) {
				audioSource.PlayOneShot(audioHitFlesh[Random.Range(0, audioHitFlesh.Length)]);
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			} else if (hit.collider.tag != "Shield") {
				audioSource.PlayOneShot(audioHit[Random.Range(0, audioHit.Length)]);
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			if (hit.rigidbody != null) {
				// This vector points from the target to the weapon, so the negated force pushes
				// the target away.
				Vector3 forceVector = transform.position - hit.transform.position;
				hit.rigidbody.AddForce((forceVector.normalized) * -knockbackForce);
			}
			bloodManager.InstantiateBloodRaycast(hit, true);
		}
	}

    public virtual void OnEnable() {
		if (weapons.activeSelf)
		{
			animationPlaying = false;
			hasPressedButton = false;
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
			isPreparing = false;
			isAttacking = false;
			// A dagger collected while the weapon was hidden is retrieved now. If no dagger
			// exists, the weapon is simply unlocked. A dagger still in flight leaves canAttack
			// unchanged.
			if (instancedDagger == null && !canAttack) { StartCoroutine(animationRetrieve()); } else if (instancedDagger == null) { canAttack = true; }
			preparingProcess = 0;
			((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
		}
	}

    public virtual void collectDagger() {
		// Clearing the reference tells OnEnable that no dagger is in flight.
		instancedDagger = null;
		if (weapons.activeSelf) { StartCoroutine(animationRetrieve()); }
	}
}
