/*
 * Railgun ammo pickup: while railgunAmmo is below railgunAmmoMax, a Player-tagged collider
 * entering the trigger receives GiveAmmoRailgun, then the pickup destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_RAILGUN : MonoBehaviour
{
	public float ammoValue;

	private bool done;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (!done && SCRIPT_PLAYER_SYSTEM.railgunAmmo < SCRIPT_PLAYER_SYSTEM.railgunAmmoMax)
			{
				// With perk 6 bought, 5 is added to the amount given, so 10 becomes 15.
				if (((SCRIPT_MANAGER_PERKS) SCRIPT_PLAYER_SYSTEM.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk6Bought() == 1)
				{
					ammoValue += 5f;
				}
				done = true;
				col.SendMessage("GiveAmmoRailgun", ammoValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
