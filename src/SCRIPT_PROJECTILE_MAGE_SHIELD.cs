/*
 * After 0.3 seconds it spawns enemyToSpawn and the summon sprites at its own position and
 * rotation, then destroys itself. The spawned object is not added to any list.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PROJECTILE_MAGE_SHIELD : MonoBehaviour {

	public GameObject enemyToSpawn;
	public GameObject summonSprites;
	private float timer = 0.3F;

    public virtual void Update () {
        timer = timer - Time.deltaTime * 1;
        if(timer <= 0) {
				Instantiate(enemyToSpawn, transform.position, transform.rotation);
				Instantiate(summonSprites, transform.position, transform.rotation);
				Destroy(gameObject);
			}
	}
}
