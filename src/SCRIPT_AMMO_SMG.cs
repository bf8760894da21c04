/*
 * SMG ammo pickup: while smgAmmo is below smgAmmoMax, a Player-tagged collider entering the
 * trigger receives GiveAmmoSMG, then the pickup destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_SMG : MonoBehaviour
{
	public float ammoValue;

	private bool done;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (!done && SCRIPT_PLAYER_SYSTEM.smgAmmo < SCRIPT_PLAYER_SYSTEM.smgAmmoMax)
			{
				// With perk 7 bought, 5 is added, so 30 becomes 35.
				if (((SCRIPT_MANAGER_PERKS) SCRIPT_PLAYER_SYSTEM.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk7Bought() == 1)
				{
					ammoValue += 5f;
				}
				done = true;
				col.SendMessage("GiveAmmoSMG", ammoValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
