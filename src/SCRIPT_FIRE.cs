/*
 * A fire patch that burns what touches it: enemies get burn damage on entry, while the player,
 * barrels, spiderwebs and decorations staying inside take 2 damage on a half-second timer. Water
 * on entry or while staying puts the fire out, and a destroyable fire also removes itself after 4
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FIRE : MonoBehaviour {

	private float timer;

	public bool destroyable;
	public SCRIPT_FIRE () {
timer = 1 ;
destroyable = true ;
}

	public virtual void Start () {
if ( destroyable == true )
{
StartCoroutine( AutoDestruct() );
}

}

	public virtual void OnTriggerEnter ( Collider col  ) {
// Setting timer to 0.5 means the first stay frame already passes the > 0.5 check, so damage starts
// right after entering.
timer = 0.5f;
if ( col.tag.Contains("Enemy") )
{
col.SendMessageUpwards("ApplyBurnDamage", 1, SendMessageOptions.DontRequireReceiver );
}

if ( col.tag == "Water" )
{
UnityEngine.Object.Destroy( gameObject) ;
}

}

	public virtual void OnTriggerStay ( Collider col  ) {
timer += Time.deltaTime *1 ;
if ( timer > 0.5f )
{
timer = 0 ;
if ( col.gameObject.tag == "Player" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Barrel" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Spiderweb" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.tag == "Decoration" )
{
col.gameObject.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver );
}

else if ( col.gameObject.gameObject.tag == "Water" )
{
UnityEngine.Object.Destroy( gameObject) ;
}

}

}

	public virtual IEnumerator AutoDestruct () {
yield return new WaitForSeconds(4);
UnityEngine.Object.Destroy( gameObject) ;
}
}
