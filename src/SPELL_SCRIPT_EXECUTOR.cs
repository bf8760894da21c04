/*
 * Casts the player's equipped spell. Each frame it updates two mana sliders. A UseMagic press that
 * passes the death, pause, menu and mana checks starts MagicFunction, which spends the mana cost,
 * plays the sprite frames and hits through UsingMagic on the third frame. The shared
 * SCRIPT_PLAYER_SYSTEM.canUseMagic flag is cleared when a cast starts and set again only while
 * mana stays above zero. The alreadyDone and usingMagic fields keep one press to one cast.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SPELL_SCRIPT_EXECUTOR : MonoBehaviour
{

	[UnityEngine.HeaderAttribute("Magic Properties")]
	public GameObject weapons;
	public float spreadFactor;
	public float maxDistance;
	public AudioSource audioSource;
	public AudioClip spellSound;
	public Sprite spriteNone;
	public Sprite[] MagicSpell1;
	public bool usingMagic;
	public bool canUseMagic;
	private bool alreadyDone;
	public SCRIPT_MUZZLEFLASH magicLight;
	public SCRIPT_BLOOD_MANAGER bloodManager;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public GameObject spellUsageSliders;
	public UnityEngine.UI.Slider spellUsageSliderLeft;
	public UnityEngine.UI.Slider spellUsageSliderRight;
	public float leftValue;
	public float rightValue;

	public SPELL_SCRIPT_EXECUTOR() {
		this.spreadFactor = 0.02f;
		this.maxDistance = 2;
	}

	public virtual void Update()
	{
		this.spellUsageSliderRight.minValue = 0;
		this.spellUsageSliderRight.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;

		
		// The right slider fills with mana already spent; with maxMana 100 and mana 60 it shows
		// 40.
		rightValue = SCRIPT_PLAYER_SYSTEM.maxMana - SCRIPT_PLAYER_SYSTEM.mana;
		this.spellUsageSliderRight.value = this.rightValue;
		
		this.spellUsageSliderLeft.minValue = 0;
		this.spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;

		// The left slider previews the mana left after one more cast; with mana 60 and a cost of
		// 25 it shows 35.
		leftValue = SCRIPT_PLAYER_SYSTEM.mana - this.spellsManager.getExecutorManaCost();
		this.spellUsageSliderLeft.value = this.leftValue;
		
		if (hardInput.GetKeyDown("UseMagic") && !SCRIPT_PLAYER_SYSTEM.dead && !this.alreadyDone && !(SCRIPT_PLAYER_SYSTEM.mana < this.spellsManager.getExecutorManaCost()) && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !this.spellsManager.getSpellsOpened() && !this.roadmapManager.getRoadmapOpened() && !this.upgradesManager.getUpgradesOpened()) {
			this.usingMagic = true;
			this.alreadyDone = false;
			if (SCRIPT_PLAYER_SYSTEM.canUseMagic) {	
				this.alreadyDone = true;				
				this.StartCoroutine(this.MagicFunction());
			}
		}
		// Releasing the key or running out of mana ends the cast state, so the weapons come back
		// on this same frame.
		if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp("UseMagic")) {
			this.usingMagic = false;
		}
		if (this.usingMagic) {
			this.weapons.SetActive(false);
		}
		 else {
			((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = this.spriteNone;
			this.weapons.SetActive(true);
			// Clearing alreadyDone here lets the next press cast again.
			this.alreadyDone = false;
			if (!(SCRIPT_PLAYER_SYSTEM.mana <= 0)) {
				SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
			}
		}
	}

	public virtual IEnumerator MagicFunction()
	{
		SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
		this.audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		this.audioSource.PlayOneShot(this.spellSound);
		this.magicLight.PlayMuzzle();
		SCRIPT_PLAYER_SYSTEM.mana -= this.spellsManager.getExecutorManaCost();
		int index1 = 0;
		// Each sprite stays for 0.03 seconds; with fewer than three sprites the hit step at index
		// 2 is never reached.
		while (index1 < this.MagicSpell1.Length)
		{
			((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = this.MagicSpell1[index1];
			if (index1 == 2) {
				this.UsingMagic();
			}
			
			yield return new UnityEngine.WaitForSeconds(0.03f);
			++index1;
		}
	}

	public virtual void UsingMagic()
	{   
		UnityEngine.Transform cameraTransform = UnityEngine.Camera.main.transform;
		RaycastHit hit;
		hit = default(RaycastHit);
		UnityEngine.Vector3 direction = cameraTransform.forward;
		// The ray starts at the main camera and reaches only maxDistance, 2 units by default, so
		// only close targets are hit.
		UnityEngine.Physics.Raycast(cameraTransform.position, direction, out hit, this.maxDistance);
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object) hit, (object) null) && hit.collider != null) {
			// The damage goes to the hit collider's object and its parents, with no error if none
			// of them handles ApplyDamage.
			hit.collider.SendMessageUpwards("ApplyDamage", this.spellsManager.getExecutorDamage(), (UnityEngine.SendMessageOptions) (UnityEngine.SendMessageOptions.DontRequireReceiver));
			this.bloodManager.InstantiateBloodRaycast(hit, false);
		}
		if (!(SCRIPT_PLAYER_SYSTEM.mana <= 0)) {
			SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
		}
		this.usingMagic = false;
	}

	public virtual void OnEnable()
	{
		this.spellUsageSliders.SetActive(true);
		this.magicLight.ResetMuzzle();
	}

	public virtual void Main()
	{
	}

}
