using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_WEAPON_AXE : MonoBehaviour {

//++++++++++++++++++++++++++++++++++++++++++++++++++++++
 //DECLARACIÓ DE VARIABLES
 //---------------------------------------------------
public float Distance;
 public float MaxDistance = 2;

 //PArtícules
 [Header ("Particles")]
public SCRIPT_BLOOD_MANAGER bloodManager;
 //SPRITES
 [Header ("Sprites")]
public float frameRate; //Velocitat del canvi de sprites
 public Sprite[] spritesAttack1;
 public Sprite[] spritesAttack2;
 public Sprite[] spritesAttack1Upgrade1;
 public Sprite[] spritesAttack2Upgrade1;
 public Sprite[] spritesAttack1Upgrade2;
 public Sprite[] spritesAttack2Upgrade2;
 public float attackVariant;
 
 //AUDIO
 [Header ("Audio")]
public AudioSource audioSource;  //Altaveu
 public AudioClip[] swing; //Grup de so
 public AudioClip[] hit;
 public AudioClip[] hitEnemy;
 public AudioClip[] cooldown;

 //SISTEMA MUNICIÓ
 [Header ("HUD")]
public Text ammoHUD; //HUD de munició
 
 //PROPIETATS ALLUNTE - GUN
 [Header ("Gun Properties")]
public int consecutiveHits;
 public int hitsInARow;

 public bool canShoot; //Detecta si ja es pot disparar o no
 public LayerMask layermask;
 
 public float spreadFactor = 0.02f;
 public float recoilFactor = 0.01f;
 
 //SISTEMA ARMES APARICIÓ
 public int knockbackForce = 300;
 
 
 //++++++++++++++++++++++++++++++++++++++++++++++++++++++
 //++++++++++++++++++++++++++++++++++++++++++++++++++++++
private bool isAttacking;

public SCRIPT_PLAYER_SYSTEM player;
public SCRIPT_MANAGER_PERKS perkManager;
public SCRIPT_MANAGER_ROADMAP roadmapManager;
public SCRIPT_MANAGER_UPGRADES upgradesManager;
public SCRIPT_MANAGER_SPELLS spellsManager;

public void Awake()
{
	canShoot = true;
}
//=========================================
 public void Update () // Cada fotograma
 {
 // The reach is raised at upgrade 1 but never lowered here, so it stays 4 if the upgrade later
 // changes.
 if (upgradesManager.getAxeUpgrade() == 1)
 {
 MaxDistance = 4;
 }
 ammoHUD.text = string.Empty; //No hi ha text en el HUD

 // Attacks start only when no menu, pause or stats screen is open and the player's wait timer has
 // run out.
 if (hardInput.GetKey ("Shoot") != 0 && canShoot == true && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened()) //Si premem click esquerra i canShoot és cert...
  {
  	if (upgradesManager.getAxeUpgrade() == 0)
  	{
	  	StartCoroutine(MainFunction());
	  	
  	}
  	if (upgradesManager.getAxeUpgrade() == 1)
  	{
  	StartCoroutine(MainFunctionUpgrade1());
	}
	if (upgradesManager.getAxeUpgrade() == 2)
  	{
  	StartCoroutine(MainFunctionUpgrade2());
	}
   }
   
   if(upgradesManager.getAxeUpgrade() == 0 && !isAttacking)
   {
   	// Frame 12 is the idle pose shown between attacks; each sprite array needs at least 13
   	// entries.
   	GetComponent<SpriteRenderer>().sprite = spritesAttack1[12];
   }
   
   if(upgradesManager.getAxeUpgrade() == 1 && !isAttacking)
   {
   	GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[12];
   }
   if(upgradesManager.getAxeUpgrade() == 2 && !isAttacking)
   {
   	GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[12];
   }
 }

 //=========================================
 public IEnumerator MainFunction()
 {
 // With fewer than 2 hits this sets 0.3, otherwise 0.7; the upgraded versions below use the
 // reverse mapping.
 if (consecutiveHits < 2)
 {
 attackVariant = 0.3f;
 }
 
 if (consecutiveHits >= 2)
 {
 attackVariant = 0.7f;
 }
 
  isAttacking = true;
  canShoot = false; //No es pot disparar
  //Audio 
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (swing[Random.Range(0,swing.Length)]); //Trau un so aleatori del grup
  //Canvi de sprites
  
  if (consecutiveHits >= 2 && perkManager.getPerk1Bought() == 1)
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[2];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[3];
  VerticalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[4];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[5];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[7];
  yield return new WaitForSeconds(frameRate * 10);   
  }
  else
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[2];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[3];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[4];
  HorizontalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[5];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[7];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2[10];
  }
  
  // A swing with no streak gets a cooldown sound and a full second before recovery; with a streak
  // the wait is only ten frames.
  if (consecutiveHits == 0)
  {
  //cooldown
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (cooldown[Random.Range(0,cooldown.Length)]); //Trau un so aleatori del grup
  yield return new WaitForSeconds(1.0f);   
  }
  else
  {
  yield return new WaitForSeconds(frameRate * 10);  
  }

  
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[10];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[11];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1[12];
  yield return new WaitForSeconds(frameRate);

  // These flags must be restored last, after the recovery frames, so Update neither starts a new
  // swing nor overrides the sprite mid-animation.
  isAttacking = false;
  canShoot = true;  //Es pot disparar
 }
 //================================= 
 public IEnumerator MainFunctionUpgrade1()
 {
 if (consecutiveHits == 2)
 {
 attackVariant = 0.3f;
 }
 
 if (consecutiveHits < 2)
 {
 attackVariant = 0.7f;
 }
 
  isAttacking = true;
  canShoot = false; //No es pot disparar
  //Audio 
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (swing[Random.Range(0,swing.Length)]); //Trau un so aleatori del grup
  //Canvi de sprites
  
  if (consecutiveHits >= 2  && perkManager.getPerk1Bought() == 1)
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[2];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[3];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[4];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[5];
  VerticalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[7];
  yield return new WaitForSeconds(frameRate * 10);   
  }
  else
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[2];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[3];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[4];
  HorizontalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[5];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[7];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade1[10];
  }
  
  if (consecutiveHits == 0)
  {
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (cooldown[Random.Range(0,cooldown.Length)]); //Trau un so aleatori del grup
  //cooldown
  yield return new WaitForSeconds(1.0f);   
  }
  else
  {
  yield return new WaitForSeconds(frameRate * 10);  
  }

  
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[10];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[11];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade1[12];
  yield return new WaitForSeconds(frameRate);
  
  canShoot = true;  //Es pot disparar
  isAttacking = false;
  
 }
 //================================= 
  public IEnumerator MainFunctionUpgrade2()
 {
 if (consecutiveHits == 2)
 {
 attackVariant = 0.3f;
 }
 
 if (consecutiveHits < 2)
 {
 attackVariant = 0.7f;
 }
 
  isAttacking = true;
  canShoot = false; //No es pot disparar
  //Audio 
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (swing[Random.Range(0,swing.Length)]); //Trau un so aleatori del grup
  //Canvi de sprites
  
  if (consecutiveHits >= 2  && perkManager.getPerk1Bought() == 1)
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[2];
  VerticalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[3];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[4];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[5];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[7];
  yield return new WaitForSeconds(frameRate * 10);   
  }
  else
  {
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[1];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[2];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[3];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[4];
  HorizontalSlash();
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[5];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[6];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[7];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack2Upgrade2[10];
  }
  
  if (consecutiveHits == 0)
  {
  audioSource.pitch = Time.timeScale * Random.Range (0.9f,1.1f);  //Canvia el pitch aleatòriament
  audioSource.PlayOneShot (cooldown[Random.Range(0,cooldown.Length)]); //Trau un so aleatori del grup
  //cooldown
  yield return new WaitForSeconds(1.0f);   
  }
  else
  {
  yield return new WaitForSeconds(frameRate * 10);  
  }

  
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[8];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[9];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[10];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[11];
  yield return new WaitForSeconds(frameRate);
  GetComponent<SpriteRenderer>().sprite = spritesAttack1Upgrade2[12];
  yield return new WaitForSeconds(frameRate);

  isAttacking = false;
  canShoot = true;  //Es pot disparar
 }
 //=========================================

 public void HorizontalSlash()
 {
 Vector3 camForward = Camera.main.transform.forward;
 Vector3 up = Vector3.forward;
 
 int initialRotationAngle = -50;
 int finalRotationAngle = 50;
 int rotationStep = 6;
 bool anyHit = false;
 // The horizontal sweep casts rays from -50 up to 44 degrees in steps of 6, 17 rays, all yawed
 // around the world Y axis.
 while(initialRotationAngle < finalRotationAngle)
  {
 Vector3 direction = (Quaternion.Euler(0, initialRotationAngle, 0) * camForward).normalized * MaxDistance;
 // Once a ray hits, later rays are still cast so every target in the arc is damaged, but the flag
 // is not overwritten back to false.
 if (!anyHit)
 	anyHit = Shooting(direction);
 else
 	Shooting(direction);
 initialRotationAngle = initialRotationAngle + rotationStep;
 }
 
 // A sweep that hits anything raises the streak; a full miss resets it. Reaching 3 wraps it back
 // to 0.
 if (anyHit) //Si algun raig xoca en quelcom en un rang màxim...
  consecutiveHits = consecutiveHits + 1;
  else
  		consecutiveHits = 0;
  		
  		if (consecutiveHits >= 3){
  		consecutiveHits = 0;
  		}
}

