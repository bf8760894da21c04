/*
 * Runs a first-person super shotgun drawn as a sprite, with three upgrade levels read from the
 * upgrades manager on every check. Level 0 fires 10 hitscan pellets for two shells, level 1 fires
 * 20 pellets for four shells, and level 2 spawns one flak projectile per shell and reloads after
 * every second shot. Update reads input and the shared ammo and permission statics on
 * SCRIPT_PLAYER_SYSTEM, then starts the MainFunction coroutine, which fires, animates by swapping
 * sprites on timed waits, and reloads. The shellsOut, shellsIn and isAttacking fields persist
 * while the object is disabled, so OnEnable can finish an interrupted reload through
 * ReloadAfterSwitch or re-arm the gun through EnableTheGun.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_WEAPON_SUPERSHOTGUN : MonoBehaviour
{
	/// <summary>
	/// Level 0 frames, indexed by the code: 0 idle, 1-3 firing, 4-7 opening, 8-13 loading, 14-18
	/// closing, so at least 19 entries are needed.
	/// </summary>
	public Sprite[] weaponSprites;
	/// <summary>
	/// Level 1 frames: 0-2 firing, 3-6 opening, 7-19 loading, 20-25 closing, and 26 as the idle
	/// frame set by Update, so at least 27 entries are needed.
	/// </summary>
	public Sprite[] weaponSpritesUpgrade1;
	/// <summary>
	/// Level 2 frames: 0-3 firing, 6-8 opening, 7-14 loading, 15-18 closing, and 19 as the idle
	/// frame set by Update, so at least 20 entries are needed.
	/// </summary>
	public Sprite[] weaponSpritesUpgrade2;
	/// <summary>
	/// Used as the delay in seconds before each sprite swap, and shell ejections wait half of it.
	/// At 0.03, a full level 0 shot and reload has 18 full waits and one half wait, 18 × 0.03 +
	/// 0.015 = 0.555 s.
	/// </summary>
	public float framesPerSecond = 0.03f;
	public SCRIPT_BLOOD_MANAGER bloodManager;
	/// <summary>
	/// Spawned at origin for each level 2 shot. This class does no raycast and sends no damage for
	/// that shot.
	/// </summary>
	public GameObject flakProjectile;
	public Transform origin;
	/// <summary>
	/// Instantiated at the weapon's own transform each time shells are ejected: twice for levels 0
	/// and 2, four times for level 1.
	/// </summary>
	public GameObject shellParticle;
	/// <summary>
	/// Sent once for each pellet that hits, so a target struck by 7 of the 10 level 0 rays receives
	/// seven ApplyDamage messages.
	/// </summary>
	public int Damage = 1;
	public Text ammoValue;
	public Slider ammoBar;
	public AudioSource audioSource;
	public AudioClip audioShoot;
	public AudioClip audioShootHarvester;
	public AudioClip audioShootFlak;
	public AudioClip audioOpen;
	public AudioClip audioShellsIn;
	public AudioClip audioClose;
	public SCRIPT_MUZZLEFLASH muzzleflash;
	/// <summary>
	/// Overwritten with 0.15 by Update at levels 0, 1 and 2, so the inspector value is replaced on
	/// the first frame.
	/// </summary>
	public float spreadFactor = 0.02f;
	/// <summary>
	/// Update sets this to 400 at level 0 and to 800 at level 1, and leaves it unchanged at level
	/// 2. It is read only by the two raycast methods, which level 2 does not call.
	/// </summary>
	public int knockbackForce = 300;
	/// <summary>
	/// Counts level 2 flak shots since the last reload. Reaching 2 locks firing and triggers the
	/// reload. Every reload path and the empty-ammo weapon switch reset it to 0.
	/// </summary>
	private int shots;
	/// <summary>
	/// True from the start of MainFunction until its final lines run. Disabling the object stops
	/// the coroutine, but this flag stays set, and OnEnable uses it to choose ReloadAfterSwitch.
	/// </summary>
	private bool isAttacking;
	/// <summary>
	/// Marks that the opening phase of the current reload has finished, so a reload resumed after a
	/// weapon switch does not eject shells again. It is cleared only when a reload runs to
	/// completion.
	/// </summary>
	private bool shellsOut;
	private bool shellsIn;
	/// <summary>
	/// Limits which colliders the pellet raycasts can hit.
	/// </summary>
	public LayerMask layerMask;
	public SCRIPT_PLAYER_SYSTEM player;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;
	/// <summary>
	/// Runs every frame: refreshes the ammo UI, applies the per-level tuning, starts a shot when
	/// every gate allows it, switches weapon when the gun is empty, and shows the idle frame while
	/// no attack is running.
	/// </summary>
	public virtual void Update()
	{
		// The ammo bar and the text both read the shared static counters, so a change made by
		// another script shows up on the next frame.
		ammoBar.value = (((float)SCRIPT_PLAYER_SYSTEM.shotgunAmmo));
		ammoBar.maxValue = (((float)SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax));
		// Each level check calls the upgrades manager again. The three checks are separate ifs, so
		// a level outside 0-2 applies no tuning and shows no idle frame.
		if (upgradesManager.getSuperShotgunUpgrade() == 0)
		{
			knockbackForce = 400;
			spreadFactor = 0.15f;
		}
		if (upgradesManager.getSuperShotgunUpgrade() == 1)
		{
			spreadFactor = 0.15f;
			knockbackForce = 800;
		}
		if (upgradesManager.getSuperShotgunUpgrade() == 2)
		{
			spreadFactor = 0.15f;
		}
		// Shows the count as current/max, for example "6/12".
		ammoValue.text = String.Empty + SCRIPT_PLAYER_SYSTEM.shotgunAmmo + "/" + SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax;
		// shotgunCanShoot is what stops overlapping attacks: MainFunction clears it on entry, so a
		// second key press during the animation starts nothing. Any open spells, stats, roadmap or
		// upgrades panel, pausing, or a positive waitTimer also blocks the shot.
		if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0 && SCRIPT_PLAYER_SYSTEM.shotgunCanShoot && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
		{
			StartCoroutine(MainFunction());
		}
		// This runs after the fire check on the same frame, and holds the gun locked on every
		// frame while a level 2 reload is in progress. This overrides the flag that MainFunction
		// sets back to true after the second shot.
		if (upgradesManager.getSuperShotgunUpgrade() == 2 && shots == 2)
		{
			SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
		}
		// Only an exact zero counts as empty here. Both the stored "ToggleChangeWeaponOnEmpty"
		// setting and no running attack are also required, so pressing Shoot during a reload does
		// not switch weapons.
		if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo == 0 && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
		{
			weaponSwitch.findNextWeapon();
			shots = 0;
		}
		// Skipped while attacking so the idle frame does not overwrite the coroutine's animation
		// frames.
		if (upgradesManager.getSuperShotgunUpgrade() == 0 && !isAttacking)
		{
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[0];
		}
		if (upgradesManager.getSuperShotgunUpgrade() == 1 && !isAttacking)
		{
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[26];
		}
		if (upgradesManager.getSuperShotgunUpgrade() == 2 && !isAttacking)
		{
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[19];
		}
	}

	/// <summary>
	/// Fires one shot for the current upgrade level, plays its frames, and for levels 0 and 1
	/// reloads straight away if ammo remains. Level 2 reloads only after its second shot. The level
	/// is read again before each branch, and the level 2 firing branch runs before the level 2
	/// reload check, so the second flak shot and its reload happen in one call.
	/// </summary>
	public virtual IEnumerator MainFunction()
	{
		// Both flags are set before any yield. This blocks a re-trigger on the next Update and
		// makes an interrupted attack visible to OnEnable.
		isAttacking = true;
		SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
		if (upgradesManager.getSuperShotgunUpgrade() == 2)
		{
			// Level 2 uses one shell per shot and spawns a projectile instead of casting rays.
			ShootingHalf();
			SCRIPT_PLAYER_SYSTEM.shotgunAmmo--;
			audioSource.PlayOneShot(audioShootFlak);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[0];
			muzzleflash.PlayMuzzle();
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[1];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[2];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[3];
			// The shots value here is its count before this shot. With 5 shells, the first shot
			// leaves 4 and shots 0, so firing is re-enabled and shots becomes 1. The second shot
			// leaves 3 and re-enables firing again, but shots becomes 2, so Update locks the gun
			// and the reload below runs.
			if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0 || shots < 2)
			{
				SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
			}
			// The increment comes after the three firing frames, so the shots == 2 lock in Update
			// only takes effect once the second shot's animation has played.
			shots++;
		}
		if (upgradesManager.getSuperShotgunUpgrade() == 0)
		{
			Shooting();
			// Two shells are taken whatever the count. The fire check only needs more than zero,
			// so a single remaining shell leaves the count at -1.
			SCRIPT_PLAYER_SYSTEM.shotgunAmmo -= 2;
			audioSource.PlayOneShot(audioShoot);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[1];
			muzzleflash.PlayMuzzle();
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[2];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[3];
			// When no ammo remains after the shot, no reload plays and shotgunCanShoot stays
			// false. The gun stays on frame 3 until Update shows the idle frame once isAttacking
			// clears.
			if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
			{
				// Each phase is skipped if its flag is already set. This matters when
				// ReloadAfterSwitch has run the same phases for an interrupted attack.
				if (!shellsOut)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[4];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[5];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[6];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[7];
					audioSource.PlayOneShot(audioOpen);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					// The second shell is spawned half a frame delay after the first, so the two
					// ejections are staggered.
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					shellsOut = true;
				}
				if (!shellsIn)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[8];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[9];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[10];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[11];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[12];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[13];
					audioSource.PlayOneShot(audioShellsIn);
					shellsIn = true;
				}
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[14];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[15];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[16];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[17];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[18];
				audioSource.PlayOneShot(audioClose);
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[0];
				// A completed level 0 reload also clears the level 2 shot counter, so any level 2
				// shots counted before the upgrade changed are discarded.
				shots = 0;
				// Checked again because the counter is shared and may have changed during the
				// roughly half-second reload.
				if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
				{
					SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
				}
			}
		}
		// Level 1 pellets go through ShootingSuperShotgun, which also damages colliders tagged
		// "Shield".
		if (upgradesManager.getSuperShotgunUpgrade() == 1)
		{
			ShootingSuperShotgun();
			// Four shells per blast. With 1-3 shells left the shot still fires, and the count goes
			// negative, for example 3 - 4 = -1.
			SCRIPT_PLAYER_SYSTEM.shotgunAmmo -= 4;
			audioSource.PlayOneShot(audioShootHarvester);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[0];
			muzzleflash.PlayMuzzle();
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[1];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[2];
			if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
			{
				if (!shellsOut)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[3];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[4];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[5];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[6];
					audioSource.PlayOneShot(audioOpen);
					// Four shells are ejected here, against two at the other levels, each half a
					// frame delay apart.
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					shellsOut = true;
				}
				if (!shellsIn)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[7];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[8];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[9];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[10];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[11];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[12];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[13];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[14];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[15];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[16];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[17];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[18];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[19];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					// Unlike level 0, the load phase ends on a wait, so the closing frames start
					// two delays after frame 19.
					shellsIn = true;
				}
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[20];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[21];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[22];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[23];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[24];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[25];
				// Level 1 reaches its last close frame (25) with no close sound. Update swaps in
				// the idle frame 26 once isAttacking clears.
				shots = 0;
				if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
				{
					SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
				}
			}
		}
		// This is the level 2 reload. It runs after the second flak shot, even at 0 ammo, so the
		// shots == 2 rule in Update does not keep the gun locked once ammo is picked up.
		if (upgradesManager.getSuperShotgunUpgrade() == 2 && shots == 2)
		{
			// At level 2 the opening frame is set before the first wait, whereas levels 0 and 1
			// wait first.
			if (!shellsOut)
			{
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[6];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[7];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[8];
				yield return new WaitForSeconds(framesPerSecond);
				audioSource.PlayOneShot(audioOpen);
				UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
				yield return new WaitForSeconds(framesPerSecond / 2);
				UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
				shellsOut = true;
			}
			// Frame 8 is set and then immediately replaced by frame 9 with no wait between them,
			// so only frame 9 is drawn.
			if (!shellsIn)
			{
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[7];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[8];
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[9];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[10];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[11];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[12];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[13];
				audioSource.PlayOneShot(audioShellsIn);
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[14];
			}
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[15];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[16];
			audioSource.PlayOneShot(audioClose);
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[17];
			yield return new WaitForSeconds(framesPerSecond);
			(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[18];
			// Clearing the counter releases the lock in Update. Firing comes back only if shells
			// remain.
			shots = 0;
			if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
			{
				SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
			}
		}
		// These resets are reached only when the coroutine runs to the end. If the object is
		// disabled first, they stay set for OnEnable and ReloadAfterSwitch.
		shellsOut = false;
		shellsIn = false;
		isAttacking = false;
	}

	/// <summary>
	/// Level 0 hitscan blast: 10 rays from the main camera, each with a random offset, with damage,
	/// blood and knockback applied for each ray that hits.
	/// </summary>
	public virtual void Shooting()
	{
		Transform cameraTransform = Camera.main.transform;
		// The two arrays share the same length, and the second loop indexes directions by the hits
		// index, so they must stay equal in size.
		RaycastHit[] hits = new RaycastHit[10];
		Vector3[] directions = new Vector3[10];
		for (int i = 0; i < directions.Length; i++)
		{
			directions[i] = cameraTransform.forward;
			// The offsets are added on world axes, not camera axes. With forward = (0,0,1) and
			// spread 0.15, x falls in [-0.15, 0.15], z in [0.85, 1.15] and y in [-0.075, 0.075],
			// so the vertical scatter is half the horizontal.
			directions[i].x += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
			directions[i].z += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
			directions[i].y += UnityEngine.Random.Range(-spreadFactor / 2, spreadFactor / 2);
		}
		for (int j = 0; j < hits.Length; j++)
		{
			// Rays are cast up to 1000 units and filtered by layerMask. A ray that misses leaves a
			// default hit whose collider is null.
			Physics.Raycast(cameraTransform.position, directions[j], out hits[j], 1000, layerMask.value);
			// The collider check decides whether there was a hit. Each ray is handled separately,
			// so one target can take several hits from one blast.
			if (!hits[j].Equals(null) && hits[j].collider != null)
			{
				// Colliders tagged "Shield" get no damage message but still get blood and
				// knockback below.
				if (hits[j].collider.tag != "Shield")
				{
					// The message goes up the hierarchy from the collider. DontRequireReceiver
					// means objects with no ApplyDamage handler raise no error.
					hits[j].collider.SendMessageUpwards("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
				}
				bloodManager.InstantiateBloodRaycast(hits[j], false);
				if (hits[j].rigidbody != null)
				{
					// This vector points from the hit object toward the weapon, so scaling it by
					// the negative force pushes the body away from the player. At level 0 that is
					// 400 units of force along the normalized direction.
					Vector3 awayFromHit = transform.position - hits[j].transform.position;
					Rigidbody rigidbody = hits[j].rigidbody;
					rigidbody.AddForce(awayFromHit.normalized * -knockbackForce);
				}
			}
		}
	}

	/// <summary>
	/// Level 2 shot: spawns one flakProjectile at the origin transform's position and rotation.
	/// Damage and movement are left to the projectile.
	/// </summary>
	public virtual void ShootingHalf()
	{
		UnityEngine.Object.Instantiate(flakProjectile, origin.position, origin.rotation);
	}

	/// <summary>
	/// Level 1 blast: the same ray logic as Shooting, but with 20 rays. Every hit collider,
	/// including those tagged "Shield", receives ApplyDamage.
	/// </summary>
	public virtual void ShootingSuperShotgun()
	{
		Transform cameraTransform = Camera.main.transform;
		RaycastHit[] hits = new RaycastHit[20];
		Vector3[] directions = new Vector3[20];
		for (int i = 0; i < directions.Length; i++)
		{
			directions[i] = cameraTransform.forward;
			directions[i].x += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
			directions[i].z += UnityEngine.Random.Range(-spreadFactor, spreadFactor);
			directions[i].y += UnityEngine.Random.Range(-spreadFactor / 2, spreadFactor / 2);
		}
		for (int j = 0; j < hits.Length; j++)
		{
			Physics.Raycast(cameraTransform.position, directions[j], out hits[j], 1000, layerMask.value);
			if (!hits[j].Equals(null) && hits[j].collider != null)
			{
				// No Shield tag check at this level.
				hits[j].collider.SendMessageUpwards("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
				bloodManager.InstantiateBloodRaycast(hits[j], false);
				if (hits[j].rigidbody != null)
				{
					Vector3 awayFromHit = transform.position - hits[j].transform.position;
					Rigidbody rigidbody = hits[j].rigidbody;
					rigidbody.AddForce(awayFromHit.normalized * -knockbackForce);
				}
			}
		}
	}

	/// <summary>
	/// Finishes a reload that was cut short when the weapon was disabled, skipping phases whose
	/// shellsOut or shellsIn flag is already set, then clears the attack state. Unlike
	/// MainFunction, the level 0 and level 1 paths here do not first check remaining ammo, so the
	/// reload animation plays even with none left. Firing is still enabled only if ammo is above
	/// zero at the end.
	/// </summary>
	public virtual IEnumerator ReloadAfterSwitch()
	{
		AudioSource audio = ((AudioSource)this.GetComponent(typeof(AudioSource)));
		// OnEnable starts this coroutine only when isAttacking is set, so when it is false the
		// method does nothing.
		if (isAttacking)
		{
			if (upgradesManager.getSuperShotgunUpgrade() == 1)
			{
				if (!shellsOut)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[3];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[4];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[5];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[6];
					audioSource.PlayOneShot(audioOpen);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					shellsOut = true;
				}
				if (!shellsIn)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[7];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[8];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[9];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[10];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[11];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[12];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[13];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[14];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[15];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[16];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[17];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[18];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[19];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					shellsIn = true;
				}
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[20];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[21];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[22];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[23];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[24];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade1[25];
				shots = 0;
				if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
				{
					SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
				}
			}
			// A level 2 attack interrupted before its second shot has no reload to finish. Waiting
			// on EnableTheGun re-arms the gun after 0.25 s, and then the flags below are cleared.
			if (upgradesManager.getSuperShotgunUpgrade() == 2 && shots != 2)
			{
				yield return StartCoroutine(EnableTheGun());
			}
			// This repeats the level 2 reload from MainFunction and releases the two-shot lock the
			// same way.
			if (upgradesManager.getSuperShotgunUpgrade() == 2 && shots == 2)
			{
				if (!shellsOut)
				{
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[6];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[7];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[8];
					yield return new WaitForSeconds(framesPerSecond);
					audioSource.PlayOneShot(audioOpen);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					shellsOut = true;
				}
				if (!shellsIn)
				{
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[7];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[8];
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[9];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[10];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[11];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[12];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[13];
					audioSource.PlayOneShot(audioShellsIn);
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[14];
				}
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[15];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[16];
				audioSource.PlayOneShot(audioClose);
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[17];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSpritesUpgrade2[18];
				shots = 0;
				if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
				{
					SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
				}
			}
			// Level 0 is handled last. The branches are separate ifs that each read the level
			// again, so each runs at most once.
			if (upgradesManager.getSuperShotgunUpgrade() == 0)
			{
				if (!shellsOut)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[4];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[5];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[6];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[7];
					audioSource.PlayOneShot(audioOpen);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					yield return new WaitForSeconds(framesPerSecond / 2);
					UnityEngine.Object.Instantiate(shellParticle, transform.position, transform.rotation);
					shellsOut = true;
				}
				if (!shellsIn)
				{
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[8];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[9];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[10];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[11];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[12];
					yield return new WaitForSeconds(framesPerSecond);
					(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[13];
					audioSource.PlayOneShot(audioShellsIn);
					shellsIn = true;
				}
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[14];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[15];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[16];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[17];
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[18];
				audioSource.PlayOneShot(audioClose);
				yield return new WaitForSeconds(framesPerSecond);
				(((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = weaponSprites[0];
				shots = 0;
				if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
				{
					SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
				}
			}
			// Clearing these flags lets the next attack run every reload phase again.
			shellsOut = false;
			shellsIn = false;
			isAttacking = false;
		}
	}

	/// <summary>
	/// Called each time the weapon is switched in. Firing is blocked first and then re-enabled by
	/// whichever coroutine runs, so a shot cannot start during the draw animation.
	/// </summary>
	public virtual void OnEnable()
	{
		SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
		// Clears the shared shakeTime flag each time the weapon is drawn.
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		if (isAttacking)
		{
			// An interrupted attack resumes its reload instead of simply re-arming the gun.
			StartCoroutine(ReloadAfterSwitch());
		}
		else
		{
			StartCoroutine(EnableTheGun());
		}
		// Resets the muzzle flash state each time the weapon is drawn.
		muzzleflash.ResetMuzzle();
		((Animation)GameObject.Find("WEAPONS").GetComponent(typeof(Animation))).Play("drawWeapon");
	}

	/// <summary>
	/// Re-arms the gun after a fixed 0.25 s delay. The result depends only on whether the shared
	/// ammo is above zero at that moment, so 0 or a negative count leaves firing disabled.
	/// </summary>
	public virtual IEnumerator EnableTheGun()
	{
		yield return new WaitForSeconds(0.25f);
		// The two checks together cover every value, so the flag always ends up matching whether
		// ammo is above zero.
		if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo <= 0)
		{
			SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = false;
		}
		if (SCRIPT_PLAYER_SYSTEM.shotgunAmmo > 0)
		{
			SCRIPT_PLAYER_SYSTEM.shotgunCanShoot = true;
		}
	}

	public virtual void Main()
	{
	}
}
