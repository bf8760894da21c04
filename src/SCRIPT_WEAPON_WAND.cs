using System.Collections;
using UnityEngine;

[System.Serializable]
public class SCRIPT_WEAPON_WAND : MonoBehaviour {

	// Weapon sprites
	public Sprite[] weaponSprites;
	public Sprite[] shootingLoaded;
	public Sprite[] loadingSprites, loadedLoop;
	public Sprite lightningGunIdle;
	public Sprite [] lightningGun;
	public Sprite freezeStaffIdle;
	public Sprite [] freezeStaffAttack; 
	public float framesPerSecond = 0.03f;

	// Animation variables
	public float frameRate = 10;

	// Variables to do with projectiles
	public Rigidbody projectile, projectileBullethell;
	public int projectileSpeed = 5;
	public Transform projectileOrigin, railOrigin;
	public SCRIPT_BLOOD_MANAGER bloodManager;
	public GameObject hitSparks, frostSparks, frostDecal;

	// Variables to do with UI
	public UnityEngine.UI.Text ammoValue;
	public UnityEngine.UI.Slider ammoBar;

	// Audio variables
	public AudioSource audioSource;
	public AudioSource audioSourceLoading;
	public AudioClip audioShoot, audioShootLoaded, audioShootFreeze, audioCooldownFreeze, audioCharge, fullyLoaded, lightGunAudio;

	// Scripts
	public SCRIPT_RAIL_DECREASE railFlash;
	public SCRIPT_MUZZLEFLASH muzzleflash;
	public LineRenderer rail;
	
	// Base variables
	public float baseFreezeTime = 3;
	public float lightDamage = 0.1f;
	public float rateOfFire = 0.3f, spreadFactor = 0.02f;
	public float shotFreezeManaBaseCost = 5;
	public float shotFreezeManaCost;

	// Loading variables
	public float loading;
	public float cooldownTimer;
	public int loadingSequence;
	private bool isAttacking, alreadyLoaded;

	// Layermask
	public LayerMask layermask;

	// Bool stuff
	private bool hasPenetrated, hasPressedButton;

	// Scripts
	public SCRIPT_PLAYER_SYSTEM playerScript;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;

	// Temp loading
	public float tempLoadingMana;

