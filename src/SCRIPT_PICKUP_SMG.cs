/*
 * Shows the SMG pickup's sprite for the saved SmgUpgrade level (1 or 2, else the default). When a
 * Player-tagged collider enters its trigger, it reads static SCRIPT_PLAYER_SYSTEM state, sends
 * either ammo or the weapon by SendMessage, then destroys itself.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_PICKUP_SMG : MonoBehaviour
{
	public int ammo;

	public Sprite upgrade1Sprite;

	public Sprite upgrade2Sprite;

	public SpriteRenderer spriteRenderer;

	public SCRIPT_PICKUP_SMG()
	{
		ammo = 5;
	}

	public virtual void Start()
	{
		if (FileBasedPrefs.GetInt("SmgUpgrade") == 1)
		{
			spriteRenderer.sprite = upgrade1Sprite;
		}
		if (FileBasedPrefs.GetInt("SmgUpgrade") == 2)
		{
			spriteRenderer.sprite = upgrade2Sprite;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM playerSystem = (SCRIPT_PLAYER_SYSTEM)col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			// If the player owns the SMG and smgAmmo is already at smgAmmoMax, neither branch
			// matches, so the pickup stays in place for later.
			if (SCRIPT_PLAYER_SYSTEM.gotSMG == 1 && SCRIPT_PLAYER_SYSTEM.smgAmmo < SCRIPT_PLAYER_SYSTEM.smgAmmoMax)
			{
				col.SendMessage("GiveAmmoSMG", ammo);
				UnityEngine.Object.Destroy(gameObject);
			}
			if (SCRIPT_PLAYER_SYSTEM.gotSMG == 0)
			{
				col.SendMessage("PickupSMG");
				col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 6);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
