/*
 * Runs a hold-to-cast spell that turns mana into ammo for the currently selected weapon. Each
 * frame, Update refreshes two mana sliders and checks the input and game-state guards. After a
 * short hold it starts MagicFunction, which calls addAmmo, spends mana and locks casting for half
 * a second. SCRIPT_PLAYER_SYSTEM.canUseMagic is the shared lock: MagicFunction clears it, and both
 * the end of MagicFunction and Update's idle branch set it again. Releasing the key or running out
 * of mana ends the spell.
 */
using UnityEngine;using Boo.Lang.Runtime;using System.Collections;[System.Serializable]
public class SCRIPT_SPELL_SAMMONER : MonoBehaviour {

[HeaderAttribute("Magic Properties")]
public GameObject weapons;
public AudioSource audioSource;
public AudioClip magic4;
private  float downTime= 0;
public  SCRIPT_MUZZLEFLASH magicLight;
public  ParticleSystem particles;
public  Material particleMaterial;
public  Texture[] particleImages;
public  Sprite spriteNone;
public  Sprite[] MagicSpell4;
public  bool usingMagic= false;
public  bool canUseMagic= true;
public  UnityEngine.UI.Slider ammoSlider;
public  UnityEngine.UI.Text ammoValue;
public  SCRIPT_MANAGER_ROADMAP roadmapManager;
public  SCRIPT_MANAGER_UPGRADES upgradesManager;
public  SCRIPT_MANAGER_SPELLS spellsManager;
public  GameObject spellUsageSliders;
public  UnityEngine.UI.Slider spellUsageSliderLeft;
public  UnityEngine.UI.Slider spellUsageSliderRight;
public  float leftValue;
public  float rightValue;
/// <summary>
/// Runs every frame, so the sliders stay current even while the spell is idle.
/// </summary>
public virtual void Update () {
  spellUsageSliderRight.minValue = 0;
  spellUsageSliderRight.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
  // The right slider shows mana already spent. For example, with maxMana 100 and mana 60 it reads
  // 40.
  rightValue = (SCRIPT_PLAYER_SYSTEM.maxMana - SCRIPT_PLAYER_SYSTEM.mana);
  spellUsageSliderRight.value = rightValue;
  spellUsageSliderLeft.minValue = 0;
  spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
  // The left slider shows the mana that would remain after one cast. With mana 60 and a cost of 25
  // it reads 35. It can go below zero, which the slider clamps at its minimum.
  leftValue = (SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getSammonerManaCost());
  spellUsageSliderLeft.value = leftValue;
  // The spell runs only while the key is held, the player is alive, mana covers one cast, no pause
  // or menu is open, and the selected weapon index is above 1 and is neither 3 nor 13.
  if (hardInput.GetKey("UseMagic") != 0 && (!(SCRIPT_PLAYER_SYSTEM.dead) && (!(SCRIPT_PLAYER_SYSTEM.mana < spellsManager.getSammonerManaCost()) && ((SCRIPT_WEAPON_SWITCH.selectedWeapon > 1 && SCRIPT_WEAPON_SWITCH.selectedWeapon != 3 && SCRIPT_WEAPON_SWITCH.selectedWeapon != 13) && (!(SCRIPT_PLAYER_SYSTEM.paused) && (!(SCRIPT_PLAYER_SYSTEM.statsOpened) && (!(spellsManager.getSpellsOpened()) && (!(roadmapManager.getRoadmapOpened()) && !(upgradesManager.getUpgradesOpened()))))))))) {
    // Hold time builds up across frames. The first cast needs more than 0.1 s of holding.
    downTime += Time.deltaTime * 1;
    usingMagic = true;
    // The global lock lets only one MagicFunction run per lock cycle, even though this check
    // repeats every frame.
    if (downTime > 0.1f && SCRIPT_PLAYER_SYSTEM.canUseMagic) {
      StartCoroutine(MagicFunction());
      // The looping clip is started only once, so holding the key does not restart it every frame.
      if (!(audioSource.isPlaying)) {
        audioSource.clip = magic4;
        audioSource.loop = true;
        audioSource.Play();
      }
    }
  }
  // Resetting downTime means the next press must again be held past 0.1 s before it casts.
  if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp("UseMagic")) {
    usingMagic = false;
    downTime = 0;
    audioSource.Stop();
  }
  if (usingMagic) {
    weapons.SetActive(false);
  }
  else {
    if (audioSource.isPlaying) audioSource.Stop();
    particles.Stop();
    ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = spriteNone;
    weapons.SetActive(true);
    if (!(SCRIPT_PLAYER_SYSTEM.mana <= 0)) SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
  }
}

