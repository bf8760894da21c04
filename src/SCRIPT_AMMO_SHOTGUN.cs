/*
 * Shotgun ammo pickup: while shotgunAmmo is below shotgunAmmoMax, a Player-tagged collider
 * entering the trigger receives GiveAmmoShotgun, then the pickup destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_SHOTGUN : MonoBehaviour
{
	public float ammoValue;

	private bool done;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (!done && SCRIPT_PLAYER_SYSTEM.shotgunAmmo < SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax)
			{
				// The shotgun bonus depends on perk 5: 2 is added, so 8 becomes 10.
				if (((SCRIPT_MANAGER_PERKS) SCRIPT_PLAYER_SYSTEM.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk5Bought() == 1)
				{
					ammoValue += 2f;
				}
				done = true;
				col.SendMessage("GiveAmmoShotgun", ammoValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