	// Update is called once per frame
	public void Update () {

		// Change frozen time cost
		shotFreezeManaCost = shotFreezeManaBaseCost * SCRIPT_PLAYER_SYSTEM.manaDrain;

		// Change sprite
		if (upgradesManager.getStaffUpgrade() == 0 && !isAttacking && !alreadyLoaded)
        {
			// Idle sprites are set only while not attacking, so the coroutines' attack frames are
			// not overwritten each frame.
			GetComponent<SpriteRenderer>().sprite = weaponSprites[0];
		}
		if (upgradesManager.getStaffUpgrade() == 1 && !isAttacking)
        {
			GetComponent<SpriteRenderer>().sprite = lightningGunIdle;
		}
		if (upgradesManager.getStaffUpgrade() == 2 && !isAttacking)
		{
			GetComponent<SpriteRenderer>().sprite = freezeStaffIdle;
		}

		// Update ammo
		ammoValue.text = string.Empty + SCRIPT_PLAYER_SYSTEM.mana.ToString("0") + "/" + SCRIPT_PLAYER_SYSTEM.maxMana.ToString("0");
		ammoBar.value = SCRIPT_PLAYER_SYSTEM.mana;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;

		// Actual shoot
		{
			// Normal wand
			if (upgradesManager.getStaffUpgrade() == 0)
            {
				// Charging
				if (SCRIPT_PLAYER_SYSTEM.mana != 0 && SCRIPT_PLAYER_SYSTEM.wandCanShoot == true)
				{
					if (hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.paused == false && SCRIPT_PLAYER_SYSTEM.statsOpened == false && spellsManager.getSpellsOpened() == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
					{
						// Remember that there is a shoot input
						hasPressedButton = true;

						// Charge timer
						cooldownTimer = cooldownTimer + Time.deltaTime * 1;

						// If player has fully charged, loop the fully loaded sprites
						if (loading >= 1.5f)
						{
							// Frame index wraps with time. For example, at frameRate 10 and
							// Time.time 2.37 with 5 loop sprites, 23.7 % 5 = 3.7, which gives
							// sprite 3.
							int index = (int)(Time.time * frameRate % loadedLoop.Length);
							GetComponent<SpriteRenderer>().sprite = loadedLoop[index];

							// Audio
							if (audioSourceLoading.isPlaying == false)
							{
								audioSourceLoading.loop = true;
								audioSourceLoading.clip = fullyLoaded;
								audioSourceLoading.Play();
							}
						}

						// Shoot timer is small AND hasn't played the loading animation ONCE
						if (cooldownTimer > 0.1f && loading < 1.5f && alreadyLoaded == false && isAttacking == false)
						{
							StartCoroutine(LoadTheWand());
							alreadyLoaded = true;
						}

						// Muzzleflash
						muzzleflash.PlayMuzzle();

						// Charge the gun
						if (cooldownTimer > 0.3f && loading < 1.5f)
						{
							loading = loading + Time.deltaTime * 1;
							// Charge cost grows with how far charged. Loading rises 1 per second
							// from 0 to 1.5, so the full charge gathers about 3 × (1.5² / 2) ≈ 3.4
							// mana. It is taken from mana only when the rail shot fires.
							tempLoadingMana += loading * 3 * Time.deltaTime;
						}
					}
				}

				/// Shooting
				{
					// Run out of mana
					if (cooldownTimer > 0.1f && loading > 0 && (!(SCRIPT_PLAYER_SYSTEM.mana > 0)) && SCRIPT_PLAYER_SYSTEM.wandCanShoot == true)
					{
						StartCoroutine(MainFunction());

						// Reset loading
						loading = 0;
						tempLoadingMana = 0;

						// Disable the wand
						SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;
					}

					// Shoot code
					if (SCRIPT_PLAYER_SYSTEM.mana != 0 && SCRIPT_PLAYER_SYSTEM.wandCanShoot == true)
					{
						if (hardInput.GetKeyUp("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.paused == false && (!(spellsManager.getSpellsOpened())) && SCRIPT_PLAYER_SYSTEM.statsOpened == false && spellsManager.getSpellsOpened() == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
						{
							// Releasing always restarts the hold timer, whichever shot follows.
							cooldownTimer = 0;

							// Loading is less than 1.5 and player has pressed the shoot button. Only regular shot.
							if (loading < 1.5f && hasPressedButton == true)
							{
								tempLoadingMana = 0;
								StartCoroutine(MainFunction());
								hasPressedButton = false;
							}

							// Loading is more than 1.5 and player has pressed the button
							if (loading >= 1.5f && hasPressedButton == true)
							{
								// Subtract from DND what you were charging
								SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - tempLoadingMana;
								tempLoadingMana = 0;

								StartCoroutine(MainFunctionRail());
								hasPressedButton = false;
							}
						}
					}
				}
			}

			// Lightning gun code
			else if (upgradesManager.getStaffUpgrade() == 1)
            {
				// The beam fires once per frame while held. Damage climbs 0.01 per frame that
				// hits, from 0.1 up to 0.51, because the check allows one step past 0.5.
				if (SCRIPT_PLAYER_SYSTEM.mana != 0 && SCRIPT_PLAYER_SYSTEM.wandCanShoot == true)
				{
					if (hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.paused == false && (!(spellsManager.getSpellsOpened())) && SCRIPT_PLAYER_SYSTEM.statsOpened == false && spellsManager.getSpellsOpened() == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
					{
						// Normal loop
						int index = (int)(Time.time * frameRate % lightningGun.Length);
						GetComponent<SpriteRenderer>().sprite = lightningGun[index];

						// Fire
						LightningFunction();

						// Audio
						if (audioSource.isPlaying == false)
						{
							audioSource.clip = lightGunAudio;
							audioSource.loop = true;
							audioSource.Play();
						}

						// Cost
						if (SCRIPT_PLAYER_SYSTEM.god == false) SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - (SCRIPT_PLAYER_SYSTEM.manaDrain + lightDamage * 10) * Time.deltaTime;

						// Negatives
						if (SCRIPT_PLAYER_SYSTEM.mana <= 0)
                        {
							// The ramped beam damage drops back to its base when mana runs dry,
							// and the looping beam sound stops.
							lightDamage = 0.1f;
							if (audioSource.isPlaying == true)
								audioSource.Stop();
						}
					}
				}

				// Stop when you let go of shoot button
				if (hardInput.GetKeyUp("Shoot"))
				{
					// Releasing resets the beam ramp, so each new hold starts at 0.1 damage.
					lightDamage = 0.1f;
					if (audioSource.isPlaying == true)
						audioSource.Stop();
				}
			}

			// Freeze staff code
			else if (upgradesManager.getStaffUpgrade() == 2)
            {
				if (SCRIPT_PLAYER_SYSTEM.mana != 0 && SCRIPT_PLAYER_SYSTEM.wandCanShoot == true)
				{
					if (hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.paused == false && (!(spellsManager.getSpellsOpened())) && SCRIPT_PLAYER_SYSTEM.statsOpened == false && spellsManager.getSpellsOpened() == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
					{
						StartCoroutine(FreezeStaffFunction());
					}
				}
			}

			// Switch weapons automatically when out of mana
			if (SCRIPT_PLAYER_SYSTEM.mana == 0 && hardInput.GetKey("Shoot") != 0 && isAttacking == false && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
				weaponSwitch.findNextWeapon();
		}
	}
	#region Loading, idle animation
	public IEnumerator LoadTheWand()
	{
		// Use the separate loading audio source, so the attacking shit cannot overwrite what i want it to
		audioSourceLoading.clip = audioCharge;
		audioSourceLoading.Play();

		// Go through the charge animation until it's done
		for (int i = 0; i < 15; i++)
		{
			// The key is rechecked every 0.1 s, and letting go cancels the animation and sound.
			// loadingSprites needs at least 15 entries.
			if (hardInput.GetKey("Shoot") != 0)
			{
				GetComponent<SpriteRenderer>().sprite = loadingSprites[i];

				yield return new WaitForSeconds(0.1f);
			}
			else // Wow you let go, break the sequence.
			{
				audioSourceLoading.Stop();
				yield break;
			}
		}

		// Done
		audioSourceLoading.Stop();
	}
	#endregion
	#region Normal shot
	public IEnumerator MainFunction()
	{
		// Say you're attacking
		isAttacking = true;

		// Disable your firing
		SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;

		// Cost
		if (SCRIPT_PLAYER_SYSTEM.god == false) SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - (1 * SCRIPT_PLAYER_SYSTEM.manaDrain);

		// Audio
		audioSource.loop = false;
		// Scaling pitch by timeScale makes shots sound lower during slow motion. The 0.9–1.1
		// random range varies repeated shots.
		audioSource.pitch = Random.Range(0.9f, 1.1f) * Time.timeScale;
		audioSource.PlayOneShot(audioShoot);

		// Shoot and wait
		Shooting();

		// Attack animation
		GetComponent<SpriteRenderer>().sprite = weaponSprites[1];
		// weaponSprites needs at least 5 entries. Each frame lasts framesPerSecond, so the shot
		// animation takes 5 × 0.03 = 0.15 s at the default.
		yield return new WaitForSeconds(framesPerSecond);

		// Effects
		muzzleflash.PlayMuzzle();

		GetComponent<SpriteRenderer>().sprite = weaponSprites[2];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = weaponSprites[3];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = weaponSprites[4];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = weaponSprites[0];
		yield return new WaitForSeconds(framesPerSecond);

		// Enable firing again
		if (SCRIPT_PLAYER_SYSTEM.mana > 0)
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = true;

		// Reset to default loadingsequence
		loadingSequence = 0;

		// No longer attacking
		isAttacking = false;

		// Reset all bools
		alreadyLoaded = false;
	}
#endregion
	#region Rail
	public IEnumerator MainFunctionRail()
	{
		// Disable load audio source
		audioSourceLoading.Stop();

		// Position for rail at start
		rail.SetPosition(0, railOrigin.position);

		// Say you're attacking
		isAttacking = true;

		// Disable your firing
		SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;

		// Shoot and wait
		ShootingRail();

		// Audio
		audioSource.pitch = Random.Range(0.9f, 1.1f) * Time.timeScale;
		audioSource.PlayOneShot(audioShootLoaded);

		// Attack animation
		GetComponent<SpriteRenderer>().sprite = shootingLoaded[0];

		// Effects
		muzzleflash.PlayMuzzle();
		// The rail flash starts together with the first animation frame, after ShootingRail has
		// set the line points.
		railFlash.PlayRail();

		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = shootingLoaded[1];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = shootingLoaded[2];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = shootingLoaded[3];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = shootingLoaded[4];
		yield return new WaitForSeconds(framesPerSecond);

		GetComponent<SpriteRenderer>().sprite = weaponSprites[0];
		yield return new WaitForSeconds(framesPerSecond);

		// Enable firing again
		if (SCRIPT_PLAYER_SYSTEM.mana > 0)
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = true;

		// Reset to default loadingsequence
		loadingSequence = 0;

		// No longer attacking
		isAttacking = false;

		// Reset all bools
		alreadyLoaded = false;
	}
	#endregion
	#region Lightning gun
	public void LightningFunction()
	{
		// Position for rail at start
		rail.SetPosition(0, railOrigin.position);

		// Say you're attacking
		isAttacking = true;

		// Disable your firing
		SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;

		// Shoot and wait
		ShootingLightningGun();

		// Effects
		muzzleflash.PlayMuzzle();
		railFlash.PlayRail();

		// Enable firing again
		if (SCRIPT_PLAYER_SYSTEM.mana > 0)
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = true;

		// No longer attacking
		isAttacking = false;
	}
	#endregion
	#region Freeze staff
	public IEnumerator FreezeStaffFunction()
	{
		// Say you're attacking
		isAttacking = true;

		// Disable your firing
		SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;

		// Shoot and wait
		ShootingFreezeStaff();

		// Cost
		if (SCRIPT_PLAYER_SYSTEM.god == false)
			SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - shotFreezeManaCost;

		// Audio
		audioSource.loop = false;
		audioSource.pitch = Random.Range(0.9f, 1.1f) * Time.timeScale;
		audioSource.PlayOneShot(audioShootFreeze);

		// Effects
		muzzleflash.PlayMuzzle();

		// Attack animation
		for (int i = 0; i < freezeStaffAttack.Length; i++)
        {
			GetComponent<SpriteRenderer>().sprite = freezeStaffAttack[i];
			// Frame 4 holds much longer than the rest. With framesPerSecond 0.03 it holds 0.82 s
			// against 0.10 s for the others, which sets the freeze staff's rate of fire.
			if (i == 4) // Longer charge
				yield return new WaitForSeconds(framesPerSecond + 0.79f);
			else
				yield return new WaitForSeconds(framesPerSecond + 0.07f);

			// These checks run after the frame's wait, so the cooldown sound plays once frame 5
			// has been shown. Frames 6 to 9 each flash the muzzle.
			if (i == 5) // Cooldown audio
				audioSource.PlayOneShot(audioCooldownFreeze);
			if (i > 5 && i < 10)
				muzzleflash.PlayMuzzle();
		}

		// Enable firing again
		if (SCRIPT_PLAYER_SYSTEM.mana > 0)
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = true;

		// No longer attacking
		isAttacking = false;
	}
    #endregion
    #region Before main shooting function

    // Rail shoot
    public void ShootingRail()
	{
		// Set the amount of positions
		rail.positionCount = 2;

		// Reset all bools
		hasPenetrated = false;

		// The int overload of Random.Range excludes the max, so the first hit deals 30–39. Each
		// later hit deals 5 less: 25–34, 20–29, 15–24, then 10–19. Wisdom / 3 is added to each.
		int damageToDeal = (int)Random.Range(30, 40);

		// Bullet spread variables
		Transform camTransform = Camera.main.transform;

		// Raytracing variables
		RaycastHit hit = default(RaycastHit), hit2 = default(RaycastHit), hit3 = default(RaycastHit), hit4 = default(RaycastHit), hit5 = default(RaycastHit);

		// Forward direction of the camera
		Vector3 camForward = camTransform.forward;

		// Raytrace forward, max 1 kilometer or hits an object
		Physics.Raycast(camTransform.position, camForward, out hit, 1000, layermask);

		// Check if you actually hit an object
		if (hit.collider != null)
		{
			// Draw the rail to what it's hit
			rail.SetPosition(1, hit.point);

			// Script referencing and function calls to apply damage
			hit.collider.SendMessageUpwards("ApplyDamage", damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom / 3, SendMessageOptions.DontRequireReceiver);

			// Setting up the next damage value
			damageToDeal = damageToDeal - 5;

			// Spawn Sparks
			Instantiate(hitSparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));

			// Spawn on hit
			bloodManager.InstantiateBloodRaycast(hit, false);

			// If what the ray hits is not a "wall", then continue
			if (hit.collider.tag != "Wall" && hit.collider.tag != "Map")
			{
				// Raytrace forward, max 1 kilometer or hits an object
				Physics.Raycast(hit.point, camForward, out hit2, 1000, layermask);
				// Only the first hit checks for Wall or Map tags. Once it has penetrated, the
				// later rays continue through any collider they reach.
				hasPenetrated = true;
			}
		}

		// Only penetrate if it hits a non wall object
		if (hasPenetrated == true)
		{
			// First hit
			if (hit2.collider != null)
			{
				// Positions & recursions
				rail.positionCount = 3;
				// The rail's point count grows one per hit, so the line ends exactly at the last
				// collider struck, up to 6 points.
				rail.SetPosition(2, hit2.point);

				// Script referencing to apply damage
				hit2.collider.SendMessageUpwards("ApplyDamage", damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom / 3, SendMessageOptions.DontRequireReceiver);

				// Setting up the next damage value
				damageToDeal = damageToDeal - 5;

				// Spawn Sparks
				Instantiate(hitSparks, hit2.point, Quaternion.FromToRotation(Vector3.up, hit2.normal));

				// Spawn on hit
				bloodManager.InstantiateBloodRaycast(hit2, false);

				// Raytrace forward, max 1 kilometer or hits an object
				Physics.Raycast(hit2.point, camForward, out hit3, 1000, layermask);
			}

			// Second hit
			if (hit3.collider != null)
			{
				// Positions & recursions
				rail.positionCount = 4;
				rail.SetPosition(3, hit3.point);

				// Script referencing to apply damage
				hit3.collider.SendMessageUpwards("ApplyDamage", damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom / 3, SendMessageOptions.DontRequireReceiver);

				// Setting up the next damage value
				damageToDeal = damageToDeal - 5;

				// Spawn Sparks
				Instantiate(hitSparks, hit3.point, Quaternion.FromToRotation(Vector3.up, hit3.normal));

				// Spawn on hit
				bloodManager.InstantiateBloodRaycast(hit3, false);

				// Raytrace forward, max 1 kilometer or hits an object
				Physics.Raycast(hit3.point, camForward, out hit4, 1000, layermask);
			}

			// Third hit
			if (hit4.collider != null)
			{
				// Positions & recursions
				rail.positionCount = 5;
				rail.SetPosition(4, hit4.point);

				// Script referencing to apply damage
				hit4.collider.SendMessageUpwards("ApplyDamage", damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom / 3, SendMessageOptions.DontRequireReceiver);

				// Setting up the next damage value
				damageToDeal = damageToDeal - 5;

				// Spawn Sparks
				Instantiate(hitSparks, hit4.point, Quaternion.FromToRotation(Vector3.up, hit4.normal));

				// Spawn on hit
				bloodManager.InstantiateBloodRaycast(hit4, false);

				// Raytrace forward, max 1 kilometer or hits an object
				Physics.Raycast(hit4.point, camForward, out hit5, 1000, layermask);
			}

			// Fourth hit
			if (hit5.collider != null)
			{
				// Positions & recursions
				rail.positionCount = 6;
				rail.SetPosition(5, hit5.point);

				// Script referencing to apply damage
				hit5.collider.SendMessageUpwards("ApplyDamage", damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom / 3, SendMessageOptions.DontRequireReceiver);

				// Spawn Sparks
				Instantiate(hitSparks, hit5.point, Quaternion.FromToRotation(Vector3.up, hit5.normal));

				// Spawn on hit
				bloodManager.InstantiateBloodRaycast(hit5, false);
			}
		}

		// Make this at 0 so you actually see the other thing
		loading = 0;
	}
	
	// Lightning gun shoot
	public void ShootingLightningGun()
	{
		// Small positions, so rails stay straight
		rail.positionCount = 2;

		// Bullet spread variables
		Transform camTransform = Camera.main.transform;

		// Raytracing variables
		RaycastHit hit;

		// Forward direction of the camera
		Vector3 camForward = camTransform.forward;

		// Raytrace forward, max 1 kilometer or hits an object
		Physics.Raycast(camTransform.position, camForward, out hit, 1000, layermask);

		// Check if you actually hit an object
		if (hit.collider != null)
		{
			// Draw the rail to what it's hit
			rail.SetPosition(1, hit.point);

			// Script referencing and function calls to apply damage
			hit.collider.SendMessageUpwards("ApplyDamage", lightDamage + SCRIPT_PLAYER_SYSTEM.wisdom / 100, SendMessageOptions.DontRequireReceiver);

			// Spawn Sparks
			Instantiate(hitSparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));

			// Increase the damage up to a cap
			if (!(lightDamage > 0.5f))
				lightDamage = lightDamage + 0.01f;
		}
	}

	// Freeze staff shoot
	public void ShootingFreezeStaff()
	{
		int damageToDeal = 10;

		// Bullet spread variables
		Transform camTransform = Camera.main.transform;

		// Raytracing variables
		RaycastHit hit;

		// Forward direction of the camera
		Vector3 camForward = camTransform.forward;

		// Raytrace forward, max 1 kilometer or hits an object
		Physics.Raycast(camTransform.position, camForward, out hit, 1000, layermask);

		// Check if you actually hit an object
		if (hit.collider != null)
		{
			// Draw the rail to what it's hit
			rail.SetPosition(1, hit.point);

			// Script referencing and function calls to apply damage
			hit.collider.SendMessageUpwards("ApplyFreeze", baseFreezeTime + (damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom * 2) / 10, SendMessageOptions.DontRequireReceiver);
			// Operator precedence applies wisdom × 2 / 10 before the addition. With damageToDeal
			// 10 this is 20 plus that wisdom term.
			hit.collider.SendMessageUpwards("ApplyDamage", damageToDeal + (damageToDeal + SCRIPT_PLAYER_SYSTEM.wisdom * 2/10), SendMessageOptions.DontRequireReceiver);

			// Spawn Sparks
			Instantiate(frostSparks, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));

			// Spawn Decal
			Instantiate(frostDecal, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));

			// Spawn on hit
			bloodManager.InstantiateBloodRaycast(hit, false);
		}

		// Make this at 0 so you actually see the other thing
		loading = 0;
	}

	// Spawns projectiles
	public void Shooting()
	{
		// Get target direction and rotate the spawned projectiles towards it
		Rigidbody projectileHolder = null;
		projectileHolder = Instantiate(projectile, projectileOrigin.position, projectileOrigin.rotation) as Rigidbody;

		// If this IS a loaded projectile, make it deal more damage and go faster.
		if (loading > 0)
		{
			// A partially charged shot adds loading × 2 to damage and speed. At loading 1.0 the
			// default speed 5 becomes 7.
			projectileHolder.GetComponent<SCRIPT_PROJECTILE>().damage = projectileHolder.GetComponent<SCRIPT_PROJECTILE>().damage + (loading * 2);
		}
		projectileHolder.velocity = projectileOrigin.forward * (projectileSpeed + (loading * 2));

		// Make this at 0 so you actually see the other thing
		loading = 0;
	}
    #endregion

    #region On enable

    // About to be disabled/enabled...
    public void OnEnable()
    {
		// Reset bool
		hasPressedButton = false;

		// Reset screenshake
		SCRIPT_PLAYER_SYSTEM.shakeTime = false;

		// Animation reset
		GetComponent<SpriteRenderer>().sprite = weaponSprites[0];

		// Reset other scripts
		muzzleflash.ResetMuzzle();
		railFlash.ResetRail();

		// Aaaaand disable just in case :)
		SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;
		loading = 0;
		isAttacking = false;

		// Animation
		GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");

		// Stop staff from firing for a bit
		StartCoroutine(EnableTheGun());
	}

	// Enable gun a little bit later
	public IEnumerator EnableTheGun()
	{
		// Yield
		yield return new WaitForSeconds(0.25f);

		// No mana
		if (SCRIPT_PLAYER_SYSTEM.mana <= 0)
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = false;
		else
			SCRIPT_PLAYER_SYSTEM.wandCanShoot = true;
	}
    #endregion

    #region Functions
    public bool getisAttacking()
    {
		// Other scripts use this to tell whether an attack animation is still running.
		return isAttacking;
    }
    #endregion
}
