/*
 * Plays an egg-hatching animation and then replaces the egg with a spawned enemy. When the egg
 * object wakes, a coroutine steps through the hatch sprites on a fixed timer. After the last frame
 * it creates a copy of monsterToSpawn where the egg sits, adds that copy to fatguyParent's
 * monsterList, and destroys the egg.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_ENEMY_EGG_SPAWN : MonoBehaviour {

	public Sprite[] hatchSprites;
	public SpriteRenderer spriteRenderer;

	public GameObject monsterToSpawn;
	public SCRIPT_ENEMY_HELL fatguyParent;

	public virtual void  Awake (){
		// The hatch starts from Awake, so it runs as soon as the egg object is created.
		StartCoroutine(hatchEgg());
	}

	/// <summary>
	/// hatchSprites needs at least 19 entries (indices 0 to 18), or indexing throws. The 18 pauses
	/// of 0.04 s make the animation about 0.72 s long.
	/// </summary>
	public virtual IEnumerator hatchEgg (){
		spriteRenderer.sprite = hatchSprites[0];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[1];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[2];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[3];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[4];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[5];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[6];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[7];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[8];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[9];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[10];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[11];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[12];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[13];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[14];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[15];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[16];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[17];
		yield return new WaitForSeconds (0.04f);
		spriteRenderer.sprite = hatchSprites[18];

		GameObject enemyInstance = null;
		// The enemy takes the egg's position and rotation.
		enemyInstance = Instantiate(monsterToSpawn ,this.transform.position, this.transform.rotation);
		// fatguyParent must be assigned, since the new enemy is registered in its monsterList.
		fatguyParent.monsterList.Add(enemyInstance);
		Destroy(this.gameObject);
	}
}
