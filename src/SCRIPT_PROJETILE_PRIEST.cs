/*
 * A short-lived object that waits 0.3 seconds, then spawns the enemyToSpawn prefab and the
 * summonSprites effect at its own position and rotation. It adds the new enemy to
 * priestParent.monsterList and then destroys itself, so the summon happens once.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_PROJETILE_PRIEST : MonoBehaviour
{
    public GameObject enemyToSpawn;
    public GameObject summonSprites;
    private float timer;
    public SCRIPT_ENEMY_EGYPT priestParent;
    /// <summary>
    /// Countdown in seconds before the summon; Update subtracts frame time until it reaches zero or
    /// below.
    /// </summary>
    public SCRIPT_PROJETILE_PRIEST() => this.timer = 0.3f;

    public virtual void Update()
    {
        this.timer -= Time.deltaTime * 1;
        if (this.timer > 0)
            return;
        GameObject gameObject = (GameObject) null;
        GameObject original1 = this.enemyToSpawn;
        Vector3 position1 = this.transform.position;
        Quaternion rotation1 = this.transform.rotation;
        gameObject = Object.Instantiate<GameObject>(original1, position1, rotation1);
        // priestParent must be assigned by the time the countdown ends.
        priestParent.monsterList.Add(gameObject);
        GameObject original2 = this.summonSprites;
        Vector3 position2 = this.transform.position;
        Quaternion rotation2 = this.transform.rotation;
        Object.Instantiate<GameObject>(original2, position2, rotation2);
        Object.Destroy((Object) this.gameObject);
    }

    public virtual void Main()
    {
    }
}
