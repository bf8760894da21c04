/*
 * Runs the magic light spell, a channelled effect: while UseMagic is held with mana above zero and
 * no menu open, it plays its sound and the muzzle light and shows the animated spell sprite. It
 * charges no mana here, so the left slider shows the full mana pool. Any failed condition stops
 * the sound and brings the weapons back the same frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_SPELL_MAGICLIGHT : MonoBehaviour
{
	[Header ("Magic Properties")]
	public GameObject weapons;
	public AudioSource audioSource;
	public AudioClip magic4;
	public float downTime = 0;

	public	SCRIPT_MUZZLEFLASH	magicLight;

	public	Sprite				spriteNone;
	public	Sprite[]			MagicSpell4;

	public	bool				usingMagic = false;
	public	bool				canUseMagic = true;

	public	SCRIPT_MANAGER_ROADMAP		roadmapManager;
	public SCRIPT_MANAGER_UPGRADES	upgradesManager;
	public SCRIPT_MANAGER_SPELLS	spellsManager;
	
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
		// There is no cost per cast, so the left slider equals the current mana.
		leftValue = SCRIPT_PLAYER_SYSTEM.mana;
		spellUsageSliderLeft.value = leftValue;

		if (hardInput.GetKey ("UseMagic") != 0 && !SCRIPT_PLAYER_SYSTEM.dead && !(SCRIPT_PLAYER_SYSTEM.mana <= 0) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
		{
			downTime += Time.deltaTime * 1;
			usingMagic = true;
			
			// canUseMagic is never cleared in this script, so PlayMuzzle is called on every frame
			// the key is held.
			if (SCRIPT_PLAYER_SYSTEM.canUseMagic)
			{
				if (audioSource.isPlaying == false)
				{
					audioSource.clip = magic4;
					audioSource.Play ();
				}

				magicLight.PlayMuzzle ();
			}
		}
		else
		{
			// This branch also runs when a menu opens or mana runs out, which ends the channel
			// even with the key still down.
			usingMagic = false;
			downTime = 0;
			audioSource.Stop ();
		}

		if (usingMagic)
		{
			weapons.SetActive (false);

			var spriteIndex = (int)((Time.time * 10) % (MagicSpell4.Length));
			GetComponent<SpriteRenderer> ().sprite = MagicSpell4 [spriteIndex];
		}
		else
		{
			if (audioSource.isPlaying)
				audioSource.Stop ();
			GetComponent<SpriteRenderer> ().sprite = spriteNone;
			weapons.SetActive (true);

			if (SCRIPT_PLAYER_SYSTEM.mana > 0)
				SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}

	}

	void OnEnable ()
	{
		spellUsageSliders.SetActive (true);
		
		magicLight.ResetMuzzle ();
	}
}
