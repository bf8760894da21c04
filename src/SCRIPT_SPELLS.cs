/*
 * Turns a held "UseMagic" input into one of five spells, chosen by
 * SCRIPT_SPELL_SWITCH.selectedSpell (0 to 4) and gated by the matching
 * SCRIPT_PLAYER_SYSTEM.hasSpell1 to hasSpell5 flag. Update tracks how long the input is held, sets
 * the light and sound, and starts MagicFunction. MagicFunction waits briefly, then calls
 * UsingMagic, which either fires sixteen spread raycasts from the main camera or launches a
 * projectile. Every stage reads and writes static player state: mana, canUseMagic, god and the
 * shared static usingMagic. SCRIPT_PLAYER_SYSTEM.canUseMagic is set false when a cast starts and
 * true again once mana is positive, so only one cast runs at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_SPELLS : MonoBehaviour
{
	
	
    [UnityEngine.HeaderAttribute("Magic Properties")]
	public GameObject weapons;
	public float spreadFactor = 0.02f; //spred do tiro
	public float Distance;
	/// <summary>
	/// Raycast hits count only when their distance is below MaxDistance * 3. With the default of 2,
	/// a hit at 5.9 units deals damage and a hit at 6.0 does not.
	/// </summary>
	public float MaxDistance = 2; //o que o disparo pode danificar
	public AudioSource audioSource; //fonte de udio
	public AudioClip magic1; //udio da bola de fogo
	public AudioClip magic2; //udio da invencibilidade
	public AudioClip magic3; //udio do DOT
	public AudioClip magic5; //udio do rai laser
	public UnityEngine.UI.Image screenOverlay;
   
	/// <summary>
	/// Seconds the input has been held in the current press. Casting starts at 0.1, spell index 0
	/// drains mana from 0.2, and the value returns to 0 when the press ends.
	/// </summary>
	public float downTime;
	public SCRIPT_MUZZLEFLASH magicLight; //luz ao usar magia
	public Color spell1Color;
	public Color spell2Color;
	public Color spell3Color;
	public Color spell4Color;
	public Color spell5Color;
	public Color voidColor = new Color(0,0,0,0);
	
	public Transform MagicSpellOrigin; //de onde surgem as magias
	public GameObject MagicSpell1Particle; //bola de fogo
	public GameObject MagicSpell2Particle; //NAO FOI UTILIZADO
	public GameObject MagicSpell3Particle; //efeito da magia 3
	public GameObject MagicSpell5Particle; //efeito da magia 5
	
	//Sprites das magias
	public Sprite spriteNone;
	/// <summary>
	/// Animation frames are chosen by time rather than by a counter, so each array may have any
	/// non-zero length.
	/// </summary>
	public Sprite[] MagicSpell1; //bola de fogo
	public Transform railOrigin;
	/// <summary>
	/// The code indexes this array and railFlash from 0 to 15, so both need at least sixteen
	/// entries. Each line pairs with one of the sixteen rays in UsingMagic.
	/// </summary>
	public LineRenderer[] rail; // rai laser
	public SCRIPT_RAIL_DECREASE[] railFlash; // partcula de rai laser
	public SCRIPT_BLOOD_MANAGER bloodManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public GameObject electricParticle; // impacto do rai laser
	public Sprite[] MagicSpell2; //invencibilidade
	public Sprite[] MagicSpell3; //DOT
	public Sprite[] MagicSpell4;
    public Sprite[] MagicSpell5; // PROJTIL ima (6) direes
	public GameObject MagicSpell2Sprite; //de onde surge a invencibilidade
	public Rigidbody MagicSpell3ProjectileSmall; //projetil do dot pequeno
	public Rigidbody MagicSpell3ProjectileBig; //projetil do dot grande
	public Rigidbody MagicSpell5Projectile; //projetil do ima
	[System.NonSerialized]
	public static bool usingMagic = false; // est falando o nome
	public bool canUseMagic;
	
	/// <summary>
	/// Makes the release handling in Update run once per release. It is set back to false on every
	/// frame the input is held.
	/// </summary>
	public bool alreadyDone = false;
	
	/// <summary>
	/// Runs every frame, in a fixed order. First it syncs weapon visibility with usingMagic, then
	/// handles release and the held input, then re-anchors the rail start points, then finishes the
	/// release, and last chooses the animated sprite. Each step reads state that an earlier step
	/// may have changed in the same frame.
	/// </summary>
	public virtual void Update ()
	{
		if(usingMagic == true)
		weapons.SetActive(false);
		
		// While no spell is active, weapons show again, invincibility is switched off and its
		// sprite is hidden. So SCRIPT_PLAYER_SYSTEM.god lasts only while usingMagic stays true.
		if(usingMagic == false)
		{
			weapons.SetActive(true);
			SCRIPT_PLAYER_SYSTEM.god = false;
			MagicSpell2Sprite.SetActive(false); //desativa magia "cong"
			// This is one of two places that re-enable casting, the other being the end of
			// MagicFunction. With mana at 0 or below, casting stays locked.
			if(SCRIPT_PLAYER_SYSTEM.mana > 0)
			SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}
		
		// Releasing the input stops the looping clip, except when selectedSpell is 2. That spell
		// plays its sound with PlayOneShot inside MagicFunction instead.
		if(hardInput.GetKeyUp("UseMagic"))
		{
			usingMagic = false;
			if(SCRIPT_SPELL_SWITCH.selectedSpell != 2)
			audioSource.Stop();
		}

		// Casting proceeds only while the input reports nonzero, the player is alive and has mana,
		// the game is not paused, and no spells, stats, roadmap or upgrades panel is open.
		if(hardInput.GetKey("UseMagic") != 0 && !SCRIPT_PLAYER_SYSTEM.dead && SCRIPT_PLAYER_SYSTEM.mana > 0 && !SCRIPT_PLAYER_SYSTEM.paused
		&& !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() &&
		!upgradesManager.getUpgradesOpened())
		{//se mantem o commando de ataque "ataque magico"
			// Requires the selected slot to be owned, so an unowned slot never raises usingMagic
			// or advances downTime.
			if((SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0 && SCRIPT_SPELL_SWITCH.selectedSpell == 0) ||
			(SCRIPT_PLAYER_SYSTEM.hasSpell2 != 0 && SCRIPT_SPELL_SWITCH.selectedSpell == 1) ||
			(SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0 && SCRIPT_SPELL_SWITCH.selectedSpell == 2) ||
			(SCRIPT_PLAYER_SYSTEM.hasSpell4 != 0 && SCRIPT_SPELL_SWITCH.selectedSpell == 3) || 
			(SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0 && SCRIPT_SPELL_SWITCH.selectedSpell == 4)) //NAO  NECESSRIO, s para erro de rai por cima da tela
			{
				// Multiplying by 1 keeps the rate at one unit per second. At 60 frames per second,
				// the 0.1 threshold is passed after about six frames.
				downTime += Time.deltaTime * 1;
				
				usingMagic = true;
				
				// Clearing the flag while held means the next release, or the next time mana runs
				// out, will run the reset block again.
				alreadyDone = false;
				
				// Lights and sounds are set only when no cast is already running. Each branch
				// colours and sizes the shared muzzle light. Index 3 uses intensity 2 and range
				// 30. Index 4 reuses spell1Color and leaves the range at whatever value was set
				// last.
				if(SCRIPT_PLAYER_SYSTEM.canUseMagic)
				{
				//luz da "bola de fogo"
				if(SCRIPT_SPELL_SWITCH.selectedSpell == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0)
				{
					((Light)magicLight.GetComponent(typeof(Light))).color = spell1Color;
					((Light)magicLight.GetComponent(typeof(Light))).intensity = 1;
					((Light)magicLight.GetComponent(typeof(Light))).range = 10;
				}
				//luz da invencibilidade
				if(SCRIPT_SPELL_SWITCH.selectedSpell == 1 && SCRIPT_PLAYER_SYSTEM.hasSpell2 != 0)
				{
					((Light)magicLight.GetComponent(typeof(Light))).color = spell2Color;
					((Light)magicLight.GetComponent(typeof(Light))).intensity = 1;
					((Light)magicLight.GetComponent(typeof(Light))).range = 10;
				}
				//luz do DOT
				if(SCRIPT_SPELL_SWITCH.selectedSpell == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0)
				{
					((Light)magicLight.GetComponent(typeof(Light))).color = spell3Color;
					((Light)magicLight.GetComponent(typeof(Light))).intensity = 1;
					((Light)magicLight.GetComponent(typeof(Light))).range = 10;
				}
				//luz da Lightning
				if(SCRIPT_SPELL_SWITCH.selectedSpell == 3 && SCRIPT_PLAYER_SYSTEM.hasSpell4 != 0)
				{
					((Light)magicLight.GetComponent(typeof(Light))).color = spell4Color;
					((Light)magicLight.GetComponent(typeof(Light))).intensity = 2;
					((Light)magicLight.GetComponent(typeof(Light))).range = 30;
				}
				//luz do ima
				if(SCRIPT_SPELL_SWITCH.selectedSpell == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0)
				{
					((Light)magicLight.GetComponent(typeof(Light))).color = spell1Color;
					((Light)magicLight.GetComponent(typeof(Light))).intensity = 1;
				}
				
				// Plays the muzzle effect on every frame that passes the canUseMagic gate, before
				// the 0.1 second hold threshold is checked.
				magicLight.PlayMuzzle();
				
				// Actions start only after 0.1 seconds of holding, so a very short tap lights the
				// muzzle but casts nothing.
				if(downTime >= 0.1f)
				{
					//som da bola de fogo 
					if(SCRIPT_SPELL_SWITCH.selectedSpell == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0)
					{
						// The clip is assigned every frame, but Play is called only when nothing
						// is playing, so a running loop is not restarted.
						audioSource.clip = magic1;
						if(!audioSource.isPlaying)
						audioSource.Play();
						// MagicFunction clears canUseMagic at once, so later frames skip this
						// block until the coroutine finishes. That sets the firing rhythm of this
						// spell.
						StartCoroutine(MagicFunction());
					}
					//som da invencibilidade
					if(SCRIPT_SPELL_SWITCH.selectedSpell == 1 && SCRIPT_PLAYER_SYSTEM.hasSpell2 != 0)
					{
						audioSource.clip = magic2;
						if(!audioSource.isPlaying)
							audioSource.Play();
						// Continuous drain of 2 × manaDrain per second. With manaDrain 5, holding
						// for one second costs about 10 mana. No coroutine runs, so the spell
						// lasts as long as the hold.
						SCRIPT_PLAYER_SYSTEM.mana -= SCRIPT_PLAYER_SYSTEM.manaDrain * 2 * Time.deltaTime;
						// Update sets god back to false on any frame where usingMagic is false, so
						// invincibility ends once the press ends.
						SCRIPT_PLAYER_SYSTEM.god = true;
						MagicSpell2Sprite.SetActive(true);
					}
					//som do dot
					if(SCRIPT_SPELL_SWITCH.selectedSpell == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0)
					{
						// Spell index 2 and spell index 4 do their work in MagicFunction. Both
						// hold canUseMagic false for about 1.1 seconds per cast, so holding the
						// input gives one shot per cycle.
						StartCoroutine(MagicFunction());
					}
					//som do ima
					if(SCRIPT_SPELL_SWITCH.selectedSpell == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0)
					{
						StartCoroutine(MagicFunction());
					}
				}
				}
			}
		}
		
		//inicio o rai laser
		rail[0].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		// Point 0 of all sixteen lines follows railOrigin every frame. Point 1 is set only when a
		// ray volley is fired, so the beams stay attached to the origin as the player moves.
		rail[1].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[2].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[3].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[4].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[5].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[6].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[7].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[8].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[9].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[10].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[11].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[12].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[13].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[14].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		rail[15].SetPosition(0, new Vector3(railOrigin.position.x, railOrigin.position.y, railOrigin.position.z));
		//fim do rai laser
		
		if(SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp("UseMagic"))
		{
			// Reached on release or when mana runs out. The guard stops the reset from repeating
			// every frame while mana stays at zero.
			if(!alreadyDone)
			{
				// While paused or while the spells or stats panel is open, the reset is skipped
				// and alreadyDone stays false. It then runs on a later frame once the condition
				// clears, provided mana is still at or below zero.
				if(!SCRIPT_PLAYER_SYSTEM.paused && spellsManager.getSpellsOpened() == false && !SCRIPT_PLAYER_SYSTEM.statsOpened)
				{
				alreadyDone = true;
				
				// Resetting downTime makes the next press wait the 0.1 second threshold again.
				usingMagic = false;
				downTime = 0;
				}
			}
		}
		
		// Runs after the release handling, so the frame in which casting ends already shows
		// spriteNone.
		if(usingMagic == false)
		GetComponent<SpriteRenderer>().sprite = spriteNone; //retira a magia
		
		//animacao da magia
		if(usingMagic == true && SCRIPT_SPELL_SWITCH.selectedSpell == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0)
		{
			// Shows ten frames per second, looping. At Time.time 3.47 with eight frames: 34.7 % 8
			// = 2.7, which truncates to frame 2.
			int spriteIndex = (int)(Time.time*10 % MagicSpell1.Length);
			GetComponent<SpriteRenderer>().sprite = MagicSpell1[spriteIndex];
			//diminuio a mana de acordo com o downtime/tempo que o ataque  segurado
			if(!(downTime < 0.2f))
			SCRIPT_PLAYER_SYSTEM.mana -= Time.deltaTime * SCRIPT_PLAYER_SYSTEM.manaDrain * 10;
		}
		//sprite da bola de fogo
		
		if(usingMagic == true && SCRIPT_SPELL_SWITCH.selectedSpell == 1 && SCRIPT_PLAYER_SYSTEM.hasSpell2 != 0)
		{
			// Uses the same ten-frames-per-second timing as the other spell sprites, so all of
			// them advance together.
			int spriteIndex = (int)(Time.time*10 % MagicSpell2.Length);
			GetComponent<SpriteRenderer>().sprite = MagicSpell2[spriteIndex];
		}
		//sprite da invencibilidade
		
		if(usingMagic == true && SCRIPT_SPELL_SWITCH.selectedSpell == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0)
		{
			int spriteIndex = (int)(Time.time*10 % MagicSpell3.Length);
			GetComponent<SpriteRenderer>().sprite = MagicSpell3[spriteIndex];
		}
		//sprite do DOT
		
		if(usingMagic == true && SCRIPT_SPELL_SWITCH.selectedSpell == 3 && SCRIPT_PLAYER_SYSTEM.hasSpell4 != 0)
		{
			// Spell index 3 has only a light and this animation here. Update starts no coroutine
			// for it and takes no mana for it.
			int spriteIndex = (int)(Time.time*10 % MagicSpell4.Length);
			GetComponent<SpriteRenderer>().sprite = MagicSpell4[spriteIndex];
		}
		//sprite do lightning
		
		if(usingMagic == true && SCRIPT_SPELL_SWITCH.selectedSpell == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0)
		{
			// Frame index for spell index 4, computed the same way as for the other spells.
			int spriteIndex = (int)(Time.time*10 % MagicSpell5.Length);
			GetComponent<SpriteRenderer>().sprite = MagicSpell5[spriteIndex];
		}
	}

	/// <summary>
	/// Runs one cast for the selected spell. It locks casting at the start and unlocks it at the
	/// end only if mana remains. For spell index 1 and spell index 3 it does nothing except lock,
	/// re-roll the pitch and unlock.
	/// </summary>
	public virtual IEnumerator MagicFunction ()
	{
		//funo mestre utilizado pelas magias
        SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
        // The pitch stays on the AudioSource, so the looping clips and later one-shots also play
        // at this random rate until the next cast.
        audioSource.pitch = Random.Range(0.9f, 1.1f); //o som varia de 0.9 a 1.1x, ns no forando muito
		
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0)
		{
			//animacao do rai
			railFlash[0].PlayRail();
			// All sixteen rail flashes start before the 0.1 second wait, so the beam effect
			// appears slightly before damage is dealt.
			railFlash[1].PlayRail();
			railFlash[2].PlayRail();
			railFlash[3].PlayRail();
			railFlash[4].PlayRail();
			railFlash[5].PlayRail();
			railFlash[6].PlayRail();
			railFlash[7].PlayRail();
			railFlash[8].PlayRail();
			railFlash[9].PlayRail();
			railFlash[10].PlayRail();
			railFlash[11].PlayRail();
			railFlash[12].PlayRail();
			railFlash[13].PlayRail();
			railFlash[14].PlayRail();
			railFlash[15].PlayRail();
			
			yield return new WaitForSeconds(0.1f);
			// Spawns the effect at MagicSpellOrigin. The damage rays in UsingMagic come from the
			// camera instead.
			Instantiate(MagicSpell1Particle, this.MagicSpellOrigin.position, this.MagicSpellOrigin.rotation);
			// No mana is taken here. This spell pays through the per-frame drain in Update.
			UsingMagic();
		}
		
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0)
		{
			yield return new WaitForSeconds(0.1f);
			audioSource.PlayOneShot(magic3);
			Instantiate(MagicSpell3Particle, this.MagicSpellOrigin.position, this.MagicSpellOrigin.rotation);
			// Flat cost of one manaDrain per shot. This is charged after the wait, so it is paid
			// even if the input was released during that wait.
			SCRIPT_PLAYER_SYSTEM.mana -= SCRIPT_PLAYER_SYSTEM.manaDrain;
			UsingMagic();
			// Keeps canUseMagic false for a further second after the shot, then ends the cast. If
			// the input is still held, Update sets usingMagic true again on the next frame.
			yield return new WaitForSeconds(1.0f);
			usingMagic = false;
		}
		
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0)
		{
			yield return new WaitForSeconds(0.1f);
			audioSource.PlayOneShot(magic5);
			// Costs 10 + manaDrain per shot. With manaDrain 5, each projectile takes 15 mana, and
			// mana can drop below zero.
			SCRIPT_PLAYER_SYSTEM.mana -= 10 + SCRIPT_PLAYER_SYSTEM.manaDrain;
			UsingMagic();
			yield return new WaitForSeconds(1.0f);
			usingMagic = false;
		}
        
		// If mana is used up, canUseMagic stays false until Update finds positive mana with
		// usingMagic false.
		if(SCRIPT_PLAYER_SYSTEM.mana > 0)
        SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
	}

    /// <summary>
    /// Plays magic5 as a looping clip when nothing is playing, then casts after 0.1 seconds at a
    /// cost of one manaDrain. It ends the cast after one further second.
    /// </summary>
    public virtual IEnumerator useSpell5 ()
	{
        //som do rai
        if(!audioSource.isPlaying)
			{
				audioSource.clip = magic5;
				audioSource.Play();
			}
        
		yield return new WaitForSeconds(0.1f);
		SCRIPT_PLAYER_SYSTEM.mana -= SCRIPT_PLAYER_SYSTEM.manaDrain;
		UsingMagic();
		yield return new WaitForSeconds(1.0f);
		usingMagic = false;
	}
	
	/// <summary>
	/// Resolves the actual hits for the selected spell. Index 0 fires sixteen camera rays and
	/// damages what they hit at short range. Indices 2 and 4 launch a Rigidbody projectile. Any
	/// other index does nothing.
	/// </summary>
	public virtual void UsingMagic ()
	{
        // Integer division, so wisdom 0 to 2 gives 1 damage and wisdom 7 gives 1 + 2 = 3.
        int damage = 1 + SCRIPT_PLAYER_SYSTEM.wisdom / 3;
        
		//raios que detectao os inimigos, dependendo da posicao em que a magia  atirada
		//utiliza o spread
		Transform Raycaster = Camera.main.transform;
	
		// Each ray has its own hit record, so all sixteen results are checked and drawn
		// separately.
		RaycastHit hit;
		RaycastHit hit2;
		RaycastHit hit3;
		RaycastHit hit4;
		RaycastHit hit5;
	
		RaycastHit hit6;
		RaycastHit hit7;
		RaycastHit hit8;
	
		RaycastHit hit9;
	
		RaycastHit hit10;
	
		RaycastHit hit11;
		
		RaycastHit hit12;
		RaycastHit hit13;
		RaycastHit hit14;
		RaycastHit hit15;
		RaycastHit hit16;
		
		// Each direction is the camera forward vector plus random jitter. With spreadFactor 0.02,
		// x and z shift by up to ±0.02 and y by up to ±0.01, so the vertical spread is half the
		// horizontal.
		Vector3 Position = Raycaster.forward;
		Position.x += Random.Range(-spreadFactor, spreadFactor);
		Position.z += Random.Range(-spreadFactor, spreadFactor);
		Position.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position2 = Raycaster.forward;
		Position2.x += Random.Range(-spreadFactor, spreadFactor);
		Position2.z += Random.Range(-spreadFactor, spreadFactor);
		Position2.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position3 = Raycaster.forward;
		Position3.x += Random.Range(-spreadFactor, spreadFactor);
		Position3.z += Random.Range(-spreadFactor, spreadFactor);
		Position3.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position4 = Raycaster.forward;
		Position4.x += Random.Range(-spreadFactor, spreadFactor);
		Position4.z += Random.Range(-spreadFactor, spreadFactor);
		Position4.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position5 = Raycaster.forward;
		Position5.x += Random.Range(-spreadFactor, spreadFactor);
		Position5.z += Random.Range(-spreadFactor, spreadFactor);
		Position5.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position6 = Raycaster.forward;
		Position6.x += Random.Range(-spreadFactor, spreadFactor);
		Position6.z += Random.Range(-spreadFactor, spreadFactor);
		Position6.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position7 = Raycaster.forward;
		Position7.x += Random.Range(-spreadFactor, spreadFactor);
		Position7.z += Random.Range(-spreadFactor, spreadFactor);
		Position7.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position8 = Raycaster.forward;
		Position8.x += Random.Range(-spreadFactor, spreadFactor);
		Position8.z += Random.Range(-spreadFactor, spreadFactor);
		Position8.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position9 = Raycaster.forward;
		Position9.x += Random.Range(-spreadFactor, spreadFactor);
		Position9.z += Random.Range(-spreadFactor, spreadFactor);
		Position9.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position10 = Raycaster.forward;
		Position10.x += Random.Range(-spreadFactor, spreadFactor);
		Position10.z += Random.Range(-spreadFactor, spreadFactor);
		Position10.y += Random.Range(-spreadFactor/2, spreadFactor/2);

		Vector3 Position11 = Raycaster.forward;
		Position11.x += Random.Range(-spreadFactor, spreadFactor);
		Position11.z += Random.Range(-spreadFactor, spreadFactor);
		Position11.y += Random.Range(-spreadFactor/2, spreadFactor/2);
		
		Vector3 Position12 = Raycaster.forward;
		Position12.x += Random.Range(-spreadFactor, spreadFactor);
		Position12.z += Random.Range(-spreadFactor, spreadFactor);
		Position12.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position13 = Raycaster.forward;
		Position13.x += Random.Range(-spreadFactor, spreadFactor);
		Position13.z += Random.Range(-spreadFactor, spreadFactor);
		Position13.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position14 = Raycaster.forward;
		Position14.x += Random.Range(-spreadFactor, spreadFactor);
		Position14.z += Random.Range(-spreadFactor, spreadFactor);
		Position14.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position15 = Raycaster.forward;
		Position15.x += Random.Range(-spreadFactor, spreadFactor);
		Position15.z += Random.Range(-spreadFactor, spreadFactor);
		Position15.y += Random.Range(-spreadFactor/2, spreadFactor/2);
	
		Vector3 Position16 = Raycaster.forward;
		Position16.x += Random.Range(-spreadFactor, spreadFactor);
		Position16.z += Random.Range(-spreadFactor, spreadFactor);
		Position16.y += Random.Range(-spreadFactor/2, spreadFactor/2);
		
		//magia 1
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 != 0)
		{
		// Rays start at the camera and reach up to 1000 units, so rail endpoints can land far
		// away. Damage still applies only within MaxDistance * 3.
		Physics.Raycast(Raycaster.position, Position, out hit, 1000);
		Physics.Raycast(Raycaster.position, Position2, out hit2, 1000);
		Physics.Raycast(Raycaster.position, Position3, out hit3, 1000);
		Physics.Raycast(Raycaster.position, Position4, out hit4, 1000);
		Physics.Raycast(Raycaster.position, Position5, out hit5, 1000);
		Physics.Raycast(Raycaster.position, Position6, out hit6, 1000);
		Physics.Raycast(Raycaster.position, Position7, out hit7, 1000);
		Physics.Raycast(Raycaster.position, Position8, out hit8, 1000);
		Physics.Raycast(Raycaster.position, Position9, out hit9, 1000);
		Physics.Raycast(Raycaster.position, Position10, out hit10, 1000);
		Physics.Raycast(Raycaster.position, Position11, out hit11, 1000);
		Physics.Raycast(Raycaster.position, Position12, out hit12, 1000);
		Physics.Raycast(Raycaster.position, Position13, out hit13, 1000);
		Physics.Raycast(Raycaster.position, Position14, out hit14, 1000);
		Physics.Raycast(Raycaster.position, Position15, out hit15, 1000);
		Physics.Raycast(Raycaster.position, Position16, out hit16, 1000);
		
		// When a ray hits nothing, its distance is 0 and its collider is null. The collider test
		// below is what excludes these rays.
		float ray1 = hit.distance;
		float ray2 = hit2.distance;
		float ray3 = hit3.distance;
		float ray4 = hit4.distance;
		float ray5 = hit5.distance;
		float ray6 = hit6.distance;
		float ray7 = hit7.distance;
		float ray8 = hit8.distance;
		float ray9 = hit9.distance;
		float ray10 = hit10.distance;
		float ray11 = hit11.distance;
		float ray12 = hit12.distance;
		float ray13 = hit13.distance;
		float ray14 = hit14.distance;
		float ray15 = hit15.distance;
		float ray16 = hit16.distance;
		
		
		// The same test repeats for each of the sixteen rays, so one target hit by several rays
		// receives damage several times in a single volley.
		if(!(ray1 >= MaxDistance * 3) && hit.collider != null)
		{
			// Matches any tag that contains "Enemy" as a substring. Only these hits spawn
			// electricParticle, aligned so its up axis follows the surface normal.
			if(hit.collider.tag.Contains("Enemy"))
			{
				// Both branches send ApplyDamage up the parent chain. DontRequireReceiver means
				// objects without a handler are ignored without error.
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit.point, Quaternion.FromToRotation( Vector3.up, hit.normal));
			} else
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			// Blood is requested for every in-range hit, whatever its tag.
			bloodManager.InstantiateBloodRaycast(hit, false);
		}
		if(!(ray2 >= MaxDistance * 3) && hit2.collider != null)
		{
			if(hit2.collider.tag.Contains("Enemy"))
			{
				hit2.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit2.point, Quaternion.FromToRotation( Vector3.up, hit2.normal));
			} else
			hit2.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit2, false);
		}
		if(!(ray3 >= MaxDistance * 3) && hit3.collider != null)
		{
			if(hit3.collider.tag.Contains("Enemy"))
			{
				hit3.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit3.point, Quaternion.FromToRotation( Vector3.up, hit3.normal));
			} else
			hit3.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit3, false);
		}
		if(!(ray4 >= MaxDistance * 3) && hit4.collider != null)
		{
			if(hit4.collider.tag.Contains("Enemy"))
			{
				hit4.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit4.point, Quaternion.FromToRotation( Vector3.up, hit4.normal));
			} else
			hit4.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit4, false);
		}
		if(!(ray5 >= MaxDistance * 3) && hit5.collider != null)
		{
			if(hit5.collider.tag.Contains("Enemy"))
			{
				hit5.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit5.point, Quaternion.FromToRotation( Vector3.up, hit5.normal));
			} else
			hit5.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit5, false);
		}
		if(!(ray6 >= MaxDistance * 3) && hit6.collider != null)
		{
			if(hit6.collider.tag.Contains("Enemy"))
			{
				hit6.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit6.point, Quaternion.FromToRotation( Vector3.up, hit6.normal));
			} else
			hit6.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit6, false);
		}
		if(!(ray7 >= MaxDistance * 3) && hit7.collider != null)
		{
			if(hit7.collider.tag.Contains("Enemy"))
			{
				hit7.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit7.point, Quaternion.FromToRotation( Vector3.up, hit7.normal));
			} else
			hit7.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit7, false);
		}
		if(!(ray8 >= MaxDistance * 3) && hit8.collider != null)
		{
			if(hit8.collider.tag.Contains("Enemy"))
			{
				hit8.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit8.point, Quaternion.FromToRotation( Vector3.up, hit8.normal));
			} else
			hit8.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit8, false);
		}
		if(!(ray9 >= MaxDistance * 3) && hit9.collider != null)
		{
			if(hit9.collider.tag.Contains("Enemy"))
			{
				hit9.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit9.point, Quaternion.FromToRotation( Vector3.up, hit9.normal));
			} else
			hit9.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit9, false);
		}
		if(!(ray10 >= MaxDistance * 3) && hit10.collider != null)
		{
			if(hit10.collider.tag.Contains("Enemy"))
			{
				hit10.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit10.point, Quaternion.FromToRotation( Vector3.up, hit10.normal));
			} else
			hit10.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit10, false);
		}
		if(!(ray11 >= MaxDistance * 3) && hit11.collider != null)
		{
			if(hit11.collider.tag.Contains("Enemy"))
			{
				hit11.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit11.point, Quaternion.FromToRotation( Vector3.up, hit11.normal));
			} else
			hit11.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit11, false);
		}
		
		if(!(ray12 >= MaxDistance * 3) && hit12.collider != null)
		{
			if(hit12.collider.tag.Contains("Enemy"))
			{
				hit12.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit12.point, Quaternion.FromToRotation( Vector3.up, hit12.normal));
			} else
			hit12.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit12, false);
		}
		if(!(ray13 >= MaxDistance * 3) && hit13.collider != null)
		{
			if(hit13.collider.tag.Contains("Enemy"))
			{
				hit13.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit13.point, Quaternion.FromToRotation( Vector3.up, hit13.normal));
			} else
			hit13.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit13, false);
		}
		if(!(ray14 >= MaxDistance * 3) && hit14.collider != null)
		{
			if(hit14.collider.tag.Contains("Enemy"))
			{
				hit14.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit14.point, Quaternion.FromToRotation( Vector3.up, hit14.normal));
			} else
			hit14.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit14, false);
		}
		if(!(ray15 >= MaxDistance * 3) && hit15.collider != null)
		{
			if(hit15.collider.tag.Contains("Enemy"))
			{
				hit15.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit15.point, Quaternion.FromToRotation( Vector3.up, hit15.normal));
			} else
			hit15.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit15, false);
		}
		if(!(ray16 >= MaxDistance * 3) && hit16.collider != null)
		{
			if(hit16.collider.tag.Contains("Enemy"))
			{
				hit16.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				Instantiate(electricParticle, hit16.point, Quaternion.FromToRotation( Vector3.up, hit16.normal));
			} else
			hit16.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
			bloodManager.InstantiateBloodRaycast(hit16, false);
		}
		
		
		
		// Sets the far end of each beam to its ray's hit point, even when that hit is beyond the
		// damage range.
		rail[0].SetPosition(1, hit.point);
		rail[1].SetPosition(1, hit2.point);
		rail[2].SetPosition(1, hit3.point);
		rail[3].SetPosition(1, hit4.point);
		rail[4].SetPosition(1, hit5.point);
		rail[5].SetPosition(1, hit6.point);
		rail[6].SetPosition(1, hit7.point);
		rail[7].SetPosition(1, hit8.point);
		rail[8].SetPosition(1, hit9.point);
		rail[9].SetPosition(1, hit10.point);
		rail[10].SetPosition(1, hit11.point);
		rail[11].SetPosition(1, hit12.point);
		rail[12].SetPosition(1, hit13.point);
		rail[13].SetPosition(1, hit14.point);
		rail[14].SetPosition(1, hit15.point);
		rail[15].SetPosition(1, hit16.point);
		
		}
		
		//magia 3
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 != 0)
		{
			Rigidbody Clone;
			// Wisdom 10 or more selects the big projectile. At 9 the small one is used.
			if(SCRIPT_PLAYER_SYSTEM.wisdom > 9)
			Clone = Instantiate(MagicSpell3ProjectileBig, MagicSpellOrigin.position, MagicSpellOrigin.rotation) as Rigidbody;
			else
			Clone = Instantiate(MagicSpell3ProjectileSmall, MagicSpellOrigin.position, MagicSpellOrigin.rotation) as Rigidbody;
			
			
			// Launches at 10 units per second along MagicSpellOrigin's forward axis. It assumes
			// Instantiate returned a non-null Rigidbody.
			Clone.velocity= MagicSpellOrigin.forward*10;
		}
		//magia 5
		if(SCRIPT_SPELL_SWITCH.selectedSpell == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 != 0)
		{
			Rigidbody Clone;
			Clone = Instantiate(MagicSpell5Projectile, MagicSpellOrigin.position, MagicSpellOrigin.rotation) as Rigidbody;
			
			
			// Launches this projectile four times faster than the one for spell index 2.
			Clone.velocity= MagicSpellOrigin.forward*40;
		}
	}
	
	/// <summary>
	/// Resets the muzzle light and all sixteen rail flashes whenever the component is re-enabled,
	/// so effects left running when it was disabled do not carry over.
	/// </summary>
	public virtual void OnEnable ()
	{
		magicLight.ResetMuzzle();
		railFlash[0].ResetRail();
		railFlash[1].ResetRail();
		railFlash[2].ResetRail();
		railFlash[3].ResetRail();
		railFlash[4].ResetRail();
		railFlash[5].ResetRail();
		railFlash[6].ResetRail();
		railFlash[7].ResetRail();
		railFlash[8].ResetRail();
		railFlash[9].ResetRail();
		railFlash[10].ResetRail();
		railFlash[11].ResetRail();
		railFlash[12].ResetRail();
		railFlash[13].ResetRail();
		railFlash[14].ResetRail();
		railFlash[15].ResetRail();
	}
	
	public virtual void Main ()
	{
	}
	
}
