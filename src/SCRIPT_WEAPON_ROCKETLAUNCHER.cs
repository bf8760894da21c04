/*
 * Runs a rocket launcher weapon that reads fire input each frame and, by upgrade level, either
 * spawns a physics projectile or fires an instant raycast with an explosion. Update keeps the ammo
 * bar and counter in sync with static ammo in SCRIPT_PLAYER_SYSTEM, picks the idle sprite, and
 * starts one of three firing coroutines. Each coroutine clears the shared rocketlauncherCanShoot
 * flag, spends one round unless god mode is on, steps through sprite frames, then re-arms only if
 * ammo remains. OnEnable locks firing while the draw animation plays, and EnableTheGun unlocks it
 * after a quarter second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityScript.Lang;
using System;
using System.Linq;
using Boo.Lang.Runtime;
using System.Collections.Generic;

public class SCRIPT_WEAPON_ROCKETLAUNCHER : MonoBehaviour
{
    /// <summary>
    /// Each sprite array uses index 0 as the idle frame and indices 1 to 6 as firing frames, so
    /// each needs at least seven entries.
    /// </summary>
    public Sprite[] weaponSprites;
    public Sprite[] weaponSpritesUpgrade1;
    public Sprite[] weaponSpritesUpgrade2;
    /// <summary>
    /// Used as the delay in seconds between animation frames, not as a rate; at 0.03 a seven-wait
    /// cycle lasts about 0.21 seconds.
    /// </summary>
    public float framesPerSecond = 0.03f;
    public SCRIPT_BLOOD_MANAGER bloodManager;
    public LayerMask layermask;
    public Rigidbody projectile;
    public Rigidbody projectileUpgrade1;
    public GameObject explosion;
    /// <summary>
    /// Multiplies the launch point's forward vector, so the spawned rocket starts at 5 units per
    /// second by default.
    /// </summary>
    public int projectileSpeed = 5;
    public Transform projectileOrigin;
    public Text ammoValue;
    public Slider ammoBar;
    public AudioSource audioSource;
    public AudioClip audioShoot;
    public AudioClip audioShootHitscan;
    public SCRIPT_MUZZLEFLASH muzzleflash;
    public float rateOfFire = 0.3f;
    public float spreadFactor = 0.02f;
    /// <summary>
    /// True while a firing coroutine is running; it keeps Update from swapping in the idle sprite
    /// mid-animation and blocks the empty-ammo weapon switch.
    /// </summary>
    bool isAttacking;
    public SCRIPT_PLAYER_SYSTEM player;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;
    public SCRIPT_RAIL_DECREASE smokeTrail;
    public LineRenderer trailRenderer;

    public virtual void Update()
    {
        ammoBar.value = SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo;
        ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmoMax;
        ammoValue.text = string.Empty + SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo + "/" + SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmoMax;

        // Upgrade level 1 idles on weaponSpritesUpgrade2 and level 2 on weaponSpritesUpgrade1,
        // matching the coroutine chosen for each level below.
        if (upgradesManager.getRocketLauncherUpgrade() == 0 && !isAttacking)
            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[0];
        if (upgradesManager.getRocketLauncherUpgrade() == 1 && !isAttacking)
            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[0];		
        if (upgradesManager.getRocketLauncherUpgrade() == 2 && !isAttacking)
            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[0];

		// Firing needs the shared can-shoot flag, a held Shoot input, an expired wait timer and
		// every menu closed. Each coroutine clears the flag before its first yield, so holding the
		// button cannot start a second cycle on the next frame.
		if (SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot && hardInput.GetKey ("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && 
			  SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened () && !SCRIPT_PLAYER_SYSTEM.statsOpened &&
			  !roadmapManager.getRoadmapOpened () && !upgradesManager.getUpgradesOpened ()) {
			// Level 0 fires the base rocket, level 2 the upgraded rocket, and level 1 the hitscan
			// shot; any other level fires nothing.
			if (upgradesManager.getRocketLauncherUpgrade () == 0) {
				StartCoroutine (MainFunction ());
			}
			if (upgradesManager.getRocketLauncherUpgrade () == 2) {
				StartCoroutine (MainFunctionUpgrade1 ());
			}
			if (upgradesManager.getRocketLauncherUpgrade () == 1) {
				StartCoroutine (MainFunctionUpgrade2 ());
			}
		}
        // With ammo at zero, a fresh press (GetKeyDown rather than held) switches to the next
        // weapon, but only once no attack is running and the saved preference is 1.
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo == 0 && hardInput.GetKeyDown("Shoot") && 
			  SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !isAttacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
            weaponSwitch.findNextWeapon();
    }
    /// <summary>
    /// Base firing cycle: seven waits, about 0.21 seconds at the default delay, before the flag can
    /// be set again.
    /// </summary>
    public virtual IEnumerator MainFunction()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = false;
        Shooting();
        // In god mode ammo is not reduced, so the re-arm check at the end always succeeds while
        // ammo is above zero.
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo--;
        audioSource.PlayOneShot(audioShoot);				
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[1];
        muzzleflash.PlayMuzzle();
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[2];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[3];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[4];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[5];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[6];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSprites[0];
        yield return new WaitForSeconds(framesPerSecond);
        // At zero ammo the flag stays false, which leaves Update's empty-ammo branch as the way
        // out.
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = true;
        isAttacking = false;
    }
    /// <summary>
    /// Same sequence as MainFunction with the upgraded sprites, but it re-arms right after showing
    /// the idle frame, six waits in all, about 0.18 seconds at the default delay.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgrade1()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = false;
        Shooting();
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo--;
        audioSource.PlayOneShot(audioShoot);				
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[1];
        muzzleflash.PlayMuzzle();
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[2];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[3];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[4];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[5];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[6];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade1[0];
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = true;
        isAttacking = false;
    }
    /// <summary>
    /// Hitscan cycle: the ray, damage and ammo cost happen at once, while the muzzle flash and rail
    /// trail appear one delay later; eight waits give about 0.24 seconds at the default.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgrade2()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = false;
        ShootingRaycast();
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo--;
        audioSource.PlayOneShot(audioShootHitscan);
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[1];
        muzzleflash.PlayMuzzle();
        smokeTrail.PlayRail ();
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[2];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[3];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[4];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[5];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[6];
        yield return new WaitForSeconds(framesPerSecond);
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = weaponSpritesUpgrade2[0];
        yield return new WaitForSeconds(framesPerSecond);
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = true;
        isAttacking = false;
    }
    /// <summary>
    /// Spawns a rocket at the launch point only for levels 0 and 2; for any other level it does
    /// nothing.
    /// </summary>
    public virtual void Shooting()
    {
        if (upgradesManager.getRocketLauncherUpgrade() == 0)
        {
            Rigidbody instantiatedProjectile = null;
            instantiatedProjectile = (Rigidbody)Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation);
            instantiatedProjectile.velocity = projectileOrigin.forward * projectileSpeed;
        }
        if (upgradesManager.getRocketLauncherUpgrade() == 2)
        {
            Rigidbody instantiatedProjectile1 = null;
            instantiatedProjectile1 = (Rigidbody)Instantiate(projectileUpgrade1, projectileOrigin.position, projectileOrigin.rotation);
            instantiatedProjectile1.velocity = projectileOrigin.forward * projectileSpeed;
        }
    }
    /// <summary>
    /// Casts up to 1000 units from the camera along its forward direction, with each axis pushed by
    /// a random amount within plus or minus spreadFactor, against the layers in layermask.
    /// </summary>
    public virtual void ShootingRaycast()
    {
        // The trail starts at the muzzle; its end is set only on a hit, so on a miss point 1 keeps
        // whatever it held before.
        trailRenderer.SetPosition (0, projectileOrigin.position);
        trailRenderer.positionCount = 2;
        // The integer overload of Random.Range excludes its upper bound, so damage is 35 to 39.
        int damage = UnityEngine.Random.Range(35, 40);
        Transform cameraTransform = Camera.main.transform;
        RaycastHit hit = default(RaycastHit);
        Vector3 vector = cameraTransform.forward;
        vector.x += UnityEngine.Random.Range(-spreadFactor , spreadFactor);
        vector.y += UnityEngine.Random.Range(-spreadFactor , spreadFactor);
        vector.z += UnityEngine.Random.Range(-spreadFactor , spreadFactor);
        Physics.Raycast(cameraTransform.position, vector, out hit, 1000, layermask);
        if ((UnityEngine.Object)hit.collider != null)
        {
            trailRenderer.SetPosition(1, hit.point);
            // Colliders whose tag contains "Enemy" get ApplyExplosiveDamage; all others get
            // ApplyDamage. DontRequireReceiver lets the message go unhandled without an error.
            if (hit.collider.tag.Contains("Enemy"))
                hit.collider.SendMessageUpwards("ApplyExplosiveDamage", (int)damage, SendMessageOptions.DontRequireReceiver);
            else
                hit.collider.SendMessageUpwards("ApplyDamage", (int)damage, SendMessageOptions.DontRequireReceiver);
            // FromToRotation turns the effect's up axis to match the surface normal at the hit
            // point.
            Instantiate(explosion, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
            bloodManager.InstantiateBloodRaycast(hit, false);
        }
    }
    /// <summary>
    /// Resets the attack state and effects each time the weapon is brought out, and keeps firing
    /// locked until EnableTheGun runs.
    /// </summary>
    public virtual void OnEnable()
    {
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        isAttacking = false;
        smokeTrail.ResetRail ();
        muzzleflash.ResetMuzzle();
        SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = false;
        ((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
        StartCoroutine(EnableTheGun());
    }
    public virtual IEnumerator EnableTheGun()
    {
        // The 0.25 second wait holds firing back while the draw animation plays; then the flag is
        // set from the current ammo count.
        yield return new WaitForSeconds(0.25f);
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo <= 0)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = false;
        if (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.rocketlauncherCanShoot = true;
    }

    public virtual void Main()
    {
    }
}
