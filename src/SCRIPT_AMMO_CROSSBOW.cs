/*
 * Crossbow ammo pickup that ignores triggers for one second after each enable. After that, it
 * gives ammoValue to a Player-tagged collider while the static crossbowAmmo is below
 * crossbowAmmoMax. When the ammo is zero or less, it also broadcasts ReloadAfterPickupCrossbow.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_CROSSBOW : MonoBehaviour
{
	public float ammoValue;

	private bool done;

	/// <summary>
	/// Reset to 1 second in OnEnable and counted down in Update; pickup is allowed once it reaches
	/// zero or below.
	/// </summary>
	private float waitBeforePickup;

	public virtual void OnEnable()
	{
		waitBeforePickup = 1f;
	}

	public virtual void Update()
	{
		if (!(waitBeforePickup <= 0f))
		{
			waitBeforePickup -= Time.deltaTime * 1f;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (!(waitBeforePickup <= 0f))
		{
			return;
		}
		if (col.gameObject.tag == "Player")
		{
			// The two branches split on whether ammo is above zero; the first one sets done, so
			// the second cannot also run in the same call.
			if (!done && SCRIPT_PLAYER_SYSTEM.crossbowAmmo < SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax && SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0)
			{
				done = true;
				col.SendMessage("GiveAmmoCrossbow", ammoValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
			if (!done && SCRIPT_PLAYER_SYSTEM.crossbowAmmo < SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax && SCRIPT_PLAYER_SYSTEM.crossbowAmmo <= 0)
			{
				done = true;
				col.SendMessage("GiveAmmoCrossbow", ammoValue, SendMessageOptions.DontRequireReceiver);
				col.BroadcastMessage("ReloadAfterPickupCrossbow", SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}

}