public void VerticalSlash()
 {
 Vector3 camForwardY = Camera.main.transform.forward;
 Vector3 upY = Vector3.forward;
 
 int initialRotationAngleY = -45;
 int finalRotationAngleY = 45;
 int rotationStepY = 5;
 // The vertical sweep casts 18 rays from -45 to 40 degrees, rolled around the world Z axis, and
 // its hits do not feed the streak.
 while(initialRotationAngleY < finalRotationAngleY)
  {
 Shooting((Quaternion.Euler(0, 0, initialRotationAngleY) * camForwardY).normalized * MaxDistance);
 initialRotationAngleY = initialRotationAngleY + rotationStepY;
 }
 
 
 	// The vertical slash always ends the streak, so it cannot be chained into another one.
 	consecutiveHits = 0;
}

 public bool Shooting (Vector3 targetPos) //Funció que detecta què passa per la línia del raig
 {   
     bool didHit = false;
     
     float dmg;
     
     // Strength counts at half weight, so a strength of 4 adds 2 damage per ray.
     float strength = SCRIPT_PLAYER_SYSTEM.strength * 0.5f;
     
     if (upgradesManager.getAxeUpgrade() == 2)
     {
     dmg =  2 + strength; 
     }
     else
     {
     dmg = 1 + strength;
     }
     // Only a count of exactly 3 adds the bonus. HorizontalSlash resets the count to 0 as soon as
     // it reaches 3, and VerticalSlash always zeroes it, so whether a ray sees 3 depends on every
     // slash path that writes the count.
     if (consecutiveHits == 3){
     dmg += 5;
     }
     Transform t = Camera.main.transform; //Transform de la càmera
     RaycastHit hit = default(RaycastHit); //No xoca amb res segons el raycast
     
     // The raycast result is not branched on; hit stays default when nothing is hit, so its
     // collider is null and distance is 0, which the check below relies on to skip misses.
     if (Physics.Raycast (t.position, targetPos, out hit, 1000, layermask)) //Si la càmera (i el raypoint) detecta xoc...
     {
     }
     
     Distance = hit.distance;
     
     // Both conditions are needed: a miss leaves distance 0, which passes the range test, so only
     // the null collider check rejects it.
     if (Distance < MaxDistance && hit.collider != null)  //Si la distància és menor que la distància màxima i el raig és diferent de nul...
     { 
     			if (hit.collider.tag.Contains("Enemy")) //Si ho ha detectat el raig-y tenia el tag Enemy...
     			{
     			audioSource.PlayOneShot (hitEnemy[Random.Range(0,hitEnemy.Length)]); //Trau un so aleatori del grup
     			
     			if (upgradesManager.getAxeUpgrade() == 0)
     			{			
     			hit.collider.SendMessageUpwards("ApplyDamage", dmg, SendMessageOptions.DontRequireReceiver); //Aplica el dany a l'enemic
     			}
     			if (upgradesManager.getAxeUpgrade() == 1)
     			{			
     			hit.collider.SendMessageUpwards("ApplyDamage", dmg, SendMessageOptions.DontRequireReceiver); //Aplica el dany a l'enemic
     			// Healing per enemy ray is 0.5 plus a tenth of vitality; vitality 20 heals 2.5.
     			// Each ray of a sweep that lands on an enemy heals again.
     			float vamp = 0.5f + SCRIPT_PLAYER_SYSTEM.vitality / 10;
     			SCRIPT_PLAYER_SYSTEM.health += vamp;
     			}
     			if (upgradesManager.getAxeUpgrade() == 2)
     			{	
     			// At upgrade 2 the base is 2 + strength, so the explosive branch is taken only
     			// when the bonus of 5 pushes damage past 11 + strength.
     			if (dmg <= 11 + strength)
     			{
     			hit.collider.SendMessageUpwards("ApplyDamage", dmg, SendMessageOptions.DontRequireReceiver); //Aplica el dany a l'enemic
     			}
     			else
     			{
     			hit.collider.SendMessageUpwards("ApplyExplosiveDamage", dmg, SendMessageOptions.DontRequireReceiver); //Aplica el dany a l'enemic
     			}
     			SCRIPT_PLAYER_SYSTEM.mana += 0.5f + SCRIPT_PLAYER_SYSTEM.wisdom / 10;
     			}
     			
     			didHit = true;
     			}
     			else //Si no toca a l'enemic pitjor encara, sona el soroll de byebye axe i voilà!
     			{
     			// Objects tagged Shield take no damage and play no hit sound, but can still be
     			// pushed and still spawn blood below.
     			if (hit.collider.tag != "Shield")
     			{
     			hit.collider.SendMessageUpwards("ApplyDamage", dmg, SendMessageOptions.DontRequireReceiver); //Aplica el dany a l'enemic
     			audioSource.PlayOneShot (this.hit[Random.Range(0,this.hit.Length)]); //Trau un so aleatori del grup
     			}
     			}
     			if (hit.rigidbody != null) //Si el raig xoca en alguna massa, pot ser un objecte
     			{
     			// rel points from the target back to the weapon, so the negated force pushes the
     			// body away from the player.
     			Vector3 rel = transform.position - hit.transform.position; //rel ser·ia la distància entre l'arma i el objecte
     			hit.rigidbody.AddForce(rel.normalized * -knockbackForce); //La massa és Expulsada degut al xoc de les forces
     			}
     			bloodManager.InstantiateBloodRaycast(hit, true);
     }
     return didHit; //Y retorna el xoco anterior as "didHit"
 }
 //=========================================
 public void OnEnable() //Quan activem l'arma, compleix els següents requisits obtinguts dins la funció
 {
 //Reset
 isAttacking = false;
 // Equipping the axe clears the screen shake and blocks attacks until EnableTheGun finishes.
 SCRIPT_PLAYER_SYSTEM.shakeTime = false;
 canShoot = false; //No es pot disparar encara
 
 //Anima els en baix
 GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon"); //Anima a tota la collecció d'armes
 
 StartCoroutine(EnableTheGun()); 
 }
 //==================================================
 public IEnumerator EnableTheGun()
 {
  // The equip delay mirrors the attack recovery: a second with no streak, ten frames with one,
  // plus a quarter second more.
  if (consecutiveHits == 0)
  {
  yield return new WaitForSeconds(1.0f);   
  }
  else
  {
  yield return new WaitForSeconds(frameRate * 10);  
  }
 yield return new WaitForSeconds(0.25f); //Espera un temps entre activació i no es pot disparar
 canShoot = true; //Es pot disparar
 }
 }