/// <summary>
/// Update starts this only when mana is at least the cost, so the subtraction leaves mana at zero
/// or above. The 0.5 s wait sets the casting rate while the key is held.
/// </summary>
public virtual IEnumerator MagicFunction () {
  SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
  ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = MagicSpell4[1];
  addAmmo();
  magicLight.PlayMuzzle();
  //Muzzle light and particle effect here.
  particles.Emit(3);
  SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - (spellsManager.getSammonerManaCost() );
  yield return new WaitForSeconds (0.5f);
  ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = MagicSpell4[0];
  // When mana reaches zero the lock stays cleared, which blocks further casts until mana returns.
  if (!(SCRIPT_PLAYER_SYSTEM.mana <= 0)) {
    SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
  }
}

/// <summary>
/// Each weapon index picks a particle texture and an ammo category from 1 to 8 for
/// spellsManager.ammoToAdd. It then refreshes the ammo slider and label. particleImages must hold
/// at least eight textures. Any other index that passes Update's guard, such as 14, leaves ammo and
/// the UI unchanged, although MagicFunction still spends mana.
/// </summary>
public virtual void addAmmo () {
  if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 2)) {
    //Pistol
    particleMaterial.mainTexture = particleImages[0];
    SCRIPT_PLAYER_SYSTEM.pistolAmmo += spellsManager.ammoToAdd(1);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.pistolAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.pistolAmmo;
    // Adding the ammo count to an empty string converts it to its text form for the label.
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.pistolAmmo));
    return;
  }
  else if (((SCRIPT_WEAPON_SWITCH.selectedWeapon == 4 || SCRIPT_WEAPON_SWITCH.selectedWeapon == 5))) {
    //Shotgun
    particleMaterial.mainTexture = particleImages[1];
    SCRIPT_PLAYER_SYSTEM.shotgunAmmo += spellsManager.ammoToAdd(2);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.shotgunAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.shotgunAmmo));
    return;
  }
  else if (((SCRIPT_WEAPON_SWITCH.selectedWeapon == 6 || SCRIPT_WEAPON_SWITCH.selectedWeapon == 7))) {
    //SMG
    particleMaterial.mainTexture = particleImages[2];
    SCRIPT_PLAYER_SYSTEM.smgAmmo += spellsManager.ammoToAdd(3);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.smgAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.smgAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.smgAmmo));
    return;
  }
  else if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 8)) {
    //Dynamite
    particleMaterial.mainTexture = particleImages[3];
    SCRIPT_PLAYER_SYSTEM.dynamiteAmmo += spellsManager.ammoToAdd(4);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.dynamiteAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.dynamiteAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.dynamiteAmmo));
    return;
  }
  else if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 9)) {
    //Rocket Launcher
    particleMaterial.mainTexture = particleImages[4];
    SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo += spellsManager.ammoToAdd(5);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo));
    return;
  }
  else if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 10)) {
    //Crossbow
    particleMaterial.mainTexture = particleImages[5];
    SCRIPT_PLAYER_SYSTEM.crossbowAmmo += spellsManager.ammoToAdd(6);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.crossbowAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.crossbowAmmo));
    return;
  }
  else if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 11)) {
    //Flame
    particleMaterial.mainTexture = particleImages[6];
    SCRIPT_PLAYER_SYSTEM.fuelAmmo += spellsManager.ammoToAdd(7);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.fuelAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.fuelAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.fuelAmmo));
    return;
  }
  else if ((SCRIPT_WEAPON_SWITCH.selectedWeapon == 12)) {
    //Railgun
    particleMaterial.mainTexture = particleImages[7];
    SCRIPT_PLAYER_SYSTEM.railgunAmmo += spellsManager.ammoToAdd(8);
    ammoSlider.maxValue = SCRIPT_PLAYER_SYSTEM.railgunAmmoMax;
    ammoSlider.value = SCRIPT_PLAYER_SYSTEM.railgunAmmo;
    ammoValue.text = ((string)RuntimeServices.op_Addition(string.Empty, SCRIPT_PLAYER_SYSTEM.railgunAmmo));
    return;
  }
}

/// <summary>
/// Shows the shared mana sliders and resets the light each time this spell component is enabled.
/// </summary>
public virtual void OnEnable () {
  spellUsageSliders.SetActive(true);
  magicLight.ResetMuzzle();
}

public virtual void Main () {
}
}
