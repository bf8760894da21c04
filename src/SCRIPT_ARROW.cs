/*
 * Handles a crossbow bolt's trigger contacts: it sticks in map or secret geometry, damages
 * enemies, shields, barrels, secrets and decorations when fired by the player, and counts hits on
 * enemies and barrels. A bolt that reaches maxPenetratedObjects, or hits a shield, barrel or
 * decoration, is swapped for a spawned `arrow` prefab by convertToPickup. Once stuck and at rest,
 * a 1-second timer must run out before player contact refunds crossbow ammo through
 * SCRIPT_PLAYER_SYSTEM's static counters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_ARROW : MonoBehaviour
{
	public int damage;
	public AudioClip hitSound;
	public GameObject sparkParticle;
	public GameObject trail;
	public bool isCastedByPlayer;
	public GameObject arrow;
	public bool isStuck;
	public AudioClip stuckAudio;
	public bool isUpgradeBallista;
	public bool isUpgradeTripleShot;
	public GameObject explosion;
	public int penetratedObjects;
	public int maxPenetratedObjects;
	public float timeAfterStuck;
	public SCRIPT_BLOOD_MANAGER bloodManager;
	
	public SCRIPT_ARROW()
	{
		damage = 3;
		maxPenetratedObjects = 2;
	}
	
	public virtual void Start()
	{
		// Requires a scene object named BLOODMANAGER carrying SCRIPT_BLOOD_MANAGER, otherwise this
		// line throws.
		bloodManager = (UnityEngine.GameObject.Find("BLOODMANAGER")).GetComponent(typeof(SCRIPT_BLOOD_MANAGER)) as SCRIPT_BLOOD_MANAGER;
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Map")
		{
			stopArrow();
		}
		if(col.gameObject.tag == "Secret")
		{
			stopArrow();
		}
		if(isCastedByPlayer)
		{
			if(col.gameObject.tag.Contains("Enemy"))
			{
				// Stuck bolts deal no damage; the counter check lets a bolt damage up to the limit
				// before Update converts it.
				if((penetratedObjects <= maxPenetratedObjects) && (!isStuck))
				{
					bloodManager.InstantiateBloodVector(col, transform, true);
					col.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				}
			}
			if(col.gameObject.tag.Contains("Shield"))
			{
				if((penetratedObjects <= maxPenetratedObjects) && (!isStuck))
				{
					bloodManager.InstantiateBloodVector(col, transform, true);
					col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
					convertToPickup();
				}
			}
			if(col.gameObject.tag == "Barrel")
			{
				if((penetratedObjects <= maxPenetratedObjects) && (!isStuck))
				{
					bloodManager.InstantiateBloodVector(col, transform, true);
					col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
					convertToPickup();
				}
			}
			if(col.gameObject.tag == "Secret")
			{
				if((penetratedObjects <= maxPenetratedObjects) && (!isStuck))
				{
					bloodManager.InstantiateBloodVector(col, transform, true);
					col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				}
			}
			if(col.gameObject.tag == "Decoration")
			{
				if((penetratedObjects <= maxPenetratedObjects) && (!isStuck))
				{
					col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
					convertToPickup();
				}
			}
		}
		// Ammo is only refunded by a bolt at rest, which stopArrow guarantees.
		if((GetComponent(typeof(Rigidbody)) as Rigidbody).velocity == Vector3.zero)
		{
			giveAmmo(col);
		}
		// && binds tighter than ||, so enemy hits are counted even when stuck, but barrel hits
		// only when not stuck.
		if((col.gameObject.tag.Contains("Enemy")) || (col.gameObject.tag == "Barrel") && (!isStuck))
		{
			penetratedObjects++;
		}
	}

	public virtual void OnTriggerStay(Collider col)
	{
		if(col.gameObject == null)
		{
			GameObject newArrow = UnityEngine.Object.Instantiate(arrow) as GameObject;
			newArrow.transform.localPosition = transform.position;
			GameObject.Destroy(gameObject);
		}
	}
	
	public virtual void giveAmmo(Collider col)
	{
		// Ignores player contact during the one second set by stopArrow.
		if(timeAfterStuck <= 0)
		{
			if((col.gameObject.tag == "Player") && (isStuck))
			{
				// Ammo between 1 and max-1 gets one bolt back; at zero the branch below also
				// broadcasts a reload.
				if((SCRIPT_PLAYER_SYSTEM.crossbowAmmo < SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax) && (SCRIPT_PLAYER_SYSTEM.crossbowAmmo > 0))
				{
					(col).SendMessage("GiveAmmoCrossbow", 1);
					GameObject.Destroy(gameObject);
				}
				if((SCRIPT_PLAYER_SYSTEM.crossbowAmmo < SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax) && (SCRIPT_PLAYER_SYSTEM.crossbowAmmo <= 0))
				{
					(col).SendMessage("GiveAmmoCrossbow", 1);
					(col).BroadcastMessage("ReloadAfterPickupCrossbow", SendMessageOptions.DontRequireReceiver);
					GameObject.Destroy(gameObject);
				}
			}
		}
	}
	
	public virtual void stopArrow()
	{
		(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = new Vector3(0, 0, 0);
		isStuck = true;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).size = new Vector3(1, 1, 1);
		timeAfterStuck = 1;
	}
	
	public virtual void Update()
	{
		// With max 2, the second counted hit makes this true and the next Update replaces the
		// bolt.
		if(penetratedObjects >= maxPenetratedObjects)
		{
			convertToPickup();	 
		}
		if(timeAfterStuck > 0)
		{
			timeAfterStuck -= Time.deltaTime * 1;
		}
	}
	
	public virtual void convertToPickup()
	{
		// The pickup appears at this bolt's world position, written through localPosition.
		GameObject newArrow = UnityEngine.Object.Instantiate(arrow) as GameObject;
		newArrow.transform.localPosition = transform.position;
		GameObject.Destroy(gameObject);
	}
}
