/*
 * Shows the super shotgun pickup's sprite for the saved SuperShotgunUpgrade level (1 or 2, else
 * the default). When a Player-tagged collider enters its trigger, it reads static
 * SCRIPT_PLAYER_SYSTEM state, sends either 3 shells or the weapon by SendMessage, then destroys
 * itself.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_PICKUP_SUPERSHOTGUN : MonoBehaviour
{
	public int ammo;

	public Sprite upgrade1Sprite;

	public Sprite upgrade2Sprite;

	public SpriteRenderer spriteRenderer;

	public SCRIPT_PICKUP_SUPERSHOTGUN()
	{
		ammo = 3;
	}

	public virtual void Start()
	{
		if (FileBasedPrefs.GetInt("SuperShotgunUpgrade") == 1)
		{
			spriteRenderer.sprite = upgrade1Sprite;
		}
		if (FileBasedPrefs.GetInt("SuperShotgunUpgrade") == 2)
		{
			spriteRenderer.sprite = upgrade2Sprite;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM playerSystem = (SCRIPT_PLAYER_SYSTEM)col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			// Ammo is given only while shotgunAmmo is below shotgunAmmoMax; at the cap, or with
			// any gotSuperShotgun value other than 0 or 1, the pickup stays.
			if (SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1 && SCRIPT_PLAYER_SYSTEM.shotgunAmmo < SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax)
			{
				col.SendMessage("GiveAmmoShotgun", ammo);
				UnityEngine.Object.Destroy(gameObject);
			}
			if (SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 0)
			{
				col.SendMessage("PickupSuperShotgun");
				col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 5);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
