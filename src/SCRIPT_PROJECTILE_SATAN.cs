/*
 * 0.3 seconds after spawning, it instantiates one randomly chosen prefab from enemyToSpawn and the
 * summon sprites at its own position, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PROJECTILE_SATAN : MonoBehaviour {
	public GameObject[] enemyToSpawn;
	public GameObject summonSprites;
	private float timer = 0.3F;
	
    public virtual void Update () {
        timer = timer - Time.deltaTime * 1;
        if(timer <= 0) {
			int spawnIndex = Random.Range(0,enemyToSpawn.Length);
			Instantiate(enemyToSpawn[spawnIndex], transform.position, transform.rotation);
			Instantiate(summonSprites, transform.position, transform.rotation);
				Destroy(gameObject);
			}
	}
}
