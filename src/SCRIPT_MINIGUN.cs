using UnityEngine;
using System.Collections;

//This script handle the minigun rotation and its animation. Also it is responsible for knock and kill enemies.

[System.Serializable]
public class SCRIPT_MINIGUN : MonoBehaviour {

	////PARTICLES////
	//Bullet hole
	[Header("Particles")]
	public Transform bulletHole; //The bullet hole prefab
	private Transform tempBulletHole; //The bullet hole prefab temp
	public SCRIPT_BLOOD_MANAGER bloodManager; //The blood manager script
	public GameObject sparkParticle; //The spark prefab
	public GameObject[] hitParticle; //The hit particle prefab
	public GameObject shellParticle; //The shell particle prefab
	public Transform shellOrigin; //The shell particle origin

	////SPRITES////
	//Animation
	[Header("Sprites")]

	public SpriteRenderer ammoBeltRenderer;
	public Sprite[] spriteShooting; //The array for shooting sprites
	public Sprite[] spriteSpinning; //The array for spinning sprites
	public Sprite[] spriteAmmoBelt; //The array for ammoBelt sprites

	//Animation
	public Sprite[] spriteShootingUpgrade1; //The array for shooting sprites
	public Sprite[] spriteShootingUpgrade21; //The array for shooting sprites
	public Sprite[] spriteShootingUpgrade22; //The array for shooting sprites
	public Sprite[] spriteShootingUpgrade23; //The array for shooting sprites

	////AUDIO////
	//Audio Clips
	[Header("Audio")]
	public AudioSource audioSource; //The SMG Audio Source
	public AudioClip[] audioMinigun; //Audio array for minigun
	public AudioClip[] audioPoweredMinigun; //Audio array for powered minigun

	////HUD////
	//Status
	[Header("HUD")]
	public UnityEngine.UI.Text ammoValue; //The status text Script
	public UnityEngine.UI.Slider ammoBar; //The status text Script

	////GUN PROPERTIES////
	//Gun
	[Header("Gun Properties")]
	public GameObject turretToSpawn;
	public Transform spawnOrigin;
	public SCRIPT_MUZZLEFLASH muzzleflash; //The muzzle script
	public bool canShoot; //If we can shoot or not
	public float spreadFactor = 0.02f; //The spread angle
	public float rateOfFire = 0.01f; //The rate of fire
	public int knockbackForce = 200; //The knockback strength
	public float frameRate = 15f; //The framerate for animation
	public LayerMask layermask; //The Layermask for gun damage

	//The inner clips
	private bool isAttacking;
	public float DownTimer; //The variable that will make the gun spins
	public bool idle; //If the gun is idle or not
	public bool afterFire; //If the gun can fire or not
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_WEAPON_SWITCH weaponSwitch;

	//Listening

