/*
 * Runs the freezing blast spell: while UseMagic is held with enough mana and no menu open, Update
 * hides the weapons and starts MagicFunction. That coroutine plays the cast sprites and calls
 * UsingMagic on the fourth frame, which charges the mana and launches a frost projectile. The
 * projectile's SCRIPT_SPELL_FROST then takes the range and freeze time as its lifetime and hit
 * effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_SPELL_FREEZINGBLAST : MonoBehaviour
{
	[Header ("Magic Properties")]
	public GameObject weapons;
	public AudioSource audioSource;
	public AudioClip magic3;
	private float downTime = 0;

	public	SCRIPT_MUZZLEFLASH	magicLight;
	
	public	Transform			MagicSpellOrigin;
	public	GameObject			MagicSpell3Particle;

	public	Sprite				spriteNone;
	public	Sprite[]			MagicSpell3;
	public	Rigidbody			MagicSpell3ProjectileSmall;
	public	Rigidbody			MagicSpell3ProjectileBig;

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
		leftValue = SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getFreezingBlastManaCost();
		spellUsageSliderLeft.value = leftValue;
		
		// Unlike the other spells there is no hold threshold, so the cast begins on the first
		// frame the key is down.
		if (hardInput.GetKey ("UseMagic") != 0 && !SCRIPT_PLAYER_SYSTEM.dead && !(SCRIPT_PLAYER_SYSTEM.mana < spellsManager.getFreezingBlastManaCost()) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
		{
			downTime += Time.deltaTime * 1;
			usingMagic = true;
			// MagicFunction clears canUseMagic at once, and Update keeps setting usingMagic while
			// the key is held. The gate is therefore restored only after release, so one press
			// fires one blast.
			if (SCRIPT_PLAYER_SYSTEM.canUseMagic)
				StartCoroutine (MagicFunction ());
		}
		if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp ("UseMagic"))
		{
			usingMagic = false;
			downTime = 0;
		}
		
		if (usingMagic)
		{
			weapons.SetActive (false);
		}
		else
		{
			GetComponent<SpriteRenderer> ().sprite = spriteNone;
			weapons.SetActive (true);
			
			if (SCRIPT_PLAYER_SYSTEM.mana > 0)
				SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}
	}

	public IEnumerator MagicFunction ()
	{
		SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
		
		// The random pitch affects the PlayOneShot in UsingMagic, so each blast sounds slightly
		// different.
		audioSource.pitch = Random.Range (0.9f, 1.1f);

		magicLight.PlayMuzzle ();
		
		// Each sprite stays up for 0.03 s. Releasing the key ends the coroutine before the fourth
		// frame, and the spell then fires nothing and charges no mana. With fewer than four
		// sprites the blast never fires.
		for (var i = 0; i < MagicSpell3.Length; i++)
		{
			if (hardInput.GetKey ("UseMagic") != 0)
			{
				GetComponent<SpriteRenderer> ().sprite = MagicSpell3 [i];
				if (i == 3)
					UsingMagic ();
				yield return new WaitForSeconds (0.03f);
			}
			else
			{
				yield break;
			}
		}
		yield return new WaitForSeconds (0.1f);
	}

	public void UsingMagic ()
	{
		audioSource.PlayOneShot (magic3);
		
		Instantiate (MagicSpell3Particle, MagicSpellOrigin.position, MagicSpellOrigin.rotation);

		SCRIPT_PLAYER_SYSTEM.mana -= spellsManager.getFreezingBlastManaCost();
		
		Rigidbody instanceUsingMagic = null;

		// The projectile is big when wisdom has reached the improvement level, for example wisdom
		// 2 and level 3 gives the small one.
		if (SCRIPT_PLAYER_SYSTEM.wisdom < spellsManager.getFreezingBlastImprovementLevel())
		{
			instanceUsingMagic = Instantiate (MagicSpell3ProjectileSmall, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
		}
		else if (SCRIPT_PLAYER_SYSTEM.wisdom >= spellsManager.getFreezingBlastImprovementLevel())
		{
			instanceUsingMagic = Instantiate (MagicSpell3ProjectileBig, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
		}
		
		// Launches at 10 units per second along the origin's forward axis.
		instanceUsingMagic.velocity = MagicSpellOrigin.forward * 10;

		// The projectile's lifetime is set to the blast range, over the default of 1 that its
		// Awake set during Instantiate.
		instanceUsingMagic.GetComponent<SCRIPT_SPELL_FROST> ().setProperties(spellsManager.getFreezingBlastRange(), spellsManager.getFreezingBlastFreezeTime());

		usingMagic = false;
	}

	void OnEnable ()
	{
		spellUsageSliders.SetActive (true);
		
		magicLight.ResetMuzzle ();
	}
}
