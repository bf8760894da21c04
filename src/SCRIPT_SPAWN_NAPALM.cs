/*
 * Makes a particle emitter deal burn damage and leave napalm wherever its particles hit, then
 * removes the emitter's object three seconds after it starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SCRIPT_SPAWN_NAPALM : MonoBehaviour
{
    public GameObject Napalm;
    public ParticleSystem emitter;
    private GameObject currentFire;
    private ParticleCollisionEvent[] collisionEvents;

    public void Start()
    {
        StartCoroutine (AutoDestruct());
        collisionEvents = new ParticleCollisionEvent[16];
    }

    public void OnParticleCollision(GameObject col)
    {
        int safeLength = emitter.GetSafeCollisionEventSize();

        // Grows the reused buffer to the emitter's safe event count so that GetCollisionEvents can
        // report every hit.
        if (collisionEvents.Length < safeLength)
        {
            collisionEvents = new ParticleCollisionEvent[safeLength];
        }

		var numCollisionEvents = emitter.GetCollisionEvents(col, collisionEvents);
		for (var i = 0; i < numCollisionEvents ; i++)
		{
            // Each collision event sends damage 2 and spawns one Napalm, so several hits on one
            // object in a call stack up.
            col.SendMessage("ApplyBurnDamage", 2, SendMessageOptions.DontRequireReceiver);

            Vector3 localHit = collisionEvents[i].intersection;
            currentFire = GameObject.Instantiate(Napalm, localHit, Quaternion.identity) as GameObject;
            SCRIPT_BLOOD_MANAGER.addFire(currentFire);
        }
    }

    public IEnumerator AutoDestruct()
    {
        yield return new WaitForSeconds(3);
        UnityEngine.Object.Destroy(gameObject);
    }
}
