/*
 * Pickup trigger for objects tagged Player. If the static SCRIPT_PLAYER_SYSTEM fields show the
 * flamethrower is owned and fuel is below its maximum, it sends GiveAmmoFuel with ammo. If the
 * flamethrower is not owned, it sends PickupFlamethrower, plus pickupWeapon 11 to the first
 * great-grandchild. In both cases it then destroys itself; at full fuel it stays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FLAMETHROWER_PICKUP : MonoBehaviour {

	public int ammo;
	public SCRIPT_FLAMETHROWER_PICKUP () {
ammo = 1 ;
}

	public virtual void OnTriggerEnter ( Collider col  ) {
if ( col.gameObject.tag == "Player" )
{
SCRIPT_PLAYER_SYSTEM pSystem = (col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM)) as SCRIPT_PLAYER_SYSTEM) ;
if ( SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1 && SCRIPT_PLAYER_SYSTEM.fuelAmmo < SCRIPT_PLAYER_SYSTEM.fuelAmmoMax )
{
col.SendMessage("GiveAmmoFuel", ammo );
UnityEngine.Object.Destroy( gameObject) ;
}

if ( SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 0 )
{
col.SendMessage("PickupFlamethrower");
col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 11 );
UnityEngine.Object.Destroy( gameObject) ;
}

}

}
}
