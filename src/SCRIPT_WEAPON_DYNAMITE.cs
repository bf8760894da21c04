/*
 * Runs a throwable first-person weapon with three upgrade levels. Each frame Update copies the
 * static dynamite ammo counters on SCRIPT_PLAYER_SYSTEM into a slider and a text label, and picks
 * an idle sprite for the current upgrade level. When the shoot key is pressed, it starts the throw
 * coroutine for that level. Each coroutine steps through sprite frames, calls Shooting to spawn
 * and launch a projectile prefab, takes one ammo unless god is set, and then sets dynamiteCanShoot
 * from the remaining ammo. OnEnable disarms the weapon, and EnableTheGun re-arms it after a
 * quarter second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_WEAPON_DYNAMITE : MonoBehaviour
{
	public Sprite[] weaponSprites;
	public Sprite[] weaponSpritesUpgrade1;
	public Sprite[] weaponSpritesUpgrade2;
	/// <summary>
	/// This is the delay in seconds between animation frames, not a rate: 0.03 gives about 33
	/// frames per second. Every WaitForSeconds in the three throw coroutines uses it.
	/// </summary>
	public float framesPerSecond = 0.03f;
	/// <summary>
	/// These are the projectile prefabs for upgrade levels 0, 1 and 2. Shooting picks one by the
	/// value of upgradesManager.getDynamiteUpgrade().
	/// </summary>
	public Rigidbody projectile;
	public Rigidbody projectileUpgrade1;
	public Rigidbody projectileUpgrade2;
	/// <summary>
	/// This sets the forward launch speed. The upward force is half of it, so the default 5 gives
	/// an upward force of 2.5.
	/// </summary>
	public int projectileSpeed = 5;
	/// <summary>
	/// Projectiles spawn at this transform's position. They take their forward and up directions
	/// from it, but spawn with identity rotation.
	/// </summary>
	public Transform projectileOrigin;
	public Text ammoValue;
	public Slider ammoBar;
	public AudioSource audioSource;
	public AudioClip audioShoot;
	public AudioClip audioLighterOpen;
	public AudioClip audioLighterClose;
	public AudioClip audioPullPin;
	public Light muzzleLight;
	public GameObject bloodParticle;
	public float spreadFactor = 0.02f;
	/// <summary>
	/// This is true while a throw coroutine is running. Update checks it so its idle-sprite choice
	/// does not overwrite the animation frames.
	/// </summary>
	public bool attacking = false;
	public SCRIPT_PLAYER_SYSTEM player;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;
	
	void Update()
	{
		ammoBar.value = SCRIPT_PLAYER_SYSTEM.dynamiteAmmo;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.dynamiteAmmoMax;
		ammoValue.text = (string.Empty) + SCRIPT_PLAYER_SYSTEM.dynamiteAmmo + "/" + SCRIPT_PLAYER_SYSTEM.dynamiteAmmoMax;
		// When idle, an empty weapon shows frame 11 of its array at levels 0 and 1, and frame 4 at
		// level 2. A loaded weapon shows frame 0. An upgrade level outside 0 to 2 leaves the
		// sprite unchanged.
		if (SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[11];
		}
		else if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
		}
		if (SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 1)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[11];
		}
		else if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 1)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[0];
		}
		if (SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 2)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[4];
		}
		else if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0 && attacking == false && upgradesManager.getDynamiteUpgrade() == 2)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[0];
		}
		// A throw needs ammo above zero, dynamiteCanShoot, a fresh shoot key press, waitTimer at
		// or below zero, no pause, and no spells, stats, roadmap or upgrades menu open. Each
		// coroutine clears dynamiteCanShoot right away, so a second press during a throw starts
		// nothing.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0 && SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot == true && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.paused == false && spellsManager.getSpellsOpened() == false && SCRIPT_PLAYER_SYSTEM.statsOpened == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
		{
			// At most one of these three checks matches. An upgrade value outside 0 to 2 starts no
			// coroutine, so no ammo is spent.
			if(upgradesManager.getDynamiteUpgrade() == 0)
				StartCoroutine(MainFunction());
			if(upgradesManager.getDynamiteUpgrade() == 1)
				StartCoroutine(MainFunctionNapalm());
			if(upgradesManager.getDynamiteUpgrade() == 2)
				StartCoroutine(MainFunctionProxy());
		}
		// When the stored preference is 1, pressing shoot with exactly zero ammo moves to another
		// weapon instead. This only happens outside a throw and once waitTimer has run out.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && attacking == false && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
		{
			weaponSwitch.findNextWeapon();
		}
	}
	
	/// <summary>
	/// This is the base throw. Nine frame delays pass before the projectile leaves, which is 0.27 s
	/// at the default rate. The muzzle light stays on from frame 4 through frame 7, four delays or
	/// 0.12 s.
	/// </summary>
	IEnumerator MainFunction()
	{
		attacking = true;
		audioSource.PlayOneShot(audioLighterOpen);
		// This is cleared before the first yield, so Update cannot start a second coroutine while
		// this one is waiting.
		SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[1]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[2]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[3]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[4];
		muzzleLight.enabled = true; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[5]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[6]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[7]; yield return new WaitForSeconds(framesPerSecond);
		muzzleLight.enabled = false;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[8]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[9];
		audioSource.PlayOneShot(audioShoot);
		Shooting();
		// In god mode the throw still happens, but the counter does not drop.
		if(!SCRIPT_PLAYER_SYSTEM.god)
			SCRIPT_PLAYER_SYSTEM.dynamiteAmmo --;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[10]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[11]; yield return new WaitForSeconds(framesPerSecond);
		// The recovery frames 12 to 14 play only if ammo remains. After the last stick, the
		// animation stops at frame 11.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[12]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[13]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[14];
		}
		// Re-arming happens only here, after the full animation. That keeps the throw rate bound
		// to the frame count.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = true;
		}
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		}
		
		// This is cleared last, so Update resumes its idle-sprite choice on its next call.
		attacking = false;
	}
	
	/// <summary>
	/// This is the level 2 throw. Seven delays, 0.21 s at the default rate, pass before the
	/// projectile is spawned. One extra delay follows the throw before the closing frames 8 to 12.
	/// </summary>
	IEnumerator MainFunctionProxy()
	{
		attacking = true;
		AudioSource audio = (AudioSource)GetComponent(typeof(AudioSource));
		SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[0]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[1]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[2]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[3]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[4]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[5]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[6]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[7];
		audioSource.PlayOneShot(audioShoot);
		Shooting();
		if(!SCRIPT_PLAYER_SYSTEM.god)
			SCRIPT_PLAYER_SYSTEM.dynamiteAmmo --;
		yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[8]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[9]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[10]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[11]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[12]; yield return new WaitForSeconds(framesPerSecond);
		// The recovery frames 13 to 15 play only if ammo remains after this throw.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[13]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[14]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade2[15];
		}
		// Both endings set frame 0 of the base array. Once attacking is false, Update replaces it
		// on its next call with the level 2 idle sprite, which is frame 0 if loaded and frame 4 if
		// empty.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = true;
		}
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSprites[0];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		}
		attacking = false;
	}
	
	/// <summary>
	/// This is the level 1 throw. The pull-pin sound plays after frame 2, and nine delays, 0.27 s
	/// at the default rate, pass before the projectile leaves.
	/// </summary>
	IEnumerator MainFunctionNapalm()
	{
		attacking = true;
		AudioSource audio = (AudioSource)GetComponent(typeof(AudioSource));
		SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[0]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[1]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[2]; yield return new WaitForSeconds(framesPerSecond);
		audioSource.PlayOneShot(audioPullPin);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[3]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[4]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[5]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[6]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[7]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[8]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[9];
		audioSource.PlayOneShot(audioShoot);
		Shooting();
		if(!SCRIPT_PLAYER_SYSTEM.god)
			SCRIPT_PLAYER_SYSTEM.dynamiteAmmo --;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[10]; yield return new WaitForSeconds(framesPerSecond);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[11]; yield return new WaitForSeconds(framesPerSecond);
		// With ammo left, recovery frames 12 to 14 play, the sprite goes back to frame 0 and the
		// weapon is re-armed inside this block.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[12]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[13]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[14]; yield return new WaitForSeconds(framesPerSecond);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[0];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = true;
		}
		// On the last throw the sprite stays on frame 11. That matches the sprite Update shows for
		// an empty level 1 weapon, so nothing changes once attacking clears.
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = weaponSpritesUpgrade1[11];
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		}
		attacking = false;
	}
	
	/// <summary>
	/// This spawns one projectile for the current upgrade level at projectileOrigin with identity
	/// rotation. It sets its forward velocity directly and adds an upward force with the default
	/// force mode. An upgrade value outside 0 to 2 spawns nothing. It is public and does not touch
	/// ammo, so callers handle the ammo count themselves.
	/// </summary>
	public void Shooting ()
	{
		Rigidbody projectileClone = null;
		if(upgradesManager.getDynamiteUpgrade() == 0)
		{
			projectileClone = projectile;
			projectileClone = (Rigidbody)Instantiate(projectile, projectileOrigin.position, Quaternion.identity);
			projectileClone.velocity = projectileOrigin.forward * projectileSpeed;
			projectileClone.AddForce(projectileOrigin.up * projectileSpeed / 2);
		}
		if(upgradesManager.getDynamiteUpgrade() == 1)
		{
			projectileClone = projectileUpgrade1;
			projectileClone = (Rigidbody)Instantiate(projectileUpgrade1, projectileOrigin.position, Quaternion.identity);
			projectileClone.velocity = projectileOrigin.forward * projectileSpeed;
			projectileClone.AddForce(projectileOrigin.up * projectileSpeed / 2);
		}
		if(upgradesManager.getDynamiteUpgrade() == 2)
		{
			projectileClone = projectileUpgrade2;
			projectileClone = (Rigidbody)Instantiate(projectileUpgrade2, projectileOrigin.position, Quaternion.identity);
			// At level 2 the forward speed is a third of projectileSpeed. The default 5 gives
			// about 1.67, while the upward force stays at 2.5 as in the other levels.
			projectileClone.velocity = projectileOrigin.forward * projectileSpeed / 3;
			projectileClone.AddForce(projectileOrigin.up * projectileSpeed / 2);
		}
	}
	
	/// <summary>
	/// This runs each time the weapon is enabled. It turns off the muzzle light and clears
	/// attacking, since a throw coroutine cut short could have left both on. It also disarms the
	/// weapon so no throw can start during the draw animation.
	/// </summary>
	void OnEnable()
	{
		muzzleLight.enabled = false;
		attacking = false;
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		// This looks up the object named WEAPONS by name on every enable and plays its drawWeapon
		// clip. It expects that object and an Animation component on it to exist.
		GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");
		StartCoroutine(EnableTheGun());
	}
	
	/// <summary>
	/// After 0.25 s this arms the weapon only if ammo is above zero. With no ammo, Update's
	/// empty-weapon switch handles the shoot key instead.
	/// </summary>
	IEnumerator EnableTheGun()
	{
		yield return new WaitForSeconds(0.25f);
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = false;
		if(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0)
			SCRIPT_PLAYER_SYSTEM.dynamiteCanShoot = true;
	}
}
