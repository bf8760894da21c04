/*
 * Runs a two-muzzle weapon: each physics tick it refreshes the ammo HUD and, when the shoot input
 * and shared player state allow it, starts a coroutine that fires a two-shot burst with sprite
 * frames, shell particles, muzzle flash and sound. Each shot is a jittered raycast from the main
 * camera that sends damage, spawns blood and pushes rigidbodies. The static flag smgCanShoot gates
 * firing: it is cleared while a burst runs and on enable, then restored when the burst ends or
 * after a short draw delay.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class SCRIPT_WEAPON_SMG_AKIMBO : MonoBehaviour
{
	[Header("Particles")]
	public SCRIPT_BLOOD_MANAGER bloodManager;
	public GameObject shellParticle;
	public Transform ShellOrigin1;
	public Transform ShellOrigin2;

	[Header("Sprites")]
	public Sprite[] sprites;

	[Header("Audio")]
	public AudioSource audioSource;
	public AudioClip[] pistolSound;

	[Header("HUD")]
	public Text ammoValue;
	public Slider ammoBar;

	[Header("Gun Properties")]
	public SCRIPT_MUZZLEFLASH muzzleflash;
	public bool canShoot;
	public float spreadFactor = 0.02F;
	public float rateOfFire = 0.01F;
	public int knockbackForce = 200;
	public LayerMask layermask;
	private bool isAttacking;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;

	public virtual void FixedUpdate ()
	{
		ammoBar.value = SCRIPT_PLAYER_SYSTEM.smgAmmo;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.smgAmmoMax;
		ammoValue.text = string.Empty + SCRIPT_PLAYER_SYSTEM.smgAmmo + "/" + SCRIPT_PLAYER_SYSTEM.smgAmmoMax;
		// Firing needs Shoot held, no positive waitTimer, smgCanShoot set, ammo above zero, no
		// pause, and no spells, stats, roadmap or upgrades panel open.
		if ((hardInput.GetKey("Shoot") != 0 && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && SCRIPT_PLAYER_SYSTEM.smgCanShoot && SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && !SCRIPT_PLAYER_SYSTEM.paused && !(bool) spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !(bool) roadmapManager.getRoadmapOpened() && !(bool) upgradesManager.getUpgradesOpened()))
		{
			StartCoroutine(MainFunction());
		}
		// With no ammo, only a fresh press switches weapon, and only when no burst is running and
		// the saved ToggleChangeWeaponOnEmpty preference is 1.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo == 0 && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
			weaponSwitch.findNextWeapon();
	}

	public virtual IEnumerator MainFunction()
	{
		isAttacking = true;
		// One clip is picked per burst and reused for both shots.
		AudioClip randomPistol = pistolSound[UnityEngine.Random.Range(0, pistolSound.Length)];
		// Cleared here and set again only when the burst ends, so FixedUpdate cannot start
		// a second burst while one is running.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[1];
		Instantiate(shellParticle, ShellOrigin1.position, ShellOrigin1.rotation);
		Shooting();
		// In god mode, or with no ammo left after the first shot, the burst stops early.
		if (SCRIPT_PLAYER_SYSTEM.god || !(SCRIPT_PLAYER_SYSTEM.smgAmmo > 0))
		{
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[2];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[0];
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
			isAttacking = false;
			yield break;
		}
		else
			SCRIPT_PLAYER_SYSTEM.smgAmmo--;
		// Flash and sound play only on the path where a round was spent.
		muzzleflash.PlayMuzzle();
		audioSource.pitch = UnityEngine.Random.Range(0.9F, 1.1F);
		audioSource.PlayOneShot(randomPistol);
		// A full burst waits five times, so with rateOfFire 0.01 it lasts at least 0.05 seconds
		// before smgCanShoot is restored.
		yield return new WaitForSeconds(rateOfFire);
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[2];
		yield return new WaitForSeconds(rateOfFire);
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[3];
		Instantiate(shellParticle, ShellOrigin2.position, ShellOrigin2.rotation);
		// With ammo 1, the first shot drops ammo to 0, this second raycast still fires, and then
		// the early-exit branch runs without a further decrement.
		Shooting();
		if (SCRIPT_PLAYER_SYSTEM.god || !(SCRIPT_PLAYER_SYSTEM.smgAmmo > 0))
		{
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[4];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[0];
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
			isAttacking = false;
			yield break;
		}
		else
			SCRIPT_PLAYER_SYSTEM.smgAmmo--;
		yield return new WaitForSeconds(rateOfFire);
		muzzleflash.PlayMuzzle();
		audioSource.pitch = UnityEngine.Random.Range(0.9F, 1.1F);
		audioSource.PlayOneShot(randomPistol);
		yield return new WaitForSeconds(rateOfFire);
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[4];
		yield return new WaitForSeconds(rateOfFire);
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[0];
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
		isAttacking = false;
	}

	public virtual void Shooting()
	{
		// The upper bound is exclusive for integers, so damage is 3 or 4.
		int damageLocal = UnityEngine.Random.Range(3, 5);
		Transform camTrans = Camera.main.transform;
		RaycastHit hit = new RaycastHit();
		var direct = camTrans.forward;
		// Jitter is added per axis to the unnormalized forward vector, so each component moves by
		// up to ±spreadFactor.
		direct.x += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
		direct.y += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
		direct.z += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
		// The bool result is ignored; a miss is detected below through a null collider.
		Physics.Raycast(camTrans.position, direct, out hit, 1000, layermask);
		if (!RuntimeServices.EqualityOperator(hit, null) && hit.collider != null)
		{
			// Shield-tagged colliders still get blood and knockback but no damage, and a target
			// without an ApplyDamage handler raises no error.
			if (hit.collider.tag != "Shield")
				hit.collider.SendMessageUpwards("ApplyDamage", damageLocal, SendMessageOptions.DontRequireReceiver);
			bloodManager.InstantiateBloodRaycast(hit, false);
			if (hit.rigidbody != null)
			{
				var direction = gameObject.transform.position - hit.transform.position;
				// direction points from the hit toward the weapon, so the negative force pushes
				// the body away.
				hit.rigidbody.AddForce(direction.normalized * -knockbackForce);
			}
		}
	}

	public virtual void OnEnable()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		isAttacking = false;
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = sprites[0];
		muzzleflash.ResetMuzzle();
		// Firing stays blocked during the draw animation until EnableTheGun runs.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		((Animation) GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
		StartCoroutine(EnableTheGun());
	}

	public virtual IEnumerator EnableTheGun()
	{
		yield return new WaitForSeconds(0.25F);
		// After the 0.25 second delay, firing is enabled only if ammo is positive.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0)
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo > 0)
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
	}

	public virtual void Main()
	{
	}
}
