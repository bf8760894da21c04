/*
 * Runs a crossbow weapon that has three modes chosen by the crossbow upgrade level: a single-shot
 * crossbow at 0, a ballista at 1 and a triple shot at 2. Each frame, Update refreshes the ammo UI,
 * shows an idle sprite when no attack is running, and starts the attack coroutine for the current
 * mode. The coroutines share the static SCRIPT_PLAYER_SYSTEM.crossbowCanShoot flag to block a new
 * shot until their reload frames end. OnEnable clears that flag on each draw and lets EnableTheGun
 * restore it from the reserve ammo 0.25 s later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The sprite arrays must hold at least 10 (sprites), 11 (spritesBallista) and 15
/// (spritesTripleShot) entries, because the coroutines index up to those counts.
/// </summary>
[System.Serializable]
public class SCRIPT_WEAPON_CROSSBOW : MonoBehaviour
{
	public Sprite[] sprites;
	public Sprite[] spritesTripleShot;
	public Sprite[] spritesBallista;
	/// <summary>
	/// Used as the number of seconds waited between animation frames, not as a rate.
	/// </summary>
	public float framesPerSecond = 0.03f;

	//Projectile
	public Rigidbody projectile;
	/// <summary>
	/// Fired only by ShootingBallista. It uses the same origin and speed as the normal bolt.
	/// </summary>
	public Rigidbody projectileBallista;
	public int projectileSpeed = 5;
	public Transform projectileOrigin;

	//AmmoBar
	public Text ammoValue;
	public Slider ammoBar;

	//Audio
	public AudioSource audioSource;
	public AudioClip audioShoot;
	public AudioClip audioReload;
	public AudioClip audioShootBallista;
	public AudioClip audioReloadBallista;

	//Spread
	public float spreadFactor = 0.02f;
	
	//Triple Shot
	public int currentAmmo = 3;

	/// <summary>
	/// True while an attack coroutine runs, so Update leaves that coroutine's animation frames
	/// alone instead of forcing the idle sprite.
	/// </summary>
	bool isAttacking;
	/// <summary>
	/// Set false on each enable and true after the 0.25 s draw delay. checkAmmo reads it to decide
	/// whether it may re-enable shooting.
	/// </summary>
	bool gunDrawn;

	public SCRIPT_PLAYER_SYSTEM player;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;

	void Update()
	{
		// The slider and the "ammo/max" text both read the static reserve count every frame, so
		// they need no events.
		ammoBar.value = SCRIPT_PLAYER_SYSTEM.crossbowAmmo;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax;

		// The three upgrade checks are separate ifs, but an upgrade value can match only one of
		// them. A value outside 0–2 shows no idle sprite.
		if(upgradesManager.getCrossbowUpgrade() == 0)
		{
			if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 0 && !isAttacking)
				GetComponent<SpriteRenderer>().sprite = sprites[4];
			
			else if(!isAttacking)
				GetComponent<SpriteRenderer>().sprite = sprites[0];
		}

		if(upgradesManager.getCrossbowUpgrade() == 1)
		{
			if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 0 && !isAttacking)
				GetComponent<SpriteRenderer>().sprite = spritesBallista[3];
			
			else if(!isAttacking)
				GetComponent<SpriteRenderer>().sprite = spritesBallista[0];
		}

		if(upgradesManager.getCrossbowUpgrade() == 2)
		{
			// currentAmmo is the number of bolts left in the three-bolt clip. The idle frame shows
			// how many bolts are loaded, capped by the reserve. For example, currentAmmo 3 with
			// reserve 2 shows frame 3, and a reserve of 1 shows frame 6.
			if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0 && !isAttacking)
			{
				if(currentAmmo == 3)
				{
					if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo >= 3)
						GetComponent<SpriteRenderer>().sprite = spritesTripleShot[0];

					else if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 2)
						GetComponent<SpriteRenderer>().sprite = spritesTripleShot[3];

					else if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 1)
						GetComponent<SpriteRenderer>().sprite = spritesTripleShot[6];
				}
				else if(currentAmmo == 2)
				{
					if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 2)
						GetComponent<SpriteRenderer>().sprite = spritesTripleShot[3];
					
					else if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 1)
						GetComponent<SpriteRenderer>().sprite = spritesTripleShot[6];
				}
				else if(currentAmmo == 1)
					GetComponent<SpriteRenderer>().sprite = spritesTripleShot[6];
			}
			else if(!isAttacking)
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[8];
		}

		ammoValue.text = "" + SCRIPT_PLAYER_SYSTEM.crossbowAmmo + "/" + SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax;

		// A shot starts only while crossbowCanShoot is true, and every coroutine clears that flag
		// at once, so a second shot cannot overlap a running one. The shot is also refused while
		// waitTimer is positive, while the game is paused, and while the spells, stats, roadmap or
		// upgrades screen is open.
		if(SCRIPT_PLAYER_SYSTEM.crossbowCanShoot == true && hardInput.GetKeyDown("Shoot") 
		   && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened 
		   && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
		{
			if(upgradesManager.getCrossbowUpgrade() == 0)
				StartCoroutine(MainFunction());

			if(upgradesManager.getCrossbowUpgrade() == 1)
				StartCoroutine(MainFunctionBallista());

			if(upgradesManager.getCrossbowUpgrade() == 2)
				StartCoroutine(MainFunctionTripleShot());
		}
		
		// This check runs apart from crossbowCanShoot. Pressing shoot with an empty reserve
		// switches weapons only when the saved toggle equals 1.
		if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo == 0 && hardInput.GetKeyDown("Shoot") && !(SCRIPT_PLAYER_SYSTEM.waitTimer > 0) && !isAttacking) {
			if (FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
				weaponSwitch.findNextWeapon();
		}
		
	}

	//SIMPLE CROSSBOW
	IEnumerator MainFunction()
	{
		isAttacking = true;

		// If the shot empties the reserve, the reload branch below is skipped and the flag stays
		// false. Within this class, only a later OnEnable sets it back to true.
		SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = false;
		SCRIPT_PLAYER_SYSTEM.crossbowAmmo--;
		GetComponent<SpriteRenderer>().sprite = sprites[1];
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = sprites[2];
		audioSource.PlayOneShot(audioShoot);
		// The bolt leaves on the second frame, after one frame delay, and the ammo was already
		// taken when the coroutine began.
		Shooting();
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = sprites[3];
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = sprites[4];

		if (SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0)
		{
			audioSource.PlayOneShot(audioReload);
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = sprites[5];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = sprites[6];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = sprites[7];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = sprites[8];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = sprites[9];
			SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = true;
		}

		isAttacking = false;
	}

	//SIMPLE CROSSBOW -- Triple Shot
	IEnumerator MainFunctionTripleShot()
	{
		isAttacking = true;
		SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = false;

		// Each call fires the next bolt of the clip and takes one from both the clip and the
		// reserve. With currentAmmo at 0, none of these branches runs, so nothing is fired or
		// spent.
		if(currentAmmo == 3)
		{
			currentAmmo--;
			SCRIPT_PLAYER_SYSTEM.crossbowAmmo--;
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[0];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[1];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[2];
			audioSource.PlayOneShot(audioShoot);
			Shooting();
		}
		else if(currentAmmo == 2)
		{
			currentAmmo--;
			SCRIPT_PLAYER_SYSTEM.crossbowAmmo--;
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[3];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[4];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[5];
			audioSource.PlayOneShot(audioShoot);
			Shooting();
		}
		else if(currentAmmo == 1)
		{
			currentAmmo--;
			SCRIPT_PLAYER_SYSTEM.crossbowAmmo--;
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[6];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[7];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[8];
			yield return new WaitForSeconds(framesPerSecond);
			audioSource.PlayOneShot(audioShoot);
			Shooting();

			// The clip refills to 3 only when reserve is left after the third bolt. Otherwise
			// currentAmmo stays at 0 until checkAmmo runs on the next enable, or until pickups
			// raise it.
			if(SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0)
			{
				audioSource.PlayOneShot(audioReload);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[9];
				yield return new WaitForSeconds(framesPerSecond);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[10];
				yield return new WaitForSeconds(framesPerSecond);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[11];
				yield return new WaitForSeconds(framesPerSecond);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[12];
				yield return new WaitForSeconds(framesPerSecond);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[13];
				yield return new WaitForSeconds(framesPerSecond);
				GetComponent<SpriteRenderer>().sprite = spritesTripleShot[14];
				currentAmmo = 3;
			}
		}
		
		
		// Unlike the other two modes, this sets the flag to true even when the reserve is empty.
		SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = true;
		isAttacking = false;
	}

	//BALLISTA
	IEnumerator MainFunctionBallista()
	{
		isAttacking = true;

		SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = false;
		// In god mode the reserve is not spent, so the reload branch below always runs once the
		// reserve is positive.
		if (!SCRIPT_PLAYER_SYSTEM.god) SCRIPT_PLAYER_SYSTEM.crossbowAmmo--;
		audioSource.PlayOneShot(audioShootBallista);
		// The ballista bolt is spawned before the first frame, with no delay, unlike the normal
		// crossbow.
		ShootingBallista();
		GetComponent<SpriteRenderer>().sprite = spritesBallista[0];
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = spritesBallista[1];
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = spritesBallista[2];
		yield return new WaitForSeconds(framesPerSecond);
		GetComponent<SpriteRenderer>().sprite = spritesBallista[3];

		if (SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0)
		{
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[4];
			audioSource.PlayOneShot(audioReloadBallista);
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[5];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[6];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[7];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[8];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[9];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesBallista[10];
			SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = true;
		}

		isAttacking = false;
	}

	//CROSSBOW & TRIPLE SHOT
	public void Shooting()
	{
		Rigidbody r = null;
        // Spawns a copy of the prefab at the origin's pose and gives it a velocity along the
        // origin's forward axis. With projectileSpeed 5, it moves at 5 units per second.
        r = Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation) as Rigidbody;
		r.velocity = projectileOrigin.forward * projectileSpeed;
	}

	//BALLISTA
	public void ShootingBallista()
	{
		Rigidbody r = null;
        r = Instantiate(projectileBallista, projectileOrigin.position, projectileOrigin.rotation) as Rigidbody;
		r.velocity = projectileOrigin.forward * projectileSpeed;
	}
	
	/// <summary>
	/// Adds one bolt to the triple-shot clip per call and never goes above 3. The static reserve is
	/// left unchanged.
	/// </summary>
	public void ReloadAfterPickupCrossbow()
	{
		if(currentAmmo < 3)
			currentAmmo++;
	}
	
	//TRIPLE SHOT
	IEnumerator checkAmmo()
	{
		// Refills the clip only when it is empty. Six frames with five waits take 0.15 s at the
		// default 0.03 s. That ends before the 0.25 s draw, so gunDrawn is still false and
		// EnableTheGun decides the flag instead.
		if(currentAmmo <= 0)
		{
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[9];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[10];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[11];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[12];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[13];
			yield return new WaitForSeconds(framesPerSecond);
			GetComponent<SpriteRenderer>().sprite = spritesTripleShot[14];
			currentAmmo = 3;
			if (gunDrawn) SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = true;
		}
	}
	
	/// <summary>
	/// Leaves crossbowCanShoot false during the draw; EnableTheGun sets it from the ammo count 0.25
	/// s later, and checkAmmo may also set it true once its clip refill ends after the draw.
	/// </summary>
	void OnEnable()
	{
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = false;
		gunDrawn = false;
		StartCoroutine(checkAmmo());
		// The draw animation is played on the object found by the name "WEAPONS", so that object
		// must exist with an Animation component.
		GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");
		StartCoroutine(EnableTheGun());
	}

	IEnumerator EnableTheGun()
	{ 
        yield return new WaitForSeconds(0.25f);
		gunDrawn = true;
		
		// The two checks together cover every ammo value, so after the draw the flag always
		// matches whether any reserve is left.
		if (SCRIPT_PLAYER_SYSTEM.crossbowAmmo <= 0) SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = false;
		if (SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0) SCRIPT_PLAYER_SYSTEM.crossbowCanShoot = true;
    }
	
	public void Main() {}
}
