/*
 * Chain reactor ammo pickup: while chainReactorAmmo is below chainReactorAmmoMax, a Player-tagged
 * collider entering the trigger receives GiveAmmoChainReactor with ammoValue, then the pickup
 * destroys itself; no perk bonus applies.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_REACTOR : MonoBehaviour
{
	public float ammoValue;

	private bool done;

	public SCRIPT_AMMO_REACTOR()
	{
		// Default of one unit; a value saved in the Inspector replaces it.
		ammoValue = 1f;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (!done && SCRIPT_PLAYER_SYSTEM.chainReactorAmmo < SCRIPT_PLAYER_SYSTEM.chainReactorAmmoMax)
			{
				done = true;
				col.SendMessage("GiveAmmoChainReactor", ammoValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
