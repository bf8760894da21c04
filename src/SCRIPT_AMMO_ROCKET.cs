/*
 * Rocket ammo pickup. Start chooses its sprite from the saved "RocketLauncherUpgrade" level. On
 * trigger entry by a Player-tagged collider, while rocketlauncherAmmo is below
 * rocketlauncherAmmoMax, it sends GiveAmmoRocketLauncher and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_ROCKET : MonoBehaviour
{
	public float ammoValue;

	public Sprite upgrade1Sprite;

	public Sprite upgrade2Sprite;

	public SpriteRenderer spriteRenderer;

	private bool done;

	public virtual void Start()
	{
		// Each sprite is applied only when it is assigned.
		if (FileBasedPrefs.GetInt("RocketLauncherUpgrade") == 1 && (UnityEngine.Object) upgrade1Sprite != null)
		{
			spriteRenderer.sprite = upgrade1Sprite;
		}
		// Levels other than 1 and 2 keep the sprite the renderer already shows.
		if (FileBasedPrefs.GetInt("RocketLauncherUpgrade") == 2 && (UnityEngine.Object) upgrade2Sprite != null)
		{
			spriteRenderer.sprite = upgrade2Sprite;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// The ammo check happens before the player component is fetched, so a full player leaves
		// the pickup in place.
		if (col.gameObject.tag == "Player" && !done && SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo < SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmoMax)
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			// With perk 6 bought, 1 is added, so 2 rockets become 3.
			if (((SCRIPT_MANAGER_PERKS) SCRIPT_PLAYER_SYSTEM.GetComponent(typeof(SCRIPT_MANAGER_PERKS))).getPerk6Bought() == 1)
			{
				ammoValue += 1f;
			}
			done = true;
			col.SendMessage("GiveAmmoRocketLauncher", ammoValue, SendMessageOptions.DontRequireReceiver);
			Destroy(base.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
