/*
 * Runs a first-person pistol. Each frame it copies the shared ammo state in SCRIPT_PLAYER_SYSTEM
 * to a slider and a text label, and sets the stats and idle sprite from the upgrade level that
 * upgradesManager returns. When "Shoot" is pressed and no menu is open, it starts one of three
 * firing coroutines. Each coroutine calls Shooting for the hit or projectile, holds pistolCanShoot
 * false and isAttacking true through a sprite animation timed by rateOfFire, then restores both
 * flags. OnEnable blocks firing until EnableTheGun allows it again based on the ammo left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_WEAPON_PISTOL : MonoBehaviour
{
    [Header("Particles")]
    public SCRIPT_BLOOD_MANAGER bloodManager;

    [Header("Flaregun")]
    public Transform flareOrigin;
    public float flareSpeed;
    public Rigidbody flareProjectile;

    [Header("Sprites")]
    public Sprite[] sprites;
    public Sprite[] spritesUpgrade1;
    public Sprite[] spritesUpgrade2;

    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip handgunSound;
    public AudioClip flareSound;
    public AudioClip magnumSound;

    [Header("HUD")]
    public Text ammoHUD;
    public Slider ammoBar;

    [Header("Gun Properties")]
    public SCRIPT_MUZZLEFLASH muzzleflash;
    public bool canShoot;
    /// <summary>
    /// Largest random offset added to each component of the camera's forward vector in Shooting.
    /// Levels 1 and 2 overwrite it every frame, but the level 0 branch resets only knockbackForce.
    /// </summary>
    public float spreadFactor = 0.02f;
    public int knockbackForce = 300;
    /// <summary>
    /// Seconds waited between animation frames. With 0.02 and the five waits of an upgraded shot,
    /// firing stays blocked for about 0.1 s.
    /// </summary>
    public float rateOfFire = 0.01f;
    public LayerMask layermask;
    /// <summary>
    /// True while a firing coroutine runs. It stops Update from replacing the animation frame with
    /// the idle sprite and suppresses the switch-on-empty check.
    /// </summary>
    bool isAttacking;

    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;

    public virtual void Update()
    {
        ammoBar.value = SCRIPT_PLAYER_SYSTEM.pistolAmmo;
        ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.pistolAmmoMax;

        // The level is read again for each branch. A level other than 0, 1 or 2 leaves stats and
        // sprite untouched.
        if (upgradesManager.getPistolUpgrade() == 1)
        {
            rateOfFire = 0.02f;
            spreadFactor = 0.02f;
            knockbackForce = 600;
            if (!isAttacking)
                this.GetComponent<SpriteRenderer>().sprite = spritesUpgrade1[0];
        }

        if (upgradesManager.getPistolUpgrade() == 2)
        {
            rateOfFire = 0.02f;
            spreadFactor = 0.01f;
            if (!isAttacking)
                this.GetComponent<SpriteRenderer>().sprite = spritesUpgrade2[0];
        }

        if (upgradesManager.getPistolUpgrade() == 0)
        {
            knockbackForce = 300;
            // Level 0 idles on sprites[4], the frame MainFunction ends on, while the upgrades idle
            // on index 0.
            if (!isAttacking)
                this.GetComponent<SpriteRenderer>().sprite = sprites[4];
        }

        // For example, 7 of 12 rounds shows as "7/12".
        ammoHUD.text = (string.Empty + SCRIPT_PLAYER_SYSTEM.pistolAmmo + "/") + SCRIPT_PLAYER_SYSTEM.pistolAmmoMax;

        // pistolCanShoot is the only check here that stops a second coroutine from starting while
        // one is running. Ammo is not tested in this condition.
        if (hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && SCRIPT_PLAYER_SYSTEM.pistolCanShoot && !SCRIPT_PLAYER_SYSTEM.paused
            && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
        {
            if (upgradesManager.getPistolUpgrade() == 1)
            {
                StartCoroutine(MainFunctionUpgrade1());
            }

            if (upgradesManager.getPistolUpgrade() == 2)
            {
                StartCoroutine(MainFunctionUpgrade2());
            }

            if (upgradesManager.getPistolUpgrade() == 0)
            {
                StartCoroutine(MainFunction());
            }
        }

        // Switches to the next weapon only when ammo is exactly 0 and the stored preference
        // "ToggleChangeWeaponOnEmpty" is 1.
        if (SCRIPT_PLAYER_SYSTEM.pistolAmmo == 0 && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0)
          && !isAttacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
            weaponSwitch.findNextWeapon();
    }

    /// <summary>
    /// Level 1 shot: costs two ammo unless god mode is on. It shows frame 1 across two waits, then
    /// frames 2 to 4, and returns to frame 0, for five waits in all.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgrade1()
    {
        isAttacking = true;
        Shooting();

        // Cleared after Shooting has already run, so the hit resolves in the same frame as the key
        // press.
        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.pistolAmmo -= 2;

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[1];
        muzzleflash.PlayMuzzle();
        audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(magnumSound);
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[1];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[2];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[3];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[4];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade1[0];

        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = true;
        isAttacking = false;
    }

    /// <summary>
    /// Same sequence as level 1, but it costs one ammo and uses the flare sound and the
    /// spritesUpgrade2 frames.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgrade2()
    {
        isAttacking = true;
        Shooting();

        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.pistolAmmo -= 1;

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[1];
        muzzleflash.PlayMuzzle();
        audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(flareSound);
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[1];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[2];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[3];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[4];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = spritesUpgrade2[0];

        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = true;
        isAttacking = false;
    }

    /// <summary>
    /// Base shot: frames 0 to 3 with four waits, ending on sprites[4], which is also the level 0
    /// idle sprite.
    /// </summary>
    public virtual IEnumerator MainFunction()
    {
        isAttacking = true;
        Shooting();

        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.pistolAmmo -= 1;

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = sprites[0];
        muzzleflash.PlayMuzzle();
        audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(handgunSound);
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = sprites[1];
        yield return new WaitForSeconds(rateOfFire);

        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = sprites[2];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = sprites[3];
        yield return new WaitForSeconds(rateOfFire);

        ((SpriteRenderer)(this.GetComponent(typeof(SpriteRenderer)))).sprite = sprites[4];

        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = true;
        isAttacking = false;
    }

    /// <summary>
    /// Level 2 launches a flare; any other level fires a hitscan ray. Random.Range with ints
    /// excludes the maximum, so level 0 always deals 3 and level 1 deals 8 to 11. Any other level
    /// deals 0.
    /// </summary>
    public virtual void Shooting()
    {
        if (!(upgradesManager.getPistolUpgrade() == 2))
        {
            var gunDamage = 0;

            if (upgradesManager.getPistolUpgrade() == 1)
                gunDamage = UnityEngine.Random.Range(8, 12);
            else if (upgradesManager.getPistolUpgrade() == 0)
                gunDamage = UnityEngine.Random.Range(3, 4);

            Transform cam = Camera.main.transform;
            RaycastHit hit = new RaycastHit();
            // The spread is added to a world-space direction and is not renormalised. With
            // spreadFactor 0.02, each axis shifts by at most ±0.02.
            Vector3 currentrotation = cam.forward;
            currentrotation.x += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
            currentrotation.y += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
            currentrotation.z += UnityEngine.Random.Range(-spreadFactor, spreadFactor);

            // Casts up to 1000 units against layermask only. The return value is ignored, so the
            // collider null check below is what decides whether anything was hit.
            Physics.Raycast(cam.position, currentrotation, out hit, 1000, layermask);

            if (!RuntimeServices.EqualityOperator(hit, null) && hit.collider != null)
            {
                if (hit.collider.tag != "Shield")
                {
                    // The threshold of 10 splits damage: level 0 and level 1 rolls of 8 or 9 send
                    // ApplyDamage, and rolls of 10 or 11 send ApplyExplosiveDamage.
                    // SendMessageUpwards also reaches parent objects, and no receiver is required.
                    if (gunDamage < 10)
                        hit.collider.SendMessageUpwards("ApplyDamage", gunDamage, SendMessageOptions.DontRequireReceiver);
                    else // caso melhora o dano, aplica dano explosivo
                        hit.collider.SendMessageUpwards("ApplyExplosiveDamage", gunDamage, SendMessageOptions.DontRequireReceiver);

                    // knockback da bala quando atinge um objeto que tenha rigidbody
                    if (hit.rigidbody != null)
                    {
                        // This vector points from the target to the gun, so negating it pushes the
                        // body away from the player with 300 or 600 force.
                        Vector3 direction = (transform.position - hit.transform.position);
                        hit.rigidbody.AddForce(direction.normalized * -knockbackForce);
                    }
                }
                // Blood is spawned for any collider hit, shields included, after damage has been
                // sent.
                bloodManager.InstantiateBloodRaycast(hit, false);
            }

        } else {

            // The flare spawns at flareOrigin with velocity flareOrigin.forward × flareSpeed, and
            // is unaffected by spreadFactor or layermask.
            var projectileClone = (Rigidbody)(UnityEngine.Object.Instantiate(flareProjectile, flareOrigin.position, flareOrigin.rotation));
            projectileClone.velocity = flareOrigin.forward * flareSpeed;

        }
    }

    /// <summary>
    /// Runs each time the weapon becomes active. It blocks firing, resets the muzzle flash, plays
    /// "drawWeapon" on the object named WEAPONS, and clears isAttacking in case a firing coroutine
    /// was cut off while the weapon was inactive.
    /// </summary>
    public virtual void OnEnable()
    {
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        muzzleflash.ResetMuzzle();
        SCRIPT_PLAYER_SYSTEM.pistolCanShoot = false;
        GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");
        isAttacking = false;
        StartCoroutine(EnableTheGun());
    }

    public virtual IEnumerator EnableTheGun() // deixa a arma pronta para atirar ao voltar
    {
        // Firing is re-enabled only after a 0.25 s draw delay, and only if ammo is above zero.
        yield return new WaitForSeconds(0.25f);
        if (SCRIPT_PLAYER_SYSTEM.pistolAmmo <= 0)
            SCRIPT_PLAYER_SYSTEM.pistolCanShoot = false;
        if (SCRIPT_PLAYER_SYSTEM.pistolAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.pistolCanShoot = true;
    }

    public virtual void Main()
    {
    }
}
