/*
 * Counts spawnTimer down by each frame's elapsed seconds, with no lower limit.
 */
using UnityEngine;

[System.Serializable]
public class BOSS_SMALL_SPAWNER : MonoBehaviour {

	public float timer;
	public float spawnTimer;

	public void Update () {
			spawnTimer -= Time.deltaTime*1;
	}
}
