/*
 * Drives a frost projectile: from spawn it lays four decals every 0.1 s at its floor, ceiling,
 * left and right points and registers them with SCRIPT_BLOOD_MANAGER. It counts its timer down and
 * destroys itself when the timer runs out. Each trigger it enters gets an ApplyFreeze message
 * carrying freezeTime.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_SPELL_FROST : MonoBehaviour
{
	public float freezeTime;
	
	public AudioClip hitSound;
	
	
	public GameObject	frostParticle;
	public GameObject	frostHit;
	public GameObject	frostDecal;
	public	Transform	frostOriginFloor;
	public	Transform	frostOriginCeiling;
	public	Transform	frostOriginLeft;
	public	Transform	frostOriginRight;

	public	GameObject	trailParticle;
	
	public float	timer;
	public GameObject currentDecal;
	public	object collisionEvents;

	public void setProperties (float duration, float time)
	{
		timer = duration;
		freezeTime = time;
	}

	public void Awake ()
	{
		collisionEvents = new ParticleCollisionEvent[16];
		// One second is the lifetime until setProperties replaces it with the blast range.
		timer = 1;
		ProduceFrost ();
		InvokeRepeating ("ProduceFrost", 0, 0.1f);
	}

	public void Update ()
	{
		timer -= Time.deltaTime * 1;
		if (timer < 0)
		{
			if (trailParticle != null)
				trailParticle.transform.parent = null;
			Destroy (gameObject);
		}
	}

	public void OnTriggerEnter (Collider col)
	{
		Instantiate (frostParticle, transform.position, transform.rotation);
		// Colliders without an ApplyFreeze receiver are ignored, and the projectile keeps flying
		// after a hit.
		col.SendMessage ("ApplyFreeze", freezeTime, SendMessageOptions.DontRequireReceiver);
		if (frostHit != null)
			Instantiate (frostHit, transform.position, transform.rotation);
	}
	
	public void ProduceFrost ()
	{
		currentDecal = Instantiate (frostDecal, frostOriginFloor.position, frostOriginFloor.rotation);
		SCRIPT_BLOOD_MANAGER.addDecal (currentDecal);

		currentDecal = Instantiate (frostDecal, frostOriginCeiling.position, frostOriginCeiling.rotation);
		SCRIPT_BLOOD_MANAGER.addDecal (currentDecal);

		currentDecal = Instantiate (frostDecal, frostOriginLeft.position, frostOriginLeft.rotation);
		SCRIPT_BLOOD_MANAGER.addDecal (currentDecal);

		currentDecal = Instantiate (frostDecal, frostOriginRight.position, frostOriginRight.rotation);
		SCRIPT_BLOOD_MANAGER.addDecal (currentDecal);
	}
}
