/*
 * Wand pickup for a Player-tagged collider entering the trigger. If the wand is not owned, it
 * grants it via PickupWand; otherwise it gives 1 ammo via GiveAmmoWand while mana is below
 * maxMana, and the pickup is destroyed in either case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_PICKUP_WAND : MonoBehaviour
{
	public int ammo;

	public SCRIPT_PICKUP_WAND()
	{
		ammo = 1;
	}

	public virtual void Start()
	{
		StartCoroutine(Check());
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM playerSystem = (SCRIPT_PLAYER_SYSTEM)col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (SCRIPT_PLAYER_SYSTEM.gotWand == 1 && !(SCRIPT_PLAYER_SYSTEM.mana >= SCRIPT_PLAYER_SYSTEM.maxMana))
			{
				col.SendMessage("GiveAmmoWand", ammo);
				UnityEngine.Object.Destroy(gameObject);
			}
			if (SCRIPT_PLAYER_SYSTEM.gotWand == 0)
			{
				col.SendMessage("PickupWand");
				col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 3);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual IEnumerator Check()
	{
		// If the wand is already owned 0.2 s after Start, this pickup removes itself, so only
		// pickups that started before the wand was taken can later act as mana refills.
		yield return new WaitForSeconds(0.2f);
		if (SCRIPT_PLAYER_SYSTEM.gotWand == 1)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
