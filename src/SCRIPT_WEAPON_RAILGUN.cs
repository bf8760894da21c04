/*
 * A railgun weapon that refreshes its ammo HUD every frame from static player-system state and,
 * while the shoot key is held and no pause, wait timer or menu blocks it, starts a firing
 * coroutine. The coroutine spends ammo, clears the shared railgunCanShoot flag so no second shot
 * starts, runs the hitscan in Shooting and steps through shoot and reload sprites before setting
 * the flag again. Shooting casts a ray from the main camera and, unless the first hit is tagged
 * Wall or Map, chains up to four more rays forward from each hit point, with damage falling at
 * each hop. On enable, the gun resets its visuals and allows shooting again after a short delay,
 * but only if it has ammo.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_WEAPON_RAILGUN : MonoBehaviour
{
    [Header("Particles")]
    public SCRIPT_BLOOD_MANAGER bloodManager;
    public GameObject hitSparks;

    [Header("Sprites")]
    public Sprite[] spritesShoot;
    public Sprite[] spritesReload;
    public Sprite spriteIdle;

    [Header("Audio")]
    public AudioSource audioSource;
    public AudioClip[] shootSound;

    [Header("HUD")]
    public Text ammoValue;
    public Slider ammoBar;

    [Header("Gun Properties")]
    public SCRIPT_RAIL_DECREASE railFlash;
    public SCRIPT_MUZZLEFLASH muzzleflash;
    public Transform origin;
    public LineRenderer rail;
    public bool canShoot;
    /// <summary>
    /// Delay between animation frames in MainFunction. The firing cycle waits 15 times, so one
    /// cycle takes at least 15 × rateOfFire seconds.
    /// </summary>
    public float rateOfFire;
    public float spreadFactor;
    /// <summary>
    /// Magnitude of the push applied to each hit rigidbody, directed away from this weapon.
    /// </summary>
    public int knockbackForce;
    public LayerMask layermask;
    /// <summary>
    /// True while a firing cycle runs, so Update does not overwrite the animation frames with the
    /// idle sprite.
    /// </summary>
    private bool attacking;
    /// <summary>
    /// Set only when the first hit is neither Wall nor Map. It gates all later hops.
    /// </summary>
    private bool hasPenetrated;

    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;

    /// <summary>
    /// These are code defaults. Unity's serialization replaces them with any values saved on the
    /// component.
    /// </summary>
    public SCRIPT_WEAPON_RAILGUN()
    {
        rateOfFire = 0.01f;
        spreadFactor = 0.02f;
        knockbackForce = 600;
    }

    public virtual void Update()
    {
        // Refreshed every frame so the HUD follows ammo changes made anywhere through the static
        // fields.
        ammoBar.value = SCRIPT_PLAYER_SYSTEM.railgunAmmo;
        ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.railgunAmmoMax;
        ammoValue.text =
            string.Empty + SCRIPT_PLAYER_SYSTEM.railgunAmmo + "/" + SCRIPT_PLAYER_SYSTEM.railgunAmmoMax;

        if (!attacking)
            ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteIdle;

        // GetKey fires on a held key, so holding Shoot repeats shots. A second shot cannot start
        // mid-cycle, because MainFunction clears railgunCanShoot before its first yield, and
        // StartCoroutine runs that code within this same call.
        if (
            hardInput.GetKey("Shoot") != 0
            && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0)
            && SCRIPT_PLAYER_SYSTEM.railgunCanShoot
            && SCRIPT_PLAYER_SYSTEM.railgunAmmo > 0
            && !SCRIPT_PLAYER_SYSTEM.paused
            && !spellsManager.getSpellsOpened()
            && !SCRIPT_PLAYER_SYSTEM.statsOpened
            && !roadmapManager.getRoadmapOpened()
            && !upgradesManager.getUpgradesOpened()
        )
        {
            StartCoroutine(MainFunction());
        }

        // With the preference set to 1, pressing Shoot while ammo is exactly zero moves to the
        // next weapon. Holding the key does not trigger this.
        if (
            SCRIPT_PLAYER_SYSTEM.railgunAmmo == 0
            && hardInput.GetKeyDown("Shoot")
            && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0)
            && !attacking
            && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1
        )
            weaponSwitch.findNextWeapon();
    }

    public virtual IEnumerator MainFunction()
    {
        attacking = true;
        var audio = GetComponent<AudioSource>();
        // The integer Range excludes its upper bound, so any index from 0 to Length - 1 can be
        // picked.
        var randomSound = shootSound[UnityEngine.Random.Range(0, shootSound.Length)];
        // The beam is drawn from the muzzle origin, while the rays themselves start at the camera.
        rail.SetPosition(0, origin.position);
        muzzleflash.PlayMuzzle();
        railFlash.PlayRail();
        audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;

        // Each shot costs 7 ammo unless god mode is on.
        if (!SCRIPT_PLAYER_SYSTEM.god)
            SCRIPT_PLAYER_SYSTEM.railgunAmmo -= 7;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesShoot[0];
        Shooting();
        audioSource.PlayOneShot(randomSound);
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesShoot[1];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesShoot[2];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesShoot[3];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[0];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[1];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[2];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[3];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[4];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[5];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[6];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[7];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[8];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spritesReload[9];
        yield return new WaitForSeconds(rateOfFire);
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteIdle;
        yield return new WaitForSeconds(rateOfFire);
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = true;
        attacking = false;
    }

    public virtual void Shooting()
    {
        // Resetting to two points drops extra segments left over from a longer beam on the
        // previous shot.
        rail.positionCount = 2;
        hasPenetrated = false;

        // The integer Range gives 50 to 59, since the upper bound is excluded.
        var damage = UnityEngine.Random.Range(50, 60);

        Transform bulletOrigin = Camera.main.transform;

        // The hits start as default structs with no collider. A hop that was never cast, or that
        // missed, therefore fails the collider checks below.
        RaycastHit shot;
        shot = default;
        RaycastHit shot1;
        shot1 = default;
        RaycastHit shot2;
        shot2 = default;
        RaycastHit shot3;
        shot3 = default;
        RaycastHit shot4;
        shot4 = default;

        var forward = bulletOrigin.forward;
        // The ray reaches up to 1000 units and hits only layers in layermask.
        Physics.Raycast(bulletOrigin.position, forward, out shot, 1000, layermask);

        if (!RuntimeServices.EqualityOperator(shot, null) && shot.collider != null)
        {
            rail.SetPosition(1, shot.point);
            shot.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            // Each hop deals 5 less than the one before it. For example, 57 gives 57, 52, 47, 42
            // and then 37 on the fifth hit.
            damage -= 5;
            Instantiate(hitSparks, shot.point, Quaternion.FromToRotation(Vector3.up, shot.normal));
            bloodManager.InstantiateBloodRaycast(shot, false);
            // Wall and Map stop the beam at the first hit. Any other tag lets the ray continue
            // from the hit point along the same forward direction.
            if (shot.collider.tag != "Wall" && shot.collider.tag != "Map")
            {
                Physics.Raycast(shot.point, forward, out shot1, 1000, layermask);
                hasPenetrated = true;
            }

            if (shot.rigidbody != null)
            {
                // This vector points from the target to the weapon. Negating it pushes the target
                // away from the player.
                var direction = transform.position - shot.transform.position;
                shot.rigidbody.AddForce(direction.normalized * -knockbackForce);
            }
        }

        // Penetration...
        if (hasPenetrated)
        {
            // Later hops do not check tags, so after the first penetration a wall still passes the
            // beam on. Each hop casts the next ray only if it hit something.
            if (!RuntimeServices.EqualityOperator(shot1, null) && shot1.collider != null)
            {
                // The point count grows by one per successful hop, so the beam draws a polyline of
                // up to 6 points.
                rail.positionCount = 3;
                rail.SetPosition(2, shot1.point);
                shot1.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                damage -= 5;
                Instantiate(hitSparks, shot1.point, Quaternion.FromToRotation(Vector3.up, shot1.normal));
                bloodManager.InstantiateBloodRaycast(shot1, false);
                Physics.Raycast(shot1.point, forward, out shot2, 1000, layermask);

                if (shot1.rigidbody != null)
                {
                    var direction = transform.position - shot1.transform.position;
                    shot1.rigidbody.AddForce(direction.normalized * -knockbackForce);
                }
            }

            if (!RuntimeServices.EqualityOperator(shot2, null) && shot2.collider != null)
            {
                rail.positionCount = 4;
                rail.SetPosition(3, shot2.point);
                shot2.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                damage -= 5;
                Instantiate(hitSparks, shot2.point, Quaternion.FromToRotation(Vector3.up, shot2.normal));
                bloodManager.InstantiateBloodRaycast(shot2, false);
                Physics.Raycast(shot2.point, forward, out shot3, 1000, layermask);

                if (shot2.rigidbody != null)
                {
                    var direction = transform.position - shot2.transform.position;
                    shot2.rigidbody.AddForce(direction.normalized * -knockbackForce);
                }
            }

            if (!RuntimeServices.EqualityOperator(shot3, null) && shot3.collider != null)
            {
                rail.positionCount = 5;
                rail.SetPosition(4, shot3.point);
                shot3.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                damage -= 5;
                Instantiate(hitSparks, shot3.point, Quaternion.FromToRotation(Vector3.up, shot3.normal));
                bloodManager.InstantiateBloodRaycast(shot3, false);
                Physics.Raycast(shot3.point, forward, out shot4, 1000, layermask);

                if (shot3.rigidbody != null)
                {
                    var direction = transform.position - shot3.transform.position;
                    shot3.rigidbody.AddForce(direction.normalized * -knockbackForce);
                }
            }

            // The last hop casts no further ray, so one shot damages at most five hits.
            if (!RuntimeServices.EqualityOperator(shot4, null) && shot4.collider != null)
            {
                rail.positionCount = 6;
                rail.SetPosition(5, shot4.point);
                shot4.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                Instantiate(hitSparks, shot4.point, Quaternion.FromToRotation(Vector3.up, shot4.normal));
                bloodManager.InstantiateBloodRaycast(shot4, false);

                if (shot4.rigidbody != null)
                {
                    var direction = transform.position - shot4.transform.position;
                    shot4.rigidbody.AddForce(direction.normalized * -knockbackForce);
                }
            }
        }
    }

    public virtual void OnEnable()
    {
        attacking = false;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteIdle;
        // Shooting stays locked until EnableTheGun runs.
        SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;
        muzzleflash.ResetMuzzle();
        railFlash.ResetRail();
        (
            (Animation)
                GameObject.Find("WEAPONS").GetComponent(typeof(Animation))
        ).Play("drawWeapon");
        StartCoroutine(EnableTheGun());
    }

    /// <summary>
    /// After 0.25 seconds, this allows shooting only if ammo is above zero. Otherwise the lock
    /// stays in place.
    /// </summary>
    public virtual IEnumerator EnableTheGun()
    {
        yield return new WaitForSeconds(0.25f);

        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo <= 0)
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = false;

        if (SCRIPT_PLAYER_SYSTEM.railgunAmmo > 0)
            SCRIPT_PLAYER_SYSTEM.railgunCanShoot = true;
    }

    public virtual void Main() { }
}
