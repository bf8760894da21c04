/*
 * Explodes as soon as it spawns. Start doubles damage when the "UnlockedGuns" pref is non-zero,
 * then Explosion collects every collider inside blastRadius and scales the damage by distance. It
 * hands each collider to RaycastHits, which checks line of sight against layerMask and sends a
 * damage message chosen by the collider's tag. After all colliders are handled, the explosion
 * sprites are spawned at the bullet's position and rotation.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class OBJ_SMG_EXPLOSIVE_BULLET : MonoBehaviour
{
	public int damage;

	public float blastRadius;

	public GameObject explosionSprites;

	public LayerMask layerMask;

	/// <summary>
	/// Defaults of 3 damage and a radius of 3; values saved on the prefab in the Inspector replace
	/// them.
	/// </summary>
	public OBJ_SMG_EXPLOSIVE_BULLET()
	{
		damage = 3;
		blastRadius = 3f;
	}

	public virtual void Start()
	{
		if (FileBasedPrefs.GetInt("UnlockedGuns") != 0)
		{
			// Doubling happens before Explosion reads damage, so the default 3 becomes 6.
			damage *= 2;
		}
		Explosion();
	}

	public virtual void Explosion()
	{
		Collider[] hitColliders = Physics.OverlapSphere(base.transform.position, blastRadius);


		float magnitude;
		CapsuleCollider capsuleCollider;
		SphereCollider sphereCollider;
		float falloff;
		float outputDamage;
		for (int i = 0; i < hitColliders.Length; i++)
		{
			// Distance from the bullet's centre to the target's transform centre.
			magnitude = (base.transform.position - hitColliders[i].transform.position).magnitude;
			// The type must match exactly, so only capsule and sphere colliders add their radius;
			// other collider types use the centre distance alone.
			if (RuntimeServices.EqualityOperator(hitColliders[i].GetType(), typeof(CapsuleCollider)))
			{
				capsuleCollider = (CapsuleCollider) hitColliders[i];
				magnitude += capsuleCollider.radius;
			}
			else if (RuntimeServices.EqualityOperator(hitColliders[i].GetType(), typeof(SphereCollider)))
			{
				sphereCollider = (SphereCollider) hitColliders[i];
				magnitude += sphereCollider.radius;
			}
			// Example: radius 3, centre distance 1, capsule radius 0.5 gives magnitude 1.5,
			// falloff 0.5 and damage 3 × 0.5 = 1.5.
			falloff = 1f - magnitude / blastRadius;
			// If magnitude exceeds blastRadius, falloff is negative and Abs makes it positive
			// again: magnitude 4.5 gives falloff -0.5 and damage 1.5.
			outputDamage = Mathf.Abs((float) damage * falloff);
			RaycastHits(hitColliders[i], outputDamage);
		}

		Instantiate(explosionSprites, base.transform.position, base.transform.rotation);
	}

	public virtual void RaycastHits(Collider hit, float outputDamage)
	{
		RaycastHit hitInfo = default(RaycastHit);

		// Finds the first collider on layerMask along the line from the bullet to the target's
		// centre.
		if (Physics.Linecast(base.transform.position, hit.transform.position,out hitInfo, layerMask))
		{
		}
		// Damage applies only when the first thing on the line is not tagged Wall or Map.
		if (!RuntimeServices.EqualityOperator(hitInfo, null) && (UnityEngine.Object) hitInfo.collider != null && hitInfo.transform.tag != "Wall" && hitInfo.transform.tag != "Map")
		{
			// Enemy, EnemyBat and EnemyImp receive ApplyExplosiveDamage; Barrel, Player and
			// Decoration receive ApplyDamage; with DontRequireReceiver, a missing handler is
			// silently skipped.
			if (hit.transform.tag == "Enemy")
			{
				hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.tag == "EnemyBat")
			{
				hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.tag == "EnemyImp")
			{
				hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.tag == "Barrel")
			{
				hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.tag == "Player")
			{
				hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.transform.tag == "Decoration")
			{
				hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
			}
			// A Projectiles-tagged object with a Rigidbody is pushed away from the blast with a
			// force of 1000 along the bullet-to-target direction.
			if ((UnityEngine.Object) (Rigidbody) hit.GetComponent(typeof(Rigidbody)) != null && hit.transform.tag == "Projectiles" && hit.transform.tag != "Projectiles Player")
			{
				Vector3 vector = base.transform.position - hit.transform.position;
				((Rigidbody) hit.GetComponent(typeof(Rigidbody))).AddForce(vector.normalized * -1000f);
			}
		}
		// Runs on every call, whether or not damage was dealt; Unity delays the destruction to the
		// end of the frame, so Explosion's loop and the sprite spawn still complete.
		Destroy(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
