/*
 * Runs the holy guard spell: holding UseMagic for 0.1 s with enough mana and no menu, curse or
 * shield active calls MagicFunction. MagicFunction charges the mana at once and creates a shield
 * through SCRIPT_SHIELD. Update also loops a sound while the shield is active and swaps the
 * weapons for an animated sprite while the key is held.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_SPELL_HOLYGUARD : MonoBehaviour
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
		rightValue = SCRIPT_PLAYER_SYSTEM.maxMana - SCRIPT_PLAYER_SYSTEM.mana;
		spellUsageSliderRight.value = rightValue;
		
		spellUsageSliderLeft.minValue = 0;
		spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
		leftValue = SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getHolyGuardManaCost();
		spellUsageSliderLeft.value = leftValue;

		if (hardInput.GetKeyUp ("UseMagic"))
			usingMagic = false;

		if (hardInput.GetKey ("UseMagic") != 0 && !SCRIPT_PLAYER_SYSTEM.dead && !(SCRIPT_PLAYER_SYSTEM.mana < spellsManager.getHolyGuardManaCost()) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() && !scriptShield.getActivated() && !SCRIPT_CURSE.curseActive)
		{
			downTime += Time.deltaTime * 1;
			usingMagic = true;
			// There is no !usingMagic guard here. MagicFunction clears the shared gate, and it
			// only reopens after the key is released, so each press casts once.
			if (SCRIPT_PLAYER_SYSTEM.canUseMagic && downTime >= 0.1f)
			{
				MagicFunction ();
			}
		}

		// The sound follows the shield's state rather than the key, so it keeps playing until the
		// shield ends.
		if (scriptShield.getActivated ())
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

			var spriteIndex = (int)((Time.time * 10) % (spellSprites.Length));
			GetComponent<SpriteRenderer> ().sprite = spellSprites [spriteIndex];
		}
		else
		{
			GetComponent<SpriteRenderer> ().sprite = spriteNone;
			weapons.SetActive (true);
			
			if (SCRIPT_PLAYER_SYSTEM.mana > 0)
				SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}
	}

	public void MagicFunction ()
	{
		SCRIPT_PLAYER_SYSTEM.canUseMagic = false;

		SCRIPT_PLAYER_SYSTEM.mana -= spellsManager.getHolyGuardManaCost();

		// The absorb amount is truncated toward zero, for example 12.8 becomes 12.
		scriptShield.createShield ((int)spellsManager.getHolyGuardDamageAbsorbAmount());
	}

	void OnEnable ()
	{
		spellUsageSliders.SetActive (true);
		
		magicLight.ResetMuzzle ();
	}
}
