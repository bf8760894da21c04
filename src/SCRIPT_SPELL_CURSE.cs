/*
 * Runs the curse spell: each frame it redraws the two mana sliders, starts a cast once UseMagic
 * has been held for 0.1 s with enough mana and no menu, shield or curse active, and plays a
 * looping sound while SCRIPT_CURSE.curseActive is set. MagicFunction charges the mana and starts
 * the curse after a short delay. SCRIPT_PLAYER_SYSTEM.canUseMagic is shared with the other spell
 * scripts: it is cleared when a cast starts and set again only when no spell is in use and mana is
 * above zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_SPELL_CURSE : MonoBehaviour
{
	[Header ("Magic Properties")]
	public GameObject weapons;
	private float downTime = 0;

	public	SCRIPT_MUZZLEFLASH	magicLight;
	
	public	Sprite				spriteNone;
	public	Sprite[]			spellSprites;
	public AudioSource audioSource;
	public AudioClip audioClip;

	public	bool				usingMagic = false;
	public	bool				canUseMagic = true;

	public	SCRIPT_MANAGER_ROADMAP		roadmapManager;
	public SCRIPT_MANAGER_UPGRADES	upgradesManager;
	public SCRIPT_MANAGER_SPELLS	spellsManager;

	public	SCRIPT_SHIELD		scriptShield;
	
	public GameObject spellUsageSliders;
	public Slider spellUsageSliderLeft;
	public Slider spellUsageSliderRight;
	public float leftValue;
	public float rightValue;
	
	void Update ()
	{
		spellUsageSliderRight.minValue = 0;
		spellUsageSliderRight.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
		// The right slider shows mana already spent, for example maxMana 100 and mana 70 give 30.
		rightValue = SCRIPT_PLAYER_SYSTEM.maxMana - SCRIPT_PLAYER_SYSTEM.mana;
		spellUsageSliderRight.value = rightValue;
		
		spellUsageSliderLeft.minValue = 0;
		spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
		// The left slider shows the mana that would remain after one curse, for example mana 70
		// and cost 25 give 45.
		leftValue = SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getCurseManaCost();
		spellUsageSliderLeft.value = leftValue;
		
		if (hardInput.GetKeyUp ("UseMagic"))
			usingMagic = false;
		
		if (hardInput.GetKey ("UseMagic") != 0 && !SCRIPT_PLAYER_SYSTEM.dead && !(SCRIPT_PLAYER_SYSTEM.mana < spellsManager.getCurseManaCost()) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() && !scriptShield.getActivated() && !SCRIPT_CURSE.curseActive)
		{
			downTime += Time.deltaTime * 1;
			// The !usingMagic check stops a second coroutine from starting while the first one is
			// still waiting.
			if (SCRIPT_PLAYER_SYSTEM.canUseMagic && downTime >= 0.1f && !usingMagic)
			{
				usingMagic = true;
				StartCoroutine (MagicFunction ());
			}
		}
		
		if (SCRIPT_CURSE.curseActive)
		{
			if (audioSource.isPlaying == false)
			{
				audioSource.clip = audioClip;
				audioSource.loop = true;
				audioSource.Play ();
			}
		}
		else if (audioSource.isPlaying)
			audioSource.Stop ();
		
		if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp ("UseMagic"))
		{
			usingMagic = false;
			downTime = 0;
		}
		
		if (usingMagic)
		{
			weapons.SetActive (false);
			
			// Cycles the sprites at ten frames a second, for example Time.time 2.37 with 4 sprites
			// gives 23.7 % 4 = 3.7, which is index 3.
			var spriteIndex = (int)((Time.time * 10) % (spellSprites.Length));
			GetComponent<SpriteRenderer> ().sprite = spellSprites [spriteIndex];
		}
		else
		{
			GetComponent<SpriteRenderer> ().sprite = spriteNone;
			weapons.SetActive (true);
			
			// This is the only place here where the shared cast gate is reopened, so the player
			// has to be idle to cast again.
			if (SCRIPT_PLAYER_SYSTEM.mana > 0)
				SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}
	}

	public IEnumerator MagicFunction ()
	{
		SCRIPT_PLAYER_SYSTEM.canUseMagic = false;

		yield return new WaitForSeconds (0.1f);

		// Mana is charged only after the delay, so the curse starts with the values the spells
		// manager returns at that moment.
		SCRIPT_PLAYER_SYSTEM.mana -= spellsManager.getCurseManaCost();
		SCRIPT_CURSE.setProperties(spellsManager.getCurseDuration());
		SCRIPT_CURSE.startCurse();
		
		// Clearing this hands the sprite and weapons back to their idle state on the next Update.
		usingMagic = false;
	}

	void OnEnable ()
	{
		spellUsageSliders.SetActive (true);
		
		magicLight.ResetMuzzle ();
	}
}
