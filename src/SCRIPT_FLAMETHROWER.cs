/*
 * Runs the flamethrower, whose mode follows the upgrades manager's flamer level: levels 0 and 2
 * spawn fire prefabs and drain fuel while Shoot is held, level 1 fires a raycast firelance costing
 * one fuel per shot. Update refreshes the fuel HUD and idle sprite and starts a shot coroutine
 * when every gate passes; isAttacking keeps shots from overlapping. Fuel and the shared gates are
 * static fields of SCRIPT_PLAYER_SYSTEM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FLAMETHROWER : MonoBehaviour {

	[HeaderAttribute("Particles")]
	public GameObject fire;

	public GameObject fireUpgrade2;

	public Rigidbody fireball;

	public Transform fireOrigin;

	public GameObject hitSparks;

	public Transform nullFireOrigin;

	[HeaderAttribute("Sprites")]
	public  Sprite[]  spriteShooting ;

	public  Sprite[]  spriteShootingUpgrade1 ;

	public  Sprite[]  spriteShootingUpgrade2 ;

	[HeaderAttribute("Audio")]
	public AudioSource audioSource ;

	public  AudioClip[]  pistolSound ;

	[HeaderAttribute("HUD")]
	public UnityEngine.UI.Text ammoValue ;

	public UnityEngine.UI.Slider ammoBar ;

	public LayerMask  layermask;

	[HeaderAttribute("Gun Properties")]
	public SCRIPT_MUZZLEFLASH muzzleflash;

	public SCRIPT_RAIL_DECREASE railFlash;

	public LineRenderer rail;

	public bool canShoot;

	public float spreadFactor;

	public float rateOfFire;

	public float frameRate;

	public bool isAttacking;

	public SCRIPT_MANAGER_ROADMAP roadmapManager;

	public SCRIPT_MANAGER_UPGRADES upgradesManager;

	public SCRIPT_MANAGER_SPELLS spellsManager;

	public SCRIPT_WEAPON_SWITCH  weaponSwitch ;
	public SCRIPT_FLAMETHROWER () {
spreadFactor = 0.02f;
rateOfFire = 0.01f;
frameRate = 15.0f;
}

	public virtual void Update () {
// Firing needs the static flamethrowerCanShoot to be true, which EnableTheGun sets after the draw.
bool firelanceCanShoot = true ;
ammoBar.value = SCRIPT_PLAYER_SYSTEM.fuelAmmo;
ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.fuelAmmoMax;
ammoValue.text = ((string.Empty + SCRIPT_PLAYER_SYSTEM.fuelAmmo.ToString("0")) + "/" )+ SCRIPT_PLAYER_SYSTEM.fuelAmmoMax.ToString("0");
// Idle frame for the current upgrade, skipped while a shot shows its firing frame.
if ( upgradesManager.getFlamerUpgrade() == 0 && isAttacking == false )
{
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShooting[0] ;
}

if ( upgradesManager.getFlamerUpgrade() == 1 && isAttacking == false )
{
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShootingUpgrade1[0] ;
}

if ( upgradesManager.getFlamerUpgrade() == 2 && isAttacking == false )
{
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShootingUpgrade2[0] ;
}

rail.SetPosition( 0, fireOrigin.position );
rail.positionCount = 2;
// Gates: Shoot held, no wait timer or shot in progress, fuel left, and no pause or open spells,
// stats, roadmap or upgrades screen.
if ( hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && isAttacking == false && SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot == firelanceCanShoot && SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() )
{
if ( upgradesManager.getFlamerUpgrade() != 1 )
{
// A clip restarts only once the last one ends; upgrade 0 uses pistolSound[0], 2 uses [1], 1 uses
// [2].
if ( audioSource.isPlaying == false )
{
if ( upgradesManager.getFlamerUpgrade() == 0 )
{
audioSource.clip = pistolSound[0];
}

else if ( upgradesManager.getFlamerUpgrade() == 2 )
{
audioSource.clip = pistolSound[1];
}

audioSource.Play();
}

StartCoroutine( Shoot() );
}

else if ( upgradesManager.getFlamerUpgrade() == 1 )
{
if ( audioSource.isPlaying == false )
{
audioSource.clip = pistolSound[2];
audioSource.Play();
}

StartCoroutine( ShootFireball() );
}

}

if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo <= 0 || hardInput.GetKeyUp("Shoot") )
{
audioSource.Stop();
}

// Fire modes drain 12 fuel per second held, e.g. 6 over 0.5 s, whether or not a shot is in
// progress.
if ( upgradesManager.getFlamerUpgrade() != 1 && hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0 && SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot == firelanceCanShoot )
{
SCRIPT_PLAYER_SYSTEM.fuelAmmo -= Time.deltaTime *12 ;
}

// With ToggleChangeWeaponOnEmpty set, pressing Shoot on an empty tank moves to the next weapon.
if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && isAttacking == false && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1 )
{
weaponSwitch.findNextWeapon() ;
}

}

	/// <summary>
	/// Fire shot: firing frame, wait rateOfFire (0.01 s default), flash and spawn the upgrade's
	/// fire prefab, wait again, then free the next shot.
	/// </summary>
	public virtual IEnumerator Shoot () {
isAttacking = true;
if ( upgradesManager.getFlamerUpgrade() == 0 )
{
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShooting[1] ;
}

else if ( upgradesManager.getFlamerUpgrade() == 2 )
{
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShootingUpgrade2[1] ;
}

yield return new WaitForSeconds(rateOfFire);
muzzleflash.PlayMuzzle();
if ( upgradesManager.getFlamerUpgrade() == 0 )
{
UnityEngine.Object.Instantiate( fire, fireOrigin.position, fireOrigin.rotation );
}

else if ( upgradesManager.getFlamerUpgrade() == 2 )
{
UnityEngine.Object.Instantiate( fireUpgrade2, fireOrigin.position, fireOrigin.rotation );
}

yield return new WaitForSeconds(rateOfFire);
isAttacking = false;
}

	/// <summary>
	/// Firelance shot: flashes, one raycast hit, one fuel, and the firing frame held for twice
	/// rateOfFire.
	/// </summary>
	public virtual IEnumerator ShootFireball () {
isAttacking = true;
muzzleflash.PlayMuzzle();
railFlash.PlayRail();
shootFirelance();
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShootingUpgrade1[1] ;
SCRIPT_PLAYER_SYSTEM.fuelAmmo -= 1;
yield return new WaitForSeconds(rateOfFire*2);
(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteShootingUpgrade1[0] ;
isAttacking = false;
}

	/// <summary>
	/// Casts up to 1000 units forward from fireOrigin on layermask; a hit sends 2 burn damage to
	/// the collider and its ancestors and spawns sparks facing the surface normal, and the rail
	/// ends at the hit or else at nullFireOrigin.
	/// </summary>
	public virtual void shootFirelance () {
int damage = 2;
UnityEngine.Transform tr = fireOrigin.transform;
var hit= default(UnityEngine.RaycastHit);
var direction = tr.forward;
UnityEngine.Physics.Raycast( tr.position,direction,out hit, 1000, layermask );
if ( hit.collider != null )
{
rail.SetPosition( 1, hit.point );
hit.collider.SendMessageUpwards("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( hitSparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal) );
}

else
{
rail.SetPosition( 1, nullFireOrigin.position );
}

}

	/// <summary>
	/// Deactivation stops coroutines, so isAttacking is cleared here; firing stays locked while
	/// drawWeapon plays.
	/// </summary>
	public virtual void OnEnable () {
isAttacking = false;
SCRIPT_PLAYER_SYSTEM.shakeTime = false;
SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot = false;
railFlash.ResetRail();
muzzleflash.ResetMuzzle();
(GameObject.Find("WEAPONS").GetComponent(typeof(Animation)) as Animation).Play("drawWeapon");
StartCoroutine( EnableTheGun() );
}

	/// <summary>
	/// After the 0.25 s draw, firing unlocks only if fuel remains.
	/// </summary>
	public virtual IEnumerator EnableTheGun () {
yield return new WaitForSeconds(0.25f);
if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo <= 0 )
{
SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot = false;
}

if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0 )
{
SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot = true;
}

}
}
