/*
 * A deadly lava trigger. Its collider starts disabled and turns on one second after Awake. It then
 * sends a huge damage value to each enemy or player that enters.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_LAVA : MonoBehaviour
{
	public virtual void Awake()
	{
		( ( Collider )this.gameObject.GetComponent( typeof( Collider ) ) ).enabled = false;
		// The delay keeps anything touching the lava during its first second from being hit.
		this.StartCoroutine( this.enableAfter() );
	}
	
	public virtual IEnumerator enableAfter()
	{
		yield return new WaitForSeconds( 1f );
		( ( Collider )this.gameObject.GetComponent( typeof( Collider ) ) ).enabled = true;
	}
	
	public virtual void OnTriggerEnter( Collider col  )
	{
		if ( col.gameObject.tag == "Enemy" )
		{
			// 999999 is meant to exceed any health. Enemies receive it as burn damage, and the
			// player as ordinary damage.
			col.gameObject.SendMessage( "ApplyBurnDamage", 999999, SendMessageOptions.DontRequireReceiver );
		}
		if ( col.gameObject.tag == "Player" )
		{
			col.gameObject.SendMessage( "ApplyDamage", 999999, SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public virtual void Main()
	{
	}
}
