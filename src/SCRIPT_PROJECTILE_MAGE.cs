/*
 * A mage's summoning orb: 0.3 seconds after it appears, it spawns a random prefab from
 * enemyToSpawn and the summon sprites at its own spot. It adds the new enemy to mageParent's
 * monsterList and then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PROJECTILE_MAGE : MonoBehaviour {
	public GameObject[] enemyToSpawn;
	public GameObject summonSprites;
	private float timer = 0.3F;
	public SCRIPT_ENEMY mageParent;
	
    public virtual void Update () {
        timer = timer - Time.deltaTime * 1;
        if(timer <= 0) {
			int spawnIndex = Random.Range(0,enemyToSpawn.Length);
			GameObject summoned;
			summoned = Instantiate(enemyToSpawn[spawnIndex], transform.position, transform.rotation);
			// mageParent must be assigned before the timer runs out.
			mageParent.monsterList.Add(summoned);
			Instantiate(summonSprites, transform.position, transform.rotation);
				Destroy(gameObject);
			}
	}
}
