/*
 * Drives a first-person shotgun: each frame it refreshes the ammo HUD, applies the spread and
 * frame delay for the current upgrade tier, shows the idle sprite and, on a shoot press with no
 * menu open, starts one of four firing coroutines. Each coroutine spends ammo, plays sound and
 * muzzle flash, casts rays through Shooting or ShootingSlug, then steps the sprite through its
 * frames. The static SCRIPT_PLAYER_SYSTEM fields shotgunAmmo and shotgunCanShoot, together with
 * the private isAttacking and shellsOut flags, carry state between Update, the coroutines and
 * OnEnable. When a firing coroutine was cut off before it cleared isAttacking, OnEnable uses that
 * flag to finish the reload through ReloadAfterSwitch.
 */
#pragma warning disable 109, 114, 219, 618

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_WEAPON_SHOTGUN : MonoBehaviour
{
    /// <summary>
    /// Base-tier frames. The firing coroutine reads indices 0 to 16, and index 16 doubles as the
    /// idle pose that Update shows, so the array needs at least 17 sprites.
    /// </summary>
    public Sprite[] weaponSprites;
    public Sprite[] weaponSpritesUpgrade1;
    /// <summary>
    /// Tier-2 frames. Index 0 is idle, and indices 1 and 2 are the only firing frames used.
    /// </summary>
    public Sprite[] weaponSpritesUpgrade2;
    /// <summary>
    /// Used in place of weaponSprites when the DownfallCheat PlayerPrefs key is 1. Update shows
    /// index 16 as idle, while the Downfall coroutine itself stops at index 15.
    /// </summary>
    public Sprite[] weaponSpritesDownfall;
    /// <summary>
    /// Seconds to wait between animation frames. Update overwrites it every frame with the value
    /// for the current tier (0.04, 0.04 or 0.07), so an inspector value only lasts until the first
    /// Update.
    /// </summary>
    public float framesPerSecond = 0.03f;
    public SCRIPT_BLOOD_MANAGER bloodManager;
    public GameObject shellParticle;
    public GameObject shellSlugParticle;
    /// <summary>
    /// Amount sent with every ApplyDamage message. ShootingSlug assigns a new random value here,
    /// and that value stays in the field, so later calls to Shooting send it too.
    /// </summary>
    public int Damage = 1;
    public Text ammoValue;
    public Slider ammoBar;
    public AudioSource audioSource;
    public AudioClip audioShoot;
    public AudioClip audioShootSlug;
    public AudioClip audioReload0;
    public AudioClip audioReload1;
    public SCRIPT_MUZZLEFLASH muzzleflash;
    /// <summary>
    /// Largest random offset added to each axis of a pellet direction. Like framesPerSecond, Update
    /// resets it per tier.
    /// </summary>
    public float spreadFactor = 0.02f;
    public int knockbackForce = 300;
    /// <summary>
    /// True from the first line of a firing coroutine until its last line. While it is set, Update
    /// neither starts another shot nor resets the idle sprite. If the coroutine stops early, the
    /// flag stays true and OnEnable reads it.
    /// </summary>
    private bool isAttacking;
    /// <summary>
    /// Set once the spent shell has been ejected during the current reload and cleared when the
    /// reload ends. A reload resumed by ReloadAfterSwitch therefore skips an ejection that already
    /// happened.
    /// </summary>
    private bool shellsOut;
    public LayerMask layerMask;
    public SCRIPT_PLAYER_SYSTEM player;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    /// <summary>
    /// Parent weapon object. Its activeSelf gates the resumed reload, and its SCRIPT_WEAPON_SWITCH
    /// component picks the next weapon when the shotgun is empty.
    /// </summary>
    public GameObject weapons;

    public virtual void Update()
    {
        // The HUD is rewritten every frame from the shared static ammo fields. For example, 3
        // shells of 12 shows the text "3/12" and a slider at 3 out of 12.
        ammoBar.value = SCRIPT_PLAYER_SYSTEM.shotgunAmmo;
        ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax;
        ammoValue.text = string.Empty + SCRIPT_PLAYER_SYSTEM.shotgunAmmo + "/" + SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax;
        // The three tier blocks are separate ifs, not else-ifs. Only isAttacking, which the
        // started coroutine sets on its first line, keeps a second block from firing in the same
        // frame.
        if (upgradesManager.getShotgunUpgrade() == 0)
        {
            // Base tier: pellets scatter up to ±0.08 on x and z and up to ±0.04 on y.
            spreadFactor = 0.08f;
            framesPerSecond = 0.04f;
            if (!isAttacking)
            {
                // The cheat flag comes from PlayerPrefs, while the empty-ammo toggle below comes
                // from FileBasedPrefs, so the two settings are stored separately.
                if (PlayerPrefs.GetInt("DownfallCheat") == 1)
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[16];
                else
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[16];
            }

            // Firing needs all of these to hold: the can-shoot flag, a key-down this frame, no
            // pending wait timer, no shot in progress, no pause, and none of the spells, stats,
            // roadmap or upgrades screens open.
            if (SCRIPT_PLAYER_SYSTEM.shotgunCanShoot && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
            {
                if (PlayerPrefs.GetInt("DownfallCheat") == 1)
                    StartCoroutine(MainFunctionDownfall());
                else
                    StartCoroutine(MainFunction());
            }
        }

        if (upgradesManager.getShotgunUpgrade() == 1)
        {
            // Tier 1 fires a single centred slug, so spread is zero. ShootingSlug ignores
            // spreadFactor in any case.
            spreadFactor = 0;
            framesPerSecond = 0.04f;
            if (!isAttacking)
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[0];
            if (SCRIPT_PLAYER_SYSTEM.shotgunCanShoot && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
                StartCoroutine(MainFunctionUpgradeSlug());
        }

        if (upgradesManager.getShotgunUpgrade() == 2)
        {
            // Tier 2 scatters widest (x and z ±0.15, y ±0.075) and uses the longest frame delay.
            spreadFactor = 0.15f;
            framesPerSecond = 0.07f;
            if (!isAttacking)
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[0];
            if (SCRIPT_PLAYER_SYSTEM.shotgunCanShoot && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
                StartCoroutine(MainFunctionUpgradeAutomatic());
        }

        // auto change weapon when out of ammo
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo == 0 && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking)
        {
            // This only runs when ammo is exactly 0 and no shot is in progress, so pressing fire
            // on an empty shotgun hands off to the weapon switcher if the player enabled that
            // option.
            if (FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
                ((SCRIPT_WEAPON_SWITCH)weapons.GetComponent(typeof(SCRIPT_WEAPON_SWITCH))).findNextWeapon();
        }
    }

    /// <summary>
    /// Base shot: damage and effects happen at once, then about 16 frame delays play (0.64 s at
    /// 0.04 s per frame) before firing is allowed again.
    /// </summary>
    public virtual IEnumerator MainFunction()
    {
        isAttacking = true;
        // Cleared before anything else, so no new shot can start until the end of this coroutine
        // or EnableTheGun sets the flag again.
        SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        // God mode fires without spending ammo.
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.shotgunAmmo--;
        audioSource.PlayOneShot(audioShoot);
        muzzleflash.PlayMuzzle();
        // Rays are cast before the first yield, so hits land on the same frame as the key press.
        Shooting();
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[1];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[2];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[3];
        yield return new WaitForSeconds(framesPerSecond);
        // Shell ejection happens only once per reload. If this coroutine is cut off after
        // ejecting, ReloadAfterSwitch sees shellsOut and goes straight to the closing frames.
        if (!shellsOut)
        {
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[4];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[5];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[6];
            audioSource.PlayOneShot(audioReload0);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[7];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[8];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[9];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[10];
            yield return new WaitForSeconds(framesPerSecond);
            // The spent-shell effect spawns at the gun's current pose, after the ejection frames.
            UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
            shellsOut = true;
        }
        audioSource.PlayOneShot(audioReload1);
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[11];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[12];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[13];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[14];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[15];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[16];
        // Firing is re-enabled only if shells remain. For example, firing the last shell takes
        // ammo from 1 to 0, so shotgunCanShoot stays false and the next press goes to the
        // empty-ammo branch in Update.
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
        // The flags are cleared last, so Update can show the idle sprite and accept input only
        // after the final frame.
        shellsOut = false;
        isAttacking = false;

    }

    /// <summary>
    /// Same sequence as MainFunction but with the Downfall frames. The ejection block uses indices
    /// 4 to 9 and the tail ends on index 15.
    /// </summary>
    public virtual IEnumerator MainFunctionDownfall()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.shotgunAmmo--;
        audioSource.PlayOneShot(audioShoot);
        muzzleflash.PlayMuzzle();
        Shooting();
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[0];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[1];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[2];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[3];
        yield return new WaitForSeconds(framesPerSecond);
        if (!shellsOut)
        {
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[4];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[5];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[6];
            audioSource.PlayOneShot(audioReload0);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[7];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[8];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[9];
            yield return new WaitForSeconds(framesPerSecond);
            UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
            shellsOut = true;
        }
        audioSource.PlayOneShot(audioReload1);
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[10];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[11];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[12];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[13];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[14];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesDownfall[15];
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
        shellsOut = false;
        isAttacking = false;

    }

    /// <summary>
    /// Tier-1 slug shot: one ray via ShootingSlug, with its own firing sound and shell effect, and
    /// a reload that runs through frames 4 to 16.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgradeSlug()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.shotgunAmmo--;
        // The first firing frame is set before the ray is cast, so the fire pose and the hit
        // appear together.
        audioSource.PlayOneShot(audioShootSlug);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[1];
        muzzleflash.PlayMuzzle();
        ShootingSlug();
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[2];
        yield return new WaitForSeconds(framesPerSecond);

        // The one-time shell ejection is guarded the same way as in MainFunction, using the slug
        // shell effect instead.
        if (!shellsOut)
        {
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[4];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[5];
            audioSource.PlayOneShot(audioReload0);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[6];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[7];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[8];
            yield return new WaitForSeconds(framesPerSecond);
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[9];
            UnityEngine.Object.Instantiate(shellSlugParticle, transform.position, transform.rotation);
            shellsOut = true;
        }

        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[10];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[11];
        audioSource.PlayOneShot(audioReload1);
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[12];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[13];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[14];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[15];
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[16];

        // Same closing rule as the other shots: firing resumes only with ammo left, and both flags
        // are cleared at the very end.
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
        shellsOut = false;
        isAttacking = false;

    }

    /// <summary>
    /// Tier-2 shot: pellets plus two frame delays (0.14 s at 0.07 s per frame), then straight back
    /// to idle. It has no reload phase and never touches shellsOut.
    /// </summary>
    public virtual IEnumerator MainFunctionUpgradeAutomatic()
    {
        isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.shotgunAmmo--;
        audioSource.PlayOneShot(audioShoot);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[1];
        muzzleflash.PlayMuzzle();
        Shooting();
        yield return new WaitForSeconds(framesPerSecond);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[2];
        yield return new WaitForSeconds(framesPerSecond);

        // A shell is spawned on every shot, with no shellsOut guard.
        UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);

        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[0];

        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
        isAttacking = false;

    }

    /// <summary>
    /// Casts five pellet rays from the main camera. Each direction is camera forward plus a random
    /// offset: x and z each in ±spreadFactor, and y in half that range. With spreadFactor 0.15, a
    /// pellet can deviate up to 0.15 on x and z and 0.075 on y.
    /// </summary>
    public virtual void Shooting()
    {
        Transform cameraTransform = Camera.main.transform;
        RaycastHit[] hitPoints = new RaycastHit[5];
        Vector3[] directions = new Vector3[5];

        for (int i = 0; i < directions.Length; i++)
        {
            directions[i] = cameraTransform.forward;
            directions[i].x += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
            directions[i].z += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
            directions[i].y += UnityEngine.Random.Range(-spreadFactor / 2, spreadFactor / 2);
        }

        for (int i = 0; i < hitPoints.Length; i++)
        {
            // Each ray reaches up to 1000 units and only hits layers in layerMask. A miss leaves
            // that slot's collider null, and the check below skips it.
            Physics.Raycast(cameraTransform.position, directions[i], out hitPoints[i], 1000, layerMask);
            if (!RuntimeServices.EqualityOperator(hitPoints[i], null) && hitPoints[i].collider != null)
            {
                // Colliders tagged Shield take no damage, but still get the blood effect and the
                // knockback below.
                if (hitPoints[i].collider.tag != "Shield")
                    hitPoints[i].collider.SendMessageUpwards("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
                bloodManager.InstantiateBloodRaycast(hitPoints[i], false);
                if (hitPoints[i].rigidbody != null)
                {
                    // The vector points from the hit object to the gun. Normalising it and
                    // multiplying by -knockbackForce gives a push of knockbackForce (300 by
                    // default) directly away from the shooter.
                    Vector3 direction = transform.position - hitPoints[i].transform.position;
                    hitPoints[i].rigidbody.AddForce(direction.normalized * -knockbackForce);
                }

            }
        }
    }

    /// <summary>
    /// Single-ray shot along camera forward with no spread. Damage is drawn from Random.Range(15,
    /// 25), whose integer form excludes the upper bound, so the result is 15 to 24.
    /// </summary>
    public virtual void ShootingSlug()
    {
        Transform cameraTransform = Camera.main.transform;
        Damage = UnityEngine.Random.Range(15, 25);
        RaycastHit hitPoint = default(RaycastHit);
        Vector3 direction = cameraTransform.forward;

        Physics.Raycast(cameraTransform.position, direction, out hitPoint, 1000, layerMask);
        if (!RuntimeServices.EqualityOperator(hitPoint, null) && hitPoint.collider != null)
        {
            if (hitPoint.collider.tag == "Enemy" && Damage >= 28)
                hitPoint.collider.SendMessageUpwards("ApplyExplosiveDamage", Damage, SendMessageOptions.DontRequireReceiver);
            // Unlike Shooting, this sends ApplyDamage whatever the collider's tag.
            hitPoint.collider.SendMessageUpwards("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
            bloodManager.InstantiateBloodRaycast(hitPoint, false);
            if (hitPoint.rigidbody != null)
            {
                // The knockback uses the same away-from-shooter push as the pellets, applied once.
                Vector3 direction2 = transform.position - hitPoint.transform.position;
                hitPoint.rigidbody.AddForce(direction2.normalized * -knockbackForce);
            }

        }
    }

    /// <summary>
    /// Started by OnEnable when a shot was interrupted. After 0.1 s, and only if the weapons parent
    /// is active, it replays the remaining reload frames for the current tier, then restores
    /// shotgunCanShoot and clears the flags.
    /// </summary>
    public virtual IEnumerator ReloadAfterSwitch()
    {
        yield return new WaitForSeconds(0.1f);
        if (weapons.activeSelf)
        {
            // Tier 1 replays the slug reload from frame 4, skipping ejection if shellsOut shows it
            // already happened.
            if (upgradesManager.getShotgunUpgrade() == 1)
            {
                if (!shellsOut)
                {
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[4];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[5];
                    audioSource.PlayOneShot(audioReload0);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[6];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[7];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[8];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[9];
                    UnityEngine.Object.Instantiate(shellSlugParticle, transform.position, transform.rotation);
                    shellsOut = true;
                }

                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[10];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[11];
                audioSource.PlayOneShot(audioReload1);
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[12];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[13];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[14];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[15];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[16];

                if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
                    SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
                shellsOut = false;
                isAttacking = false;
            }

            // Tier 0 replays the base reload frames 4 to 16 with the same shellsOut guard. It
            // always uses weaponSprites, even when the Downfall flag is set.
            if (upgradesManager.getShotgunUpgrade() == 0)
            {
                if (!shellsOut)
                {
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[4];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[5];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[6];
                    audioSource.PlayOneShot(audioReload0);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[7];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[8];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[9];
                    yield return new WaitForSeconds(framesPerSecond);
                    ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[10];
                    yield return new WaitForSeconds(framesPerSecond);
                    UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
                    shellsOut = true;
                }

                audioSource.PlayOneShot(audioReload1);
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[11];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[12];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[13];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[14];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[15];
                yield return new WaitForSeconds(framesPerSecond);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[16];

                if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
                    SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
                shellsOut = false;
                isAttacking = false;
            }

            // Tier 2 has no reload to finish, so only the flags are cleared. shotgunCanShoot is
            // then left to EnableTheGun.
            if (upgradesManager.getShotgunUpgrade() == 2)
            {
                isAttacking = false;
                shellsOut = false;
            }

        }
    }

    /// <summary>
    /// Runs each time the shotgun becomes active. It blocks firing first, then either resumes an
    /// interrupted reload or schedules EnableTheGun, and also plays the shared draw animation.
    /// </summary>
    public virtual void OnEnable()
    {
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        // isAttacking being true here means a firing coroutine stopped before its last line, so
        // its reload is finished instead.
        if (isAttacking)
        {
            if (weapons.activeSelf)
                StartCoroutine(ReloadAfterSwitch());
        }
        else
        {
            StartCoroutine(EnableTheGun());
        }
        muzzleflash.ResetMuzzle();
        ((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
        StartCoroutine(EnableTheGun());
    }

    /// <summary>
    /// After a 0.25 s draw delay, sets shotgunCanShoot to whether any ammo is left. For example, 0
    /// shells gives false and 4 shells gives true.
    /// </summary>
    public virtual IEnumerator EnableTheGun()
    {
        yield return new WaitForSeconds(0.25f);
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo <= 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
        if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
    }

    public virtual void Main()
    {
    }
}
