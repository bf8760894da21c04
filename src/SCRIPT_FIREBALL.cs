/*
 * A projectile that explodes on contact: hitting a Map or Secret collider sends ApplyDamage
 * upward, spawns explosion and destroys the fireball. A fireball cast by the player also bursts on
 * enemies (burn damage), barrels (both damage kinds) and decorations (plain damage); for other
 * casters nothing happens on those tags. damage defaults to 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FIREBALL : MonoBehaviour {

	public int damage;

	public GameObject explosion;

	public bool isCastedByPlayer;
	public SCRIPT_FIREBALL () {
damage = 3 ;
}

	public virtual void OnTriggerEnter ( Collider col  ) {
// The Map and Secret checks run whatever the caster, so fireballs not cast by the player still
// stop at walls.
if ( col.gameObject.tag == "Map" )
{
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Secret" )
{
col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
// Only player-cast fireballs react to enemies, barrels and decorations; tag.Contains matches any
// tag with Enemy in it.
if ( isCastedByPlayer == true )
{
if ( col.gameObject.tag.Contains("Enemy") )
{
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Barrel" )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
col.SendMessage("ApplyBurnDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( col.gameObject.tag == "Decoration" )
{
col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver );
UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
UnityEngine.Object.Destroy( gameObject) ;
}

}

}
}
