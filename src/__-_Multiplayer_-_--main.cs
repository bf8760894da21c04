using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_ENTER_EPISODE : MonoBehaviour {

	public string level;

	public virtual void OnTriggerEnter ( Collider col  ) {

if ( col.gameObject.tag == "Player" )
{
Application.LoadLevel ( level );
}

}
}


[System.Serializable]
public class SCRIPT_EXIT : MonoBehaviour {

	public virtual void OnTriggerEnter ( Collider col  ) {

if ( col.gameObject.tag == "Player" )
{
col.SendMessage("Intermission");
}

}
}


[System.Serializable]
public class SCRIPT_EXIT_MESSAGE : MonoBehaviour {

	public  string[]  messages ;

	public  object  randomText ;

	public virtual void Start () {
// The upper bound of Range with ints is exclusive, so the index is 0 to Length - 1. It is chosen
// once in Start, so the message stays the same for the whole screen.
randomText = UnityEngine.Random.Range( 0 ,messages.Length );
}

	public virtual void Update () {
(GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = LocalizationText.GetText(messages[(int) randomText]);
}
}


[System.Serializable]
public class SCRIPT_EXPLOSION : MonoBehaviour {

	public int explosionTime;
	public SCRIPT_EXPLOSION () {
explosionTime = 3 ;
}

	/// <summary>
	/// The object is destroyed explosionTime seconds after it spawns, 3 by default.
	/// </summary>
	public virtual IEnumerator Start () {
yield return new WaitForSeconds(explosionTime);
UnityEngine.Object.Destroy(gameObject);
}
}


[System.Serializable]
public class SCRIPT_FIRE : MonoBehaviour {

	private float timer;

	public bool destroyable;
	public SCRIPT_FIRE () {
timer = 1 ;
destroyable = true ;
}

	/// <summary>
	/// Non-destroyable fires stay until water or other code removes them. Destroyable ones last 4
	/// seconds.
	/// </summary>
	public virtual void Start () {
if ( destroyable == true )
{
StartCoroutine( AutoDestruct() );
}

}

	/// <summary>
	/// Setting the timer to 0.5 makes the first OnTriggerStay tick pass the threshold, so damage
	/// starts at once instead of after half a second.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider col  ) {
timer = 0.5f;
if ( col.tag.Contains("Enemy") )
{
col.SendMessageUpwards("ApplyBurnDamage", 1, SendMessageOptions.DontRequireReceiver );
}

if ( col.tag == "Water" )
{
// Touching water puts the fire out at once.
UnityEngine.Object.Destroy( gameObject) ;
}

}

	public virtual void OnTriggerStay ( Collider col  ) {
timer += Time.deltaTime *1 ;
// Damage is dealt in 0.5 second ticks of 2 points each, which is about 4 damage per second while
// overlapping. One timer is shared by every collider touching the fire.
if ( timer > 0.5f )
{
timer = 0 ;
if ( col.gameObject.tag == "Player" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Barrel" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Spiderweb" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Decoration" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.gameObject.tag == "Water" )
{
UnityEngine.Object.Destroy( gameObject) ;
}

}

}

	public virtual IEnumerator AutoDestruct () {
yield return new WaitForSeconds(4);
UnityEngine.Object.Destroy( gameObject) ;
}
}


[System.Serializable]
public class SCRIPT_FIREBALL : MonoBehaviour {

	public int damage;

	public GameObject explosion;

	public bool isCastedByPlayer;
	public SCRIPT_FIREBALL () {
damage = 3 ;
}

