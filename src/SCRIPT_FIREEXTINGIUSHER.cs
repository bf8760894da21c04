/*
 * A breakable prop with 18 health that can also be frozen: ApplyFreeze swaps in materialFrozen and
 * adds seconds to freezeTime, which Update counts down before restoring the material saved in
 * Start. When ApplyDamage brings health to zero or below, it shows the broken sprite, spawns
 * explosionParticle, turns off its box collider and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FIREEXTINGIUSHER : MonoBehaviour {

	public int health;

	public int maxHealth;

	public SpriteRenderer spriteRenderer ;

	public Sprite broken ;

	public GameObject explosionParticle ;
	public Material materialFrozen ;
	private Material materialNormal ;

	public float freezeTime ;
	public SCRIPT_FIREEXTINGIUSHER () {
health = 18 ;
maxHealth = 18 ;
}

	public virtual void Start () {
materialNormal = spriteRenderer.material;
}

	public virtual void Update () {
if ( freezeTime > 0 )
{
freezeTime -= Time.deltaTime *1 ;
}

else
{
spriteRenderer.material = materialNormal;
}

}

	public virtual void ApplyDamage ( int Damage  ) {
health -= Damage;
if ( health <= 0 )
{
health = 0 ;
spriteRenderer.sprite = broken;
UnityEngine.Object.Instantiate( explosionParticle, transform.position, transform.rotation );
if ( (GetComponent(typeof(BoxCollider)) as BoxCollider) != (null as BoxCollider) )
{
(GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false ;
}

UnityEngine.Object.Destroy( gameObject) ;
}

}

	public virtual void ApplyFreeze ( int time  ) {
spriteRenderer.material = materialFrozen;
// Freezes stack: each call adds its time to whatever remains.
freezeTime += time;
}
}