	public void Update () {

		//Sets hud according to weapon

		ammoBar.value = SCRIPT_PLAYER_SYSTEM.smgAmmo;
		ammoBar.maxValue = SCRIPT_PLAYER_SYSTEM.smgAmmoMax;
		ammoValue.text = "" + SCRIPT_PLAYER_SYSTEM.smgAmmo + "/" + SCRIPT_PLAYER_SYSTEM.smgAmmoMax;

		//UPGRADES

		//If we not upgraded in spinup upgrade
		if(upgradesManager.getMinigunUpgrade() == 0)
		{
			knockbackForce = 400;
			rateOfFire = 0.015f;
			// The idle sprite is only forced when not attacking and fully spun down, otherwise it
			// would overwrite the spinning and shooting frames.
			if(!isAttacking && DownTimer <= 0 && idle == true) GetComponent<SpriteRenderer>().sprite = spriteSpinning[0]; //We'll apply the first sprite spinning
			ammoBeltRenderer.enabled = true;

		}

		//If we upgraded in ammo upgrade
		if(upgradesManager.getMinigunUpgrade() == 1)
		{
			if(!isAttacking) GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade1[0]; //We'll apply the first sprite spinning
			ammoBeltRenderer.enabled = false;

		}

		//If we upgraded in plasma
		if(upgradesManager.getMinigunUpgrade() == 2)
		{
			knockbackForce = 600;
			rateOfFire = 0.01f;
			if(!isAttacking) GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade21[0]; //We'll apply the first sprite spinning
			ammoBeltRenderer.enabled = true;
		}

		//If we press the shoot button and can shoot, then
		if(hardInput.GetKey("Shoot") != 0 && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.smgCanShoot && SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && SCRIPT_PLAYER_SYSTEM.paused == false && !spellsManager.getSpellsOpened() && SCRIPT_PLAYER_SYSTEM.statsOpened == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
		{
			//If the minigun is not upgraded spinning
			if(upgradesManager.getMinigunUpgrade() == 0)
			{
				// The spin-up timer only climbs while afterFire is false; playBeforeFire sets
				// afterFire to true, so the timer gains one frame's deltaTime per press until the
				// next frame without shooting input clears the flag.
				if(!afterFire)
				{
					DownTimer += Time.deltaTime * 1; //We'll increase animation timer
					playBeforeFire();
				}
				idle = false; //We are not in idle mode anymore
				afterFire = false; //We are not playing the afterfire part of the audio
			}

			//If the minigun is upgraded in ammo
			else if(upgradesManager.getMinigunUpgrade() == 1)
			{
				// gotMinigun is set to 0 by MainFunctionUpgrade1, so the turret is spawned only
				// once per pickup even with the button held.
				if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1) MainFunctionUpgrade1(); //We'll call the ammo upgrade main function
			}

			//If the minigun is upgraded in plasma
			else if(upgradesManager.getMinigunUpgrade() == 2)
			{
				// Fires immediately with no spin-up.
				StartCoroutine(MainFunctionUpgrade2()); //We'll call the plasma upgrade main function
			}

		}

		//If not, then
		else 
		{
			//If we have no more ammo
			if(SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0)
			{
				playAfterFire(); //We'll call the afterfire function
			}
		}

		//SHOOT BUTTON RELEASED AND FIRE TIMER HIGNER THEN 0.5f MEANS THAT WE'VE RELEASED THE SHOOT BUTTON AND SPINNING ANIMATION IS IN PROGRESS

		//If we released the shoot button or is attacking but there is no more ammo...

		if( hardInput.GetKey("Shoot") == 0 || isAttacking && SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0 )
		{
			// Only plays the spin-down audio when the gun could otherwise fire, so pause menus and
			// empty magazines do not trigger it here.
			if(SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && SCRIPT_PLAYER_SYSTEM.smgCanShoot && SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && SCRIPT_PLAYER_SYSTEM.paused == false && !spellsManager.getSpellsOpened() && SCRIPT_PLAYER_SYSTEM.statsOpened == false && roadmapManager.getRoadmapOpened() == false && upgradesManager.getUpgradesOpened() == false)
			{
				playAfterFire(); //When the fire was interrupted, we'll play audio
			}
		}

		//...that audio will be played anyways

		//If we are in afterfire 
		if(afterFire == true)
		{
			// Spin-down: the timer counts back toward 0 while afterFire holds, so releasing the
			// trigger at 0.5f gives half a second of spinning before idle is set.
			DownTimer -= Time.deltaTime * 1; //The timer will down
		}

		//If the timer is lower or equal 0, we are idle
		if(DownTimer <= 0)
		{
			idle = true;
		}

		//If the timer is upper 0.5f, we just restrict it at 0.5f
		if(DownTimer > 0.5f)
		{
			// Clamp to [0, 0.5]; 0.5f is the threshold at which firing starts below, so the timer
			// can never overshoot and delay the spin-down.
			DownTimer = 0.5f;
		}

		//If the downtimer is lower then 0, we restrict it at 0
		if(DownTimer <= 0)
		{
			// Runs after the idle check so a negative timer still marks the gun idle before being
			// zeroed.
			DownTimer = 0;
		}

		//Animation for the gun during spinning
		if(DownTimer < 0.5f && !isAttacking && SCRIPT_PLAYER_SYSTEM.smgCanShoot && !idle)
		{
			// Time-driven frame pick: with frameRate 15 and 4 spinning sprites, at Time.time 1.0
			// the index is (15 % 4) = 3, so the loop cycles every 4/15 seconds whatever the frame
			// timing.
			int spriteSelected = (int)((Time.time*frameRate) % spriteSpinning.Length);
			GetComponent<SpriteRenderer>().sprite = spriteSpinning[spriteSelected];
		}

		//Check if the timer is greater then 0.5f (gun minimum fire) and if not, we run the function
		if(DownTimer >= 0.5f && SCRIPT_PLAYER_SYSTEM.smgAmmo > 0 && SCRIPT_PLAYER_SYSTEM.smgCanShoot)
		{
			// The coroutine is started on every frame the timer sits at 0.5f; smgCanShoot is
			// cleared by MainFunction at once, so this block only passes again after the coroutine
			// finishes its three waits.
			StartCoroutine(MainFunction());

		}

		// Auto-switch happens only on the press frame with an empty gun and when the saved option
		// equals 1.
		if (SCRIPT_PLAYER_SYSTEM.smgAmmo == 0 && hardInput.GetKeyDown("Shoot") && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && isAttacking == false && FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty") == 1)
		{
			weaponSwitch.findNextWeapon();
		}

	}

	//This function plays the minigun audio when we are minigun afire
	//*called by Update*/

	public virtual void  playAfterFire (){

		//If the downtimer is smaller than 0.5f but higher than 0.3f
		if(DownTimer < 0.5f && DownTimer > 0.3f)
		{
			// The wind-down clip plays only if released between 0.3f and 0.5f of spin, and not
			// over a clip still playing.
			audioSource.loop = false;
			if(!audioSource.isPlaying) audioSource.PlayOneShot(audioMinigun[3]); //We stop the loop and play the afterfire audio
		}

		afterFire = true; //Now the after fire is playing

	}

	//This function plays the minigun audio when we are minigun afire
	//*called by Update*/
	
	public virtual void  playBeforeFire (){
		
		//If the downtimer is greater than 0 but smaller than 0.2f
		if(DownTimer > 0 && DownTimer < 0.2f)
		{
			audioSource.loop = false;
			if(!audioSource.isPlaying) audioSource.PlayOneShot(audioMinigun[2]); //We stop the loop and play the beforefire audio
		}
		
		afterFire = true; //Now the after fire is playing
		
	}

	//This is the function that will be called while upgrade1 is purchased
    
	public virtual void  MainFunctionUpgrade1 (){

		// Spawns the turret at the spawn origin, removes the gun from the player, and stores the
		// deployed state so it persists.
		Instantiate(turretToSpawn, spawnOrigin.position, spawnOrigin.rotation); //We'll spawn a weapon
		SCRIPT_PLAYER_SYSTEM.gotMinigun = 0; //We lost the minigun
        FileBasedPrefs.SetInt("DeployedMinigun", 1); //We have deployed the minigun
		// Switching away disables this gun, which triggers OnDisable and stops its audio.
		weaponSwitch.findNextWeapon(); //This turn us automatically into the second weapon available.

	}

	//This is the main function of the Minigun script, in this function we fire, play audio, and animate.
	//*called by Update*/
    
	public virtual IEnumerator  MainFunctionUpgrade2 (){

	
		isAttacking = true; //We are in attacking mode

		// Picks one of three sprite sets; a value landing exactly on 1 or 2 matches no branch and
		// shows no shot frames for that shot.
		float animationSelected = Random.Range(0.0f, 3f); //We select a random number

		Shooting(); //Call the gun function
		// Cleared before any wait so Update cannot start a second shot while this one animates;
		// restored at the end.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false; //We make not possible to press shoot button again
		if(!SCRIPT_PLAYER_SYSTEM.god) SCRIPT_PLAYER_SYSTEM.smgAmmo--; //The ammo counter decrease
		muzzleflash.PlayMuzzle(); //The muzzle starts animation
		// Stopping first restarts the clip for every shot instead of layering them.
		audioSource.Stop(); //Random the fire audio
		// Random.Range with int arguments excludes the upper bound, so (0, 1) always yields 0 and
		// the first clip.
		audioSource.clip = audioPoweredMinigun[(Random.Range(0, 1))]; //Random the fire audio
		audioSource.pitch = Random.Range(0.9f, 1.1f); //Random audio pitch
		audioSource.Play(); //We play the fire audio

		 //Sprite Animations Scripts

		if(animationSelected < 1)
		{



			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade21[1];
			ammoBeltRenderer.sprite = spriteAmmoBelt[0];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade21[2];
			ammoBeltRenderer.sprite = spriteAmmoBelt[1];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade21[0];
			ammoBeltRenderer.sprite = spriteAmmoBelt[2];
			yield return new WaitForSeconds(rateOfFire);

		}

		if(animationSelected > 1 && animationSelected < 2)
		{



			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade22[1];
			ammoBeltRenderer.sprite = spriteAmmoBelt[0];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade22[2];
			ammoBeltRenderer.sprite = spriteAmmoBelt[1];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade22[0];
			ammoBeltRenderer.sprite = spriteAmmoBelt[2];
			yield return new WaitForSeconds(rateOfFire);
		}
		
		if(animationSelected > 2 && animationSelected < 3)
		{



			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade23[1];
			ammoBeltRenderer.sprite = spriteAmmoBelt[0];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade23[2];
			ammoBeltRenderer.sprite = spriteAmmoBelt[1];
			yield return new WaitForSeconds(rateOfFire);
			GetComponent<SpriteRenderer>().sprite = spriteShootingUpgrade23[0];
			ammoBeltRenderer.sprite = spriteAmmoBelt[2];
			yield return new WaitForSeconds(rateOfFire);
		}
		
		// The shell is spawned after all three frames, so one shell per shot appears once the
		// animation has run.
		Instantiate(shellParticle, shellOrigin.position, shellOrigin.rotation);

        SCRIPT_PLAYER_SYSTEM.smgCanShoot = true; //We're not shooting anymore
		isAttacking = false; //We are not into attacking mode anymore

	}


	
	//This is the main function of the Minigun script, in this function we fire, play audio, and animate.
	//*called by Update*/
	
	public virtual IEnumerator  MainFunction (){
		
		
		isAttacking = true; //We are in attacking mode

		float animationSelected = Random.Range(0.0f, 3f); //We select a random number

		Shooting(); //Call the gun function
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false; //We make not possible to press shoot button again
		if(!SCRIPT_PLAYER_SYSTEM.god) SCRIPT_PLAYER_SYSTEM.smgAmmo--; //The ammo counter decrease
		
		//Sprite Animations Scripts

		GetComponent<SpriteRenderer>().sprite = spriteShooting[0];
		ammoBeltRenderer.sprite = spriteAmmoBelt[0];
        muzzleflash.PlayMuzzle(); //The muzzle starts animation
        audioSource.Stop(); //Random the fire audio
		audioSource.pitch = Random.Range(0.9f, 1.1f); //Random audio pitch
		// Same int range as above, so this always picks audioMinigun[0].
		audioSource.clip = audioMinigun[(Random.Range(0, 1))]; //Random the fire audio
        audioSource.Play(); //We play the fire audio
		// Each shot takes three rateOfFire waits before smgCanShoot returns, so the real fire
		// interval is about 3 times rateOfFire plus frame time.
		yield return new WaitForSeconds(rateOfFire);
		GetComponent<SpriteRenderer>().sprite = spriteShooting[1];
		ammoBeltRenderer.sprite = spriteAmmoBelt[1];
		yield return new WaitForSeconds(rateOfFire);
		GetComponent<SpriteRenderer>().sprite = spriteShooting[2];
		ammoBeltRenderer.sprite = spriteAmmoBelt[2];
		Instantiate(shellParticle, shellOrigin.position, shellOrigin.rotation);
		yield return new WaitForSeconds(rateOfFire);
		GetComponent<SpriteRenderer>().sprite = spriteShooting[3];

        SCRIPT_PLAYER_SYSTEM.smgCanShoot = true; //We're not shooting anymore
		isAttacking = false; //We are not into attacking mode anymore

	}
	
	//This function shoot from an invisible gun as raycast
	//*called by Main*/
	
	public virtual void  Shooting (){

		//Damage
		int DamageK = Random.Range(4,6); //This determines base mgun damage

		if(upgradesManager.getMinigunUpgrade() == 0) DamageK = 4; //Damage when neither damage nor plasma ammo is upgraded
		 
		if(upgradesManager.getMinigunUpgrade() == 2) DamageK = 5; //Damage will when NO damage upgraded but plasma ammo purchased

		//General

		int randomRange = Random.Range(0,100);

		Transform raycastPosition = Camera.main.transform; //We'll send the raycast from camera
		
		RaycastHit h = new RaycastHit (); //We declare the raycast
		   
		Vector3 fwd = raycastPosition.forward; //The forward
		// Spread is added per axis to the unnormalized forward vector; Raycast normalizes the
		// direction, so spreadFactor 0.02f gives roughly 1 degree of jitter.
		fwd.x += Random.Range(-spreadFactor, spreadFactor); //Add spread x axis
		fwd.y += Random.Range(-spreadFactor, spreadFactor); //Add spread y axis
		fwd.z += Random.Range(-spreadFactor, spreadFactor); //Add spread z axis

		// Upper bound is exclusive, so the index stays within hitParticle.
		int hitParticleSelected = Random.Range(0,hitParticle.Length);

		//Raycast
		if (Physics.Raycast (raycastPosition.position, fwd, out h, 1000,layermask)) {

			//If the raycast hits something then
			if (h.collider != null) {

				//If the raycast hits an enemy, we apply the damage, sets the pooling and applies the death
				if(h.collider.tag.Contains("Enemy"))
				{
					// Tags containing "Enemy" are checked first, so a collider tagged exactly
					// "Shield" never reaches the damage calls.
					if(upgradesManager.getMinigunUpgrade() != 2 && h.collider.tag != "Shield") h.collider.SendMessageUpwards("ApplyDamage",DamageK, SendMessageOptions.DontRequireReceiver); //Applies the damage the object

					//If upgraded:

					if(upgradesManager.getMinigunUpgrade() == 2)
					{

						//30% chance to do plasma damage and 70% to do solid damage

						if(randomRange > 70)
						{
							if(h.collider.tag != "Shield") h.collider.SendMessageUpwards("ApplyExplosiveDamage", DamageK, SendMessageOptions.DontRequireReceiver); //Applies the damage the object
						}

						else
						{
							if(h.collider.tag != "Shield") h.collider.SendMessageUpwards("ApplyDamage",DamageK, SendMessageOptions.DontRequireReceiver); //Applies the damage the object
						}
					}

					//This checks if the raycast hits a object with rigidbody, and then applies a knock back to it
					if(h.rigidbody != null)
					{
						// Direction from the hit object back to the gun, negated so the force
						// pushes the target away from the player.
						Vector3 position = transform.position - h.transform.position;
						h.rigidbody.AddForce(position.normalized * -knockbackForce);
					}
				}

				//If the game hits something else instead enemy
				else
				{
					if(h.collider.tag != "Shield") h.collider.SendMessageUpwards("ApplyDamage",DamageK, SendMessageOptions.DontRequireReceiver); //Applies the damage the object
				}

	            // Marks are placed for every hit, enemy or not.
	            bloodManager.InstantiateBloodRaycast(h, false); //Instantiate a bullet blood mark

			}

		}

	}
	
	//Resets the gun and draws it when it gets enabled

	public virtual void  OnEnable (){

		SCRIPT_PLAYER_SYSTEM.shakeTime = false; //Resets the camera shaking
	
		//Animation
		GetComponent<SpriteRenderer>().sprite = spriteSpinning[0];
		ammoBeltRenderer.sprite = spriteAmmoBelt[0];

		muzzleflash.ResetMuzzle();

		// Blocks firing during the draw animation; EnableTheGun restores it after 0.25f if ammo
		// remains.
		SCRIPT_PLAYER_SYSTEM.smgCanShoot = false; //We are not shooting for a while
		GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon"); //We'll draw the gun
		StartCoroutine(EnableTheGun()); //We'll start allowing shooting

	}

	public virtual void  OnDisable (){
		
		//We'll stop sound if gun is disabled
		audioSource.Stop();
        // Clearing loop keeps a looping clip from resuming when the gun is enabled again.
        audioSource.loop = false;
		
	}

	//Coroutine that allow the gun to be used
	//*called by OnEnable*/

	public virtual IEnumerator  EnableTheGun (){

		yield return new WaitForSeconds(0.25f); //We'll wait some little time
		// Both checks run after the wait so ammo gained or lost during the draw is respected.
		if(SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0) SCRIPT_PLAYER_SYSTEM.smgCanShoot = false; //We'll not be able to shoot if we have no ammo
		if(SCRIPT_PLAYER_SYSTEM.smgAmmo > 0) SCRIPT_PLAYER_SYSTEM.smgCanShoot = true; //We'll be able to shoot if we have ammo

	}
}
