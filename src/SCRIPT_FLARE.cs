/*
 * Trigger handling for a flare projectile. On hitting an object tagged Map or Secret, it plays
 * stuckAudio, sends ApplyDamage up that object's hierarchy, stops its rigidbody, backs off 0.2
 * units, parents itself to the object, and starts DelayedDeath, which destroys it three seconds
 * later. A flare with isCastedByPlayer that is not yet stuck sends burn damage to any tag
 * containing Enemy and both damage kinds to Barrel, destroying itself after either. A Decoration
 * only gets ApplyDamage, and the flare is kept.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FLARE : MonoBehaviour {

	public int damage;

	public AudioClip hitSound ;

	public bool isCastedByPlayer;

	public bool isStuck;

	public AudioClip stuckAudio ;
	public SCRIPT_FLARE () {
damage = 3 ;
}

	public virtual void OnTriggerEnter ( Collider col  ) {
if ( col.gameObject.tag == "Map" )
{
(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(stuckAudio);
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = Vector3.zero;
isStuck = true;
// Translate works in the flare's own space, so this pulls it 0.2 units back along its forward axis
// from the surface it entered.
transform.Translate( 0.2f*-Vector3.forward );
transform.parent = col.transform;
StartCoroutine( DelayedDeath() );
}

if ( col.gameObject.tag == "Secret" )
{
(GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(stuckAudio);
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = Vector3.zero;
isStuck = true;
transform.Translate( 0.2f*-Vector3.forward );
transform.parent = col.transform;
StartCoroutine( DelayedDeath() );
}

SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
if ( isCastedByPlayer == true )
{
if ( col.gameObject.tag.Contains("Enemy") && isStuck == false )
{
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Barrel" && isStuck == false )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Decoration" && isStuck == false )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
}

}

}

	public virtual IEnumerator DelayedDeath () {
yield return new WaitForSeconds(3);
UnityEngine.Object.Destroy( gameObject) ;
}
}
