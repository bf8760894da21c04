/*
 * Drives a player weapon that, while the Shoot input is held, fires either a randomized hitscan
 * ray or, at upgrade level 2, a spawned nail projectile. It also keeps the ammo text and bar in
 * step with the stored counts. Update checks input and menu state each frame and starts a firing
 * coroutine. That coroutine calls Shooting, spends one round, plays sound and flash, and steps
 * through a three-frame sprite sequence. State is shared through static SCRIPT_PLAYER_SYSTEM
 * fields: smgAmmo limits shots, and smgCanShoot is cleared during each shot and restored at its
 * end, which sets the fire rate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[Serializable]
public class SCRIPT_WEAPON_SMG : MonoBehaviour
{
	[Header("Particles")]
	public Transform nailsOrigin;

	public GameObject projectileNails;

	public SCRIPT_BLOOD_MANAGER bloodManager;

	public GameObject shellParticle;

	[Header("Sprites")]
	public Sprite[] sprite1;

	public Sprite[] sprite2;

	public Sprite[] sprite3;

	public Sprite[] spriteUpgrade1;

	public Sprite[] spriteUpgrade2;

	public Sprite[] spriteUpgrade3;

	[Header("Audio")]
	public AudioSource audioSource;

	public AudioClip[] pistolSound;

	public AudioClip nailgunSound;

	[Header("HUD")]
	public Text ammoValue;

	public Slider ammoBar;

	[Header("Gun Properties")]
	public SCRIPT_MUZZLEFLASH muzzleflash;

	public bool canShoot;

	/// <summary>
	/// Maximum offset added to each component of the aim direction; see Shooting for how it widens
	/// the spread.
	/// </summary>
	public float spreadFactor = 0.02f;

	/// <summary>
	/// Delay between sprite steps; each shot waits three of these before the next can fire, so the
	/// default gives about 0.03 s or at least three frames.
	/// </summary>
	public float rateOfFire = 0.01f;

	public int knockbackForce = 200;

	public LayerMask layermask;

	/// <summary>
	/// True while a firing coroutine runs; it keeps Update from swapping in the idle sprite or
	/// switching weapons mid-animation.
	/// </summary>
	private bool isAttacking;

	public SCRIPT_MANAGER_ROADMAP roadmapManager;

	public SCRIPT_MANAGER_UPGRADES upgradesManager;

	public SCRIPT_MANAGER_SPELLS spellsManager;

	public SCRIPT_WEAPON_SWITCH weaponSwitch;

	public virtual void Update()
	{
		// Max is assigned after value, so if the new ammo exceeds the old max the slider clamps it
		// for this frame until the next Update.
		ammoBar.value = SCRIPT_PLAYER_SYSTEM.smgAmmo;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.smgAmmoMax;
		ammoValue.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.smgAmmo), "/"), SCRIPT_PLAYER_SYSTEM.smgAmmoMax);
		// Starting a coroutine runs it synchronously up to its first yield, so smgCanShoot is
		// already false before the next frame and holding the button starts only one shot at a
		// time.
		if (hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.smgCanShoot && SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
		{
			// Only upgrade levels 0 and 2 start a shot here.
			if (upgradesManager.getSmgUpgrade() == 0)
			{
				StartCoroutine(MainFunction());
			}
			if (upgradesManager.getSmgUpgrade() == 2)
			{
				StartCoroutine(MainFunctionUpgrade2());
			}
		}
		// Uses GetKeyDown, so an empty gun switches weapons once per press rather than every frame
		// the button is held.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !isAttacking)
		{
			weaponSwitch.findNextWeapon();
		}
		// Restores the idle sprite for the current upgrade level whenever no shot is animating.
		if (upgradesManager.getSmgUpgrade() == 2 && !isAttacking)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade2[2];
		}
		if (upgradesManager.getSmgUpgrade() == 0 && !isAttacking)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[0];
		}
	}

	public virtual IEnumerator MainFunction()
	{
		isAttacking = true;
		// A float in [0,3) chooses one of three sprite sequences. For example, 0.4 plays set 1,
		// 1.7 plays set 2 and 2.9 plays set 3. A value of exactly 1 or 2 matches no branch, so
		// only the unlock at the end runs, in the same frame.
		float animationSelected = Random.Range(0f, 3f);
		AudioClip randomPistol = pistolSound[Random.Range(0, pistolSound.Length)];
		Shooting();
		muzzleflash.PlayMuzzle();
		audioSource.pitch = Random.Range(0.9f, 1.1f);
		audioSource.PlayOneShot(randomPistol);
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		if (!SCRIPT_PLAYER_SYSTEM.god)
		{
			// God mode fires without spending ammo.
			SCRIPT_PLAYER_SYSTEM.smgAmmo--;
		}
		if (!(animationSelected >= 1f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[2];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[0];
			yield return new WaitForSeconds(rateOfFire);
		}
		if (!(animationSelected <= 1f) && !(animationSelected >= 2f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite2[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite2[2];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[0];
			yield return new WaitForSeconds(rateOfFire);
		}
		if (!(animationSelected <= 2f) && !(animationSelected >= 3f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite3[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite3[2];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = sprite1[0];
			yield return new WaitForSeconds(rateOfFire);
		}
		// Reopens firing only after the whole sequence, which is what limits the fire rate.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
		isAttacking = false;
	}

	public virtual IEnumerator MainFunctionUpgrade2()
	{
		isAttacking = true;
		// Same three-way choice as MainFunction, using the upgrade sprite sets.
		float animationSelected = Random.Range(0f, 3f);
		Shooting();
		muzzleflash.PlayMuzzle();
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		if (!SCRIPT_PLAYER_SYSTEM.god)
		{
			SCRIPT_PLAYER_SYSTEM.smgAmmo--;
		}
		audioSource.pitch = Random.Range(0.9f, 1.1f);
		audioSource.PlayOneShot(nailgunSound);
		if (!(animationSelected >= 1f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade1[0];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade1[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade1[2];
			yield return new WaitForSeconds(rateOfFire);
		}
		if (!(animationSelected <= 1f) && !(animationSelected >= 2f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade2[0];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade2[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade2[2];
			yield return new WaitForSeconds(rateOfFire);
		}
		if (!(animationSelected <= 2f) && !(animationSelected >= 3f))
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade3[0];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade3[1];
			yield return new WaitForSeconds(rateOfFire);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteUpgrade3[2];
			yield return new WaitForSeconds(rateOfFire);
		}
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
		isAttacking = false;
	}

	public virtual void Shooting()
	{
		// At upgrade 2 the spawned projectile handles its own hits, so no raycast or damage is
		// applied here.
		if (upgradesManager.getSmgUpgrade() == 2)
		{
			Instantiate(projectileNails, nailsOrigin.position, nailsOrigin.rotation);
			return;
		}
		// The integer overload excludes its upper bound, so this always yields 3.
		int damageLocal = Random.Range(3, 4);
		Transform camTrans = Camera.main.transform;
		RaycastHit raycastHit = default(RaycastHit);
		Vector3 forward = camTrans.forward;
		// Each axis gets an independent offset. With spreadFactor 0.02 a forward of (0,0,1) can
		// become (0.015,-0.01,1.02). The direction need not be normalized for the raycast.
		forward.x += Random.Range(0f - spreadFactor, spreadFactor);
		forward.y += Random.Range(0f - spreadFactor, spreadFactor);
		forward.z += Random.Range(0f - spreadFactor, spreadFactor);
		Physics.Raycast(camTrans.position, forward, out raycastHit, 1000f, layermask);
		if (!RuntimeServices.EqualityOperator(raycastHit, null) && raycastHit.collider != null)
		{
			// Colliders tagged Shield take no damage but still get blood and knockback below.
			if (raycastHit.collider.tag != "Shield")
			{
				raycastHit.collider.SendMessageUpwards("ApplyDamage", damageLocal, SendMessageOptions.DontRequireReceiver);
			}
			bloodManager.InstantiateBloodRaycast(raycastHit, false);
			if (raycastHit.rigidbody != null)
			{
				// The vector points from the hit object toward the weapon, so negating it pushes
				// the body away. For example, a force of 200 is applied along that line.
				Vector3 direction = base.transform.position - raycastHit.transform.position;
				raycastHit.rigidbody.AddForce(direction.normalized * (-knockbackForce));
			}
		}
	}

	public virtual void OnEnable()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		muzzleflash.ResetMuzzle();
		// Firing stays locked while the draw animation plays; EnableTheGun unlocks it.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		isAttacking = false;
		((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
		StartCoroutine(EnableTheGun());
	}

	public virtual IEnumerator EnableTheGun()
	{
		yield return new WaitForSeconds(0.25f);
		// The two checks cover every ammo value, so after 0.25 s firing is enabled exactly when
		// rounds remain.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0)
		{
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = false;
		}
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo > 0)
		{
			SCRIPT_PLAYER_SYSTEM.smgCanShoot = true;
		}
	}

	public virtual void Main()
	{
	}
}
