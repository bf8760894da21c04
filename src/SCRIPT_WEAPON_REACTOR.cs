/*
 * Runs a charge-up weapon. Each frame it copies the shared chain-reactor ammo into the HUD. On a
 * Shoot press, when every gate passes, it starts a coroutine that steps through a sprite
 * animation, fires one rigidbody projectile partway through and spends one round. Firing state
 * lives in static fields on SCRIPT_PLAYER_SYSTEM, and the coroutine clears chainReactorCanShoot at
 * its start and sets it again at its end. The local attacking flag keeps a second coroutine from
 * starting while one runs. Enabling the object resets this state, plays the draw animation and
 * re-arms firing after a quarter second, but only if ammo remains.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using INPUT = UnityEngine.Input;
[System.Serializable]
public class SCRIPT_WEAPON_REACTOR : MonoBehaviour
{
    [Header("Particles")]
    public SCRIPT_BLOOD_MANAGER bloodManager;

    [Header("Sprites")]
    public Sprite[] spritesShoot;

    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip[] shootSound;

    [Header("HUD")]
    public Text ammoValue;
    public Slider ammoBar;

    [Header("Gun Properties")]
    public SCRIPT_MUZZLEFLASH muzzleflash;
    public Light chargingLight;
    public Rigidbody projectile;
    public Transform projectileOrigin;
    public float projectileSpeed = 15f;
    public bool canShoot;
    public float rateOfFire = 0.01f;
    private bool attacking;
    bool hasPenetrated;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;

    public virtual void Update()
    {
        // Unity's Slider clamps value to its current range, so if the maximum grew this frame the
        // value may show clamped until the next Update.
        ammoBar.value = (float)SCRIPT_PLAYER_SYSTEM.chainReactorAmmo;
        ammoBar.maxValue = (float)SCRIPT_PLAYER_SYSTEM.chainReactorAmmoMax;
        // The leading empty string makes the sum a string concatenation, so 3 rounds of 10 shows
        // as "3/10".
        ammoValue.text = string.Empty+ SCRIPT_PLAYER_SYSTEM.chainReactorAmmo+"/"+ SCRIPT_PLAYER_SYSTEM.chainReactorAmmoMax;
        // While idle, frame 0 is forced every frame, so the last shot frame (index 37) stays
        // visible only until the Update after the coroutine ends.
        if(!attacking){
            GetComponent<SpriteRenderer>().sprite = spritesShoot[0];
        }
        // GetKeyDown is true only on the press frame, so holding Shoot fires once. Every listed
        // condition must hold: no wait timer, not mid-shot, firing armed, ammo left, not paused,
        // and no spells, stats, roadmap or upgrades screen open.
        if(hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !attacking && SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot && SCRIPT_PLAYER_SYSTEM.chainReactorAmmo > 0 && !SCRIPT_PLAYER_SYSTEM.paused
        && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
        {
            StartCoroutine(MainFunction());
        }
        // With an empty magazine and the stored setting equal to 1, the press switches to another
        // weapon instead of firing. This branch does not check the pause or menu flags.
        if(SCRIPT_PLAYER_SYSTEM.chainReactorAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !attacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty")==1){
          weaponSwitch.findNextWeapon();
        }
    }

    /// <summary>
    /// There are 23 waits of rateOfFire before the shot and 15 after it, and indexes 0 through 37
    /// are used, so spritesShoot needs at least 38 sprites. At 0.01 the shot comes after at least
    /// 0.23 s, since each wait ends on a frame.
    /// </summary>
    public virtual IEnumerator MainFunction()
    {
        attacking = true;
        AudioSource audio = GetComponent<AudioSource>();
        AudioClip randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
        audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        // Together with attacking, this keeps Update from starting another shot until the last
        // frame below.
        SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot = false;

        chargingLight.enabled = true;
        audioSource.PlayOneShot(randomSound);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[0];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[1];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[2];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[3];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[4];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[5];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[6];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[7];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[8];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[9];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[10];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[11];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[12];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[13];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[14];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[15];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[16];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[17];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[18];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[19];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[20];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[21];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[22];
        yield return new WaitForSeconds(rateOfFire);
        chargingLight.enabled = false;
        // The projectile, the muzzle flash and the ammo cost all happen after the charge frames.
        // In god mode the count is left unchanged.
        Shooting();
        muzzleflash.PlayMuzzle();
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.chainReactorAmmo--;
        GetComponent<SpriteRenderer>().sprite = spritesShoot[23];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[24];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[25];
        yield return new WaitForSeconds(rateOfFire);
        // This extra wait holds frame 25 for two intervals.
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[26];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[27];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[28];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[29];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[30];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[31];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[32];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[33];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[34];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[35];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[36];
        yield return new WaitForSeconds(rateOfFire);
        GetComponent<SpriteRenderer>().sprite = spritesShoot[37];
        // Firing is re-armed only here. If the object is disabled mid-shot, Unity stops the
        // coroutine before it reaches this line, which is why OnEnable resets attacking and the
        // sprite itself.
        SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot = true;
        attacking = false;
    }

    public virtual void Shooting()
    {
        Rigidbody bulletInstance;
        // Instantiate clones the projectile's GameObject at the origin's pose, then the velocity
        // sends it along the origin's forward axis, at 15 units per second by default.
        bulletInstance = Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation);
        bulletInstance.velocity = projectileOrigin.forward * projectileSpeed;
    }

    public virtual void OnEnable()
    {
        // This clears a flag a stopped coroutine may have left true, which would otherwise block
        // Update from ever firing again.
        attacking = false;
        GetComponent<SpriteRenderer>().sprite = spritesShoot[0];
        // Firing stays blocked during the draw animation until EnableTheGun decides after its
        // delay.
        SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot = false;
        chargingLight.enabled = false;
        muzzleflash.ResetMuzzle();
        // The lookup is by name on every enable and expects an object named WEAPONS with an
        // Animation holding a clip called drawWeapon.
        GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");
        StartCoroutine(EnableTheGun());
    }

    public virtual IEnumerator EnableTheGun()
    {
        yield return new WaitForSeconds(0.25f);
        // Ammo is checked after the wait, so rounds gained during the draw count. At zero or below
        // the weapon stays unarmed, and above zero it is armed.
        if (SCRIPT_PLAYER_SYSTEM.chainReactorAmmo <= 0)
            SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot = false;
        if (SCRIPT_PLAYER_SYSTEM.chainReactorAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.chainReactorCanShoot = true;
    }
    public virtual void Main()
    {
    }
}
