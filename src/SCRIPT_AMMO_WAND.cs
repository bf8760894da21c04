/*
 * Mana pickup: while mana is below maxMana, a Player-tagged collider entering the trigger receives
 * GiveAmmoWand and the pickup is destroyed. Mana souls also expire on their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SCRIPT_AMMO_WAND : MonoBehaviour
{
	public float ammoValue;

	public bool isManaSoul;

	private bool done;

	public virtual void Start()
	{
		if (isManaSoul)
		{
			StartCoroutine(DestroyAfterTime());
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && !done && !(SCRIPT_PLAYER_SYSTEM.mana >= SCRIPT_PLAYER_SYSTEM.maxMana))
		{
			done = true;
			col.SendMessage("GiveAmmoWand", ammoValue, SendMessageOptions.DontRequireReceiver);
			Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Started only for mana souls; destroys an uncollected pickup 2 seconds after Start.
	/// </summary>
	public virtual IEnumerator DestroyAfterTime()
	{
		yield return new WaitForSeconds(2f);
		Destroy(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
