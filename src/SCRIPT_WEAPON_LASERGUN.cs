/*
 * Drives a laser weapon. Each frame it mirrors the shared railgun ammo counters in
 * SCRIPT_PLAYER_SYSTEM onto the ammo bar and text, loops an idle sprite animation, and starts a
 * firing coroutine while Shoot is held and no pause, wait timer or menu blocks it. The firing
 * coroutines clear the static railgunCanShoot flag for the length of a shot, spawn a projectile
 * and spend ammo unless god mode is on. Upgrade levels 0 and 2 choose the sprites, projectile,
 * sound and timing, while level 1 enables the railgun component and disables this one. OnEnable
 * plays the draw animation and re-arms firing after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine.UI;
[Serializable]
public class SCRIPT_WEAPON_LASERGUN : MonoBehaviour
{
    public Sprite[] weaponSpritesIdle;
    public Sprite[] weaponSprites;
    public Sprite[] weaponSpritesUpgrade2Idle;
    public Sprite[] weaponSpritesUpgrade2;
    public float framesPerSecond = 0.029999999f;
    public Rigidbody projectile;
    public Rigidbody projectileUpgrade;
    public int projectileSpeed = 5;
    public Transform projectileOrigin;
    public Text ammoValue;
    public Slider ammoBar;
    public AudioSource audioSource;
    public AudioClip audioShoot;
    public AudioClip audioShoot2;
    public SCRIPT_MUZZLEFLASH muzzleflash;
    public float rateOfFire = 0.3f;
    public bool isAttacking;
    public float spreadFactor = 0.02f;
    public SCRIPT_WEAPON_RAILGUN railgun;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;
    public void Update()
    {
        // The rest of this Update still runs for the current frame, because nothing returns after
        // the component disables itself.
        if (this.upgradesManager.getLaserUpgrade() == 1)
        {
            this.railgun.enabled = true;
            this.enabled = false;
        }
        this.ammoBar.value = (float)SCRIPT_PLAYER_SYSTEM.railgunAmmo;
        this.ammoBar.maxValue = (float)SCRIPT_PLAYER_SYSTEM.railgunAmmoMax;
        // Builds the counter text, so 7 ammo out of 20 shows as "7/20".
        this.ammoValue.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.railgunAmmo), "/"), SCRIPT_PLAYER_SYSTEM.railgunAmmoMax);
        if (this.upgradesManager.getLaserUpgrade() == 0)
        {
            // These values are reset every frame. framesPerSecond is used as the wait in seconds
            // between shot sprites.
            this.rateOfFire = 0.05f;
            this.framesPerSecond = 0.05f;
            if (!this.isAttacking)
            {
                // Steps through the idle sprites at 15 per second. For example, at 2.1 s with 4
                // sprites, 31.5 % 4 = 3.5, which truncates to frame 3.
                int frame = (int)(Time.time * 15f % (float)this.weaponSpritesIdle.Length);
                ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSpritesIdle[frame];
            }
        }
        if (this.upgradesManager.getLaserUpgrade() == 2)
        {
            this.rateOfFire = 0.02f;
            this.framesPerSecond = 0.02f;
            if (!this.isAttacking)
            {
                int frame = (int)(Time.time * 15f % (float)this.weaponSpritesUpgrade2Idle.Length);
                ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSpritesUpgrade2Idle[frame];
            }
        }
        // Holding Shoot does not stack coroutines, because each coroutine clears railgunCanShoot
        // before its first yield, so the next frame fails this check.
        if (SCRIPT_PLAYER_SYSTEM.railgunCanShoot && hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !SCRIPT_PLAYER_SYSTEM.paused && !this.spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !this.roadmapManager.getRoadmapOpened() && !this.upgradesManager.getUpgradesOpened())
        {
            if (this.upgradesManager.getLaserUpgrade() == 0)
            {
                this.StartCoroutine(this.MainFunction());
            }
            if (this.upgradesManager.getLaserUpgrade() == 2)
            {
                this.StartCoroutine(this.MainFunctionUpgrade());
            }
        }
        // Uses GetKeyDown, so the weapon switch on empty needs a fresh press. It happens only when
        // the saved toggle is 1.
        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !this.isAttacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
        {
            this.weaponSwitch.findNextWeapon();
        }
    }
    public IEnumerator MainFunction()
    {
        this.isAttacking = true;
        // Must be cleared here, synchronously, so that Update cannot start a second shot on the
        // next frame.
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;
        this.Shooting();
        if (!SCRIPT_PLAYER_SYSTEM.god)
        {
            SCRIPT_PLAYER_SYSTEM.railgunAmmo--;
        }
        this.audioSource.PlayOneShot(this.audioShoot);
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSprites[0];
        this.muzzleflash.PlayMuzzle();
        // At level 0 the three waits of 0.05 s make each shot last 0.15 s before it can re-arm.
        yield return new WaitForSeconds(this.framesPerSecond);
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSprites[1];
        yield return new WaitForSeconds(this.framesPerSecond);
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSprites[2];
        yield return new WaitForSeconds(this.framesPerSecond);
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSprites[3];
        // At zero ammo the flag stays false, so holding Shoot fires nothing more and the
        // empty-weapon switch in Update can take over.
        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo > 0)
        {
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = true;
        }
        this.isAttacking = false;
    }
    public IEnumerator MainFunctionUpgrade()
    {
        this.isAttacking = true;
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;
        this.ShootingUpgrade();
        if (!SCRIPT_PLAYER_SYSTEM.god)
        {
            SCRIPT_PLAYER_SYSTEM.railgunAmmo--;
        }
        this.audioSource.PlayOneShot(this.audioShoot2);
        this.muzzleflash.PlayMuzzle();
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = this.weaponSpritesUpgrade2[0];
        // At level 2 the single shot sprite is held for 6 × 0.02 = 0.12 s.
        yield return new WaitForSeconds(this.framesPerSecond * 6f);
        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo > 0)
        {
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = true;
        }
        this.isAttacking = false;
    }
    public void Shooting()
    {
        Rigidbody rigidbody = null;
        rigidbody = (UnityEngine.Object.Instantiate(this.projectile, this.projectileOrigin.position, this.projectileOrigin.rotation) as Rigidbody);
        // The projectile leaves the origin's forward axis at projectileSpeed, which is 5 units per
        // second by default.
        rigidbody.velocity = this.projectileOrigin.forward * (float)this.projectileSpeed;
    }
    public void ShootingUpgrade()
    {
        Rigidbody rigidbody = null;
        rigidbody = (UnityEngine.Object.Instantiate(this.projectileUpgrade, this.projectileOrigin.position, this.projectileOrigin.rotation) as Rigidbody);
        rigidbody.velocity = this.projectileOrigin.forward * (float)this.projectileSpeed;
    }
    public void OnEnable()
    {
        this.isAttacking = false;
        this.muzzleflash.ResetMuzzle();
        // Blocks firing while the draw animation plays. EnableTheGun restores the flag 0.25 s
        // later.
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;
        ((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
        this.StartCoroutine(this.EnableTheGun());
    }
    public IEnumerator EnableTheGun()
    {
        yield return new WaitForSeconds(0.25f);
        // Together with the next check, this sets the flag to whether any ammo remains after the
        // draw delay.
        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo <= 0)
        {
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;
        }
        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo > 0)
        {
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = true;
        }
    }
}