	/// <summary>
	/// Map and Secret surfaces always stop the fireball. Enemies, barrels and decorations react
	/// only to player-cast fireballs, so enemy-cast ones fly through them.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider col  ) {
if ( col.gameObject.tag == "Map" )
{
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Secret" )
{
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
if ( isCastedByPlayer == true )
{
if ( col.gameObject.tag.Contains("Enemy") )
{
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Barrel" )
{
// Barrels receive both direct damage and burn damage from the same hit.
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Decoration" )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

}

}
}


[System.Serializable]
public class SCRIPT_FIREEXTINGIUSHER : MonoBehaviour {

	public int health;

	public int maxHealth;

	public SpriteRenderer spriteRenderer ;

	public Sprite broken ;

	public GameObject explosionParticle ;
	public Material materialFrozen ;
	private Material materialNormal ;

	public float freezeTime ;
	/// <summary>
	/// Serialized inspector values override these constructor defaults.
	/// </summary>
	public SCRIPT_FIREEXTINGIUSHER () {
health = 18 ;
maxHealth = 18 ;
}

	public virtual void Start () {
materialNormal = spriteRenderer.material;
}

	public virtual void Update () {
// Freeze time stacks across calls. The normal material is re-applied every frame once the time
// runs out.
if ( freezeTime > 0 )
{
freezeTime -= Time.deltaTime *1 ;
}

else
{
spriteRenderer.material = materialNormal;
}

}

	/// <summary>
	/// Health is clamped to 0 before the object breaks. The collider is disabled first so nothing
	/// hits it while it is being destroyed.
	/// </summary>
	public virtual void ApplyDamage ( int Damage  ) {
health -= Damage;
if ( health <= 0 )
{
health = 0 ;
spriteRenderer.sprite = broken;
UnityEngine.Object.Instantiate( explosionParticle, transform.position, transform.rotation );
if ( (GetComponent(typeof(BoxCollider)) as BoxCollider) != (null as BoxCollider) )
{
(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false ;
}

UnityEngine.Object.Destroy( gameObject) ;
}

}

	public virtual void ApplyFreeze ( int time  ) {
spriteRenderer.material = materialFrozen;
freezeTime += time;
}
}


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

	/// <summary>
	/// Runs every frame. It refreshes the fuel HUD, shows the idle sprite (index 0) for the current
	/// upgrade, and decides whether to fire. Upgrades 0 and 2 fire a continuous flame stream, and
	/// upgrade 1 fires single hitscan lance shots.
	/// </summary>
	public virtual void Update () {
bool firelanceCanShoot = true ;
ammoBar.value = SCRIPT_PLAYER_SYSTEM.fuelAmmo;
ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.fuelAmmoMax;
ammoValue.text = ((string.Empty + SCRIPT_PLAYER_SYSTEM.fuelAmmo.ToString("0")) + "/" )+ SCRIPT_PLAYER_SYSTEM.fuelAmmoMax.ToString("0");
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
// All of these must hold to fire: the fire button is held, the shared wait timer has run out, no
// shot is in progress, the draw delay has finished, there is fuel, and no pause, spells, stats,
// roadmap or upgrades screen is open.
if ( hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && isAttacking == false && SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot == firelanceCanShoot && SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() )
{
if ( upgradesManager.getFlamerUpgrade() != 1 )
{
// The looping sound is only assigned and started when nothing is playing, so holding the button
// does not restart the clip every frame.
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

// The isAttacking flag set by Shoot blocks this branch on later frames until the shot's two
// rateOfFire waits have passed.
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

// The sound stops on release or when fuel runs out, whichever comes first.
if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo <= 0 || hardInput.GetKeyUp("Shoot") )
{
audioSource.Stop();
}

// Flame modes drain fuel by time held, not by shot. At 12 per second, 60 fuel lasts 5 seconds of
// holding.
if ( upgradesManager.getFlamerUpgrade() != 1 && hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0 && SCRIPT_PLAYER_SYSTEM.flamethrowerCanShoot == firelanceCanShoot )
{
SCRIPT_PLAYER_SYSTEM.fuelAmmo -= Time.deltaTime *12 ;
}

// The automatic switch to the next weapon on an empty press happens only when the
// ToggleChangeWeaponOnEmpty preference is 1.
if ( SCRIPT_PLAYER_SYSTEM.fuelAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && isAttacking == false && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1 )
{
weaponSwitch.findNextWeapon() ;
}

}

	/// <summary>
	/// Shows the firing sprite (index 1), waits rateOfFire, spawns one flame object for the current
	/// mode, then waits again before allowing the next shot.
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
	/// A lance shot costs exactly 1 fuel, fires one raycast, and holds the firing sprite for twice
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

	public virtual void shootFirelance () {
int damage = 2;
UnityEngine.Transform tr = fireOrigin.transform;
var hit= default(UnityEngine.RaycastHit);
var direction = tr.forward;
// Range is 1000 units, and only layers in layermask can be hit.
UnityEngine.Physics.Raycast( tr.position,direction,out hit, 1000, layermask );
if ( hit.collider != null )
{
rail.SetPosition( 1, hit.point );
hit.collider.SendMessageUpwards("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
// Sparks are rotated so their up axis follows the surface normal.
UnityEngine.Object.Instantiate( hitSparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal) );
}

else
{
// On a miss, the rail beam ends at a fixed point instead of a hit point.
rail.SetPosition( 1, nullFireOrigin.position );
}

}

	/// <summary>
	/// Each time the weapon is drawn, firing is locked, and the flash and rail effects are reset.
	/// EnableTheGun unlocks firing after the draw animation.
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

	public virtual IEnumerator EnableTheGun () {
// The 0.25 second delay covers the draw animation. Firing is unlocked only if fuel remains at that
// moment.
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


[System.Serializable]
public class SCRIPT_FLAMETHROWER_PICKUP : MonoBehaviour {

	public int ammo;
	public SCRIPT_FLAMETHROWER_PICKUP () {
ammo = 1 ;
}

	public virtual void OnTriggerEnter ( Collider col  ) {
if ( col.gameObject.tag == "Player" )
{
SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
// Fuel is refilled only while below the maximum, so a pickup touched at full fuel stays in the
// world.
if ( SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1 && SCRIPT_PLAYER_SYSTEM.fuelAmmo < SCRIPT_PLAYER_SYSTEM.fuelAmmoMax )
{
col.SendMessage("GiveAmmoFuel", ammo );
UnityEngine.Object.Destroy( gameObject) ;
}

// The first pickup grants the weapon itself. Weapon slot 11 is sent to the object three children
// below the player.
if ( SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 0 )
{
col.SendMessage("PickupFlamethrower");
col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 11 );
UnityEngine.Object.Destroy( gameObject) ;
}

}

}
}


[System.Serializable]
public class SCRIPT_FLARE : MonoBehaviour {

	public int damage;

	public AudioClip hitSound ;

	public bool isCastedByPlayer;

	public bool isStuck;

	public AudioClip stuckAudio ;
	public SCRIPT_FLARE () {
damage = 3 ;
}

	/// <summary>
	/// A flare that hits Map or Secret sticks there. It stops moving, steps back 0.2 units along
	/// its own forward axis so it sits outside the surface, becomes a child of the surface so it
	/// follows it, and is removed 3 seconds later.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider col  ) {
if ( col.gameObject.tag == "Map" )
{
(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(stuckAudio);
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = Vector3.zero;
isStuck = true;
transform.Translate( 0.2f*-Vector3.forward );
transform.parent = col.transform;
StartCoroutine( DelayedDeath() );
}

if ( col.gameObject.tag == "Secret" )
{
(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(stuckAudio);
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = Vector3.zero;
isStuck = true;
transform.Translate( 0.2f*-Vector3.forward );
transform.parent = col.transform;
StartCoroutine( DelayedDeath() );
}

SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
if ( isCastedByPlayer == true )
{
// The isStuck check keeps a flare already stuck in a wall from damaging enemies that walk into it.
if ( col.gameObject.tag.Contains("Enemy") && isStuck == false )
{
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Barrel" && isStuck == false )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Destroy( gameObject) ;
}

// Decorations take damage but do not consume the flare.
if ( col.gameObject.tag == "Decoration" && isStuck == false )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
}

}

}

	public virtual IEnumerator DelayedDeath () {
yield return new WaitForSeconds(3);
UnityEngine.Object.Destroy( gameObject) ;
}
}


[System.Serializable]
public class SCRIPT_FLOATING : MonoBehaviour {

	private float timer;
	private float theta;

	public int bobbingSpeed;

	public float bobbingAmount;

	public float randomStart;
	private float midpoint;
	public SCRIPT_FLOATING () {
bobbingSpeed = 10;
bobbingAmount = 0.2f;
randomStart = 60f;
midpoint = 0.22f;
}

	public virtual void Start () {
midpoint = transform.localPosition.y;
randomStart = UnityEngine.Random.Range( 0 ,60f );
}

	public virtual void FixedUpdate () {
float waveslice = 0 * Time.deltaTime;
int flicker = 1;
int moveY = 1;
if ( Mathf.Abs(flicker) == 0 && Mathf.Abs(moveY) == 0 )
{
theta = randomStart;
}

else
{
waveslice = Mathf.Sin(theta);
theta += bobbingSpeed * Time.deltaTime;
}

// 6.2831855 is 2π, so theta wraps after one full sine cycle.
if ( theta > 6.2831855f )
{
theta -= 6.2831855f;
}

float translateChange ;
int speed ;
float displacementY ;
Vector3 tempTransY ;
float tempTransY2 ;
float displacementX ;
if ( waveslice != 0 )
{
translateChange = waveslice*bobbingAmount;
speed = Mathf.Abs(flicker) + Mathf.Abs(moveY);
// Speed is clamped to 0 or 1, so it switches the bob on or off without scaling its amplitude.
speed = (int) Mathf.Clamp( speed,0,1 );
translateChange = speed*translateChange;
// The bob is centred on the local Y recorded in Start, which is ±bobbingAmount around it, for
// example 1.0 ± 0.2.
displacementY = midpoint +translateChange;
tempTransY = transform.localPosition;
tempTransY.y = (tempTransY2 = displacementY);
transform.localPosition = tempTransY;
}

else
{
displacementX = midpoint;
tempTransY = transform.localPosition;
tempTransY.y = (tempTransY2 = displacementX);
transform.localPosition = tempTransY;
}

}
}


[System.Serializable]
public class SCRIPT_FLOOR_TRAP : MonoBehaviour {

	public AudioSource audioSource ;

	public AudioClip audioClip ;

	public Transform spawnOrigin ;

	public GameObject rubbleObject ;


	public virtual IEnumerator destroyDelay () {
yield return new WaitForSeconds(3);
UnityEngine.Object.Destroy( gameObject) ;
}
}
