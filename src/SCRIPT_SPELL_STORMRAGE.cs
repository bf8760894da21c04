/*
 * Casts a storm spell that, at the end of a short sprite animation, spends mana and spawns a storm
 * cloud. Update draws the mana sliders and checks the guards, then starts MagicFunction while
 * SCRIPT_PLAYER_SYSTEM.canUseMagic is set. MagicFunction plays a sound, steps through the frames
 * and calls UsingMagic on the last one. UsingMagic spawns the cloud and clears usingMagic.
 */
using UnityEngine;using System;using System.Collections;[System.Serializable]
public class SCRIPT_SPELL_STORMRAGE : MonoBehaviour {

[HeaderAttribute("Magic Properties")]
public GameObject weapons;
public AudioSource audioSource;
public AudioClip magic3;
private  float downTime= 0;
public  SCRIPT_MUZZLEFLASH magicLight;
public  Transform MagicSpellOrigin;
public  GameObject MagicSpellParticle;
public  Sprite spriteNone;
public  Sprite[] MagicSpell3;
public  GameObject stormCloud;
public  bool usingMagic= false;
public  bool canUseMagic= true;
public  SCRIPT_MANAGER_ROADMAP roadmapManager;
public  SCRIPT_MANAGER_UPGRADES upgradesManager;
public  SCRIPT_MANAGER_SPELLS spellsManager;
public  GameObject spellUsageSliders;
public  UnityEngine.UI.Slider spellUsageSliderLeft;
public  UnityEngine.UI.Slider spellUsageSliderRight;
public  float leftValue;
public  float rightValue;
public virtual void Update () {
  spellUsageSliderRight.minValue = 0;
  spellUsageSliderRight.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
  rightValue = (SCRIPT_PLAYER_SYSTEM.maxMana - SCRIPT_PLAYER_SYSTEM.mana);
  spellUsageSliderRight.value = rightValue;
  spellUsageSliderLeft.minValue = 0;
  spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
  leftValue = (SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getStormRageManaCost());
  spellUsageSliderLeft.value = leftValue;
  // Unlike the ammo spell, this guard does not check the weapon, but it does require dynamite ammo
  // above zero.
  if (hardInput.GetKey("UseMagic") != 0 && (!(SCRIPT_PLAYER_SYSTEM.dead) && (!(SCRIPT_PLAYER_SYSTEM.mana < spellsManager.getStormRageManaCost()) && (!(SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0) && (!(SCRIPT_PLAYER_SYSTEM.paused) && (!(SCRIPT_PLAYER_SYSTEM.statsOpened) && (!(spellsManager.getSpellsOpened()) && (!(roadmapManager.getRoadmapOpened()) && !(upgradesManager.getUpgradesOpened()))))))))) {
    downTime += Time.deltaTime * 1;
    usingMagic = true;
    // MagicFunction clears the lock at once. While the key stays held, this branch sets usingMagic
    // back to true each frame, so the idle branch that restores the lock is reached only after
    // release. That gives one storm per press.
    if (SCRIPT_PLAYER_SYSTEM.canUseMagic) StartCoroutine(MagicFunction());
  }
  if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp("UseMagic")) {
    usingMagic = false;
    downTime = 0;
  }
  if (usingMagic) {
    weapons.SetActive(false);
  }
  else {
    ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = spriteNone;
    weapons.SetActive(true);
    if (!(SCRIPT_PLAYER_SYSTEM.mana <= 0)) SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
  }
}

/// <summary>
/// The animation takes 0.1 s plus 0.03 s per frame before the last one. With ten sprites the cloud
/// appears after about 0.37 s.
/// </summary>
public virtual IEnumerator MagicFunction () {
  SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
  audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
  ///*Spell sound*/
  audioSource.PlayOneShot(magic3);
  yield return new WaitForSeconds (0.1f);
  ///*Muzzle light and particle effect here.*/
  magicLight.PlayMuzzle();
  int count = 0;
  while (count < MagicSpell3.Length){
    // Releasing the key before the last frame cancels the cast, so no mana is spent and no cloud
    // is spawned.
    if (hardInput.GetKey("UseMagic") == 0) break;
    ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = MagicSpell3[count];
    if ((count == MagicSpell3.Length - 1)) UsingMagic();
    yield return new WaitForSeconds (0.03f);
    count++;
  }
}

public virtual void UsingMagic () {
  // The particle effect is optional. The cloud prefab, by contrast, must carry SCRIPT_STORM, which
  // receives the duration, damage and number of parallel bolts from the spells manager.
  if ((MagicSpellParticle != null)) Instantiate(MagicSpellParticle, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
  SCRIPT_PLAYER_SYSTEM.mana = SCRIPT_PLAYER_SYSTEM.mana - (spellsManager.getStormRageManaCost());
  GameObject cloud = null;
  cloud = Instantiate(stormCloud, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
  ((SCRIPT_STORM) cloud.GetComponent(typeof(SCRIPT_STORM))).setProperties(spellsManager.getStormRageDuration(), spellsManager.getStormRageDamage(), spellsManager.getStormRageParallelBolts());
  // Clearing this lets Update's idle branch restore the lock and the weapons once the key is
  // released.
  usingMagic = false;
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
