/*
 * Leaves decals where particles hit level surfaces. Each contact on an object tagged Map, Wall or
 * Snow spawns a random prefab from decalToSpawn. The prefab is turned so its up axis follows the
 * surface normal and is then handed to SCRIPT_BLOOD_MANAGER.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PARTICLE_SPAWN : MonoBehaviour {
    public GameObject[] decalToSpawn;
    public ParticleSystem emitter;
    public GameObject currentDecal;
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
            Vector3 norm = collisionEvents[i].normal;
            if (col.gameObject.tag == "Map" || col.gameObject.tag == "Wall" || col.gameObject.tag == "Snow") {
                // The integer overload excludes the upper bound, so with three prefabs the index
                // is 0, 1 or 2; the array needs at least one entry.
                int randomDecal = Random.Range(0, decalToSpawn.Length);
                currentDecal = Instantiate(decalToSpawn[randomDecal], pos, Quaternion.FromToRotation(Vector3.up, norm));
                SCRIPT_BLOOD_MANAGER.addDecal(currentDecal);
            }
            i++;
        }
    }
}
