/*
 * Turns particle hits into explosions. For each contact point on an object not tagged exactly
 * "Enemy", it spawns the explosion prefab there and sends a damage message that a missing receiver
 * does not reject.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PARTICLE_METEOR : MonoBehaviour {
    public float Damage = 3;
    public GameObject explosion;
    public ParticleSystem emitter;
    private ParticleCollisionEvent[] collisionEvents;
    public void Start () {
        collisionEvents = new ParticleCollisionEvent[16];
    }
    public void OnParticleCollision (GameObject col) {
        int safeLength = emitter.GetSafeCollisionEventSize();
        if (collisionEvents.Length < safeLength)
            collisionEvents = new ParticleCollisionEvent[safeLength];
        int numCollisionEvents = emitter.GetCollisionEvents (col, collisionEvents);
        int i = 0;
        while (i < numCollisionEvents) {
            Vector3 pos = collisionEvents[i].intersection;
            // The comparison is exact, so tags that merely contain "Enemy" are still hit.
            if (col.transform.tag != "Enemy") {
                Instantiate(explosion, pos, Quaternion.identity);
                col.SendMessage("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
            }
            i++;
        }
    }
}
