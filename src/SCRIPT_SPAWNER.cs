/*
 * Spawns monster prefabs in two ways. SpawnMonster creates each prefab whose monsterN flag is set
 * at the spawner's own transform on a player trigger, an opened platform or a held key. It then
 * destroys the spawner unless interval spawning is on. SpawnMonsterInterval creates five random
 * prefabs at random locations, repeatedly, while an assigned boss is alive and has detected the
 * player.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SPAWNER : MonoBehaviour
{
    /// <summary>
    /// Each monsterN flag selects monster[N] in SpawnMonster, so monster needs more than N entries
    /// for every flag that is set.
    /// </summary>
    [Header("Type")]
    public bool monster0;
    public bool monster1;
    public bool monster2;
    public bool monster3;
    public bool monster4;
    public bool monster5;
    public bool monster6;
    public bool monster7;
    public bool monster8;
    public bool monster9;
    /// <summary>
    /// Spawn points used only by SpawnMonsterInterval; each of the five spawns picks one
    /// independently, so several can share a point.
    /// </summary>
    [Header("Spawn Locations")]
    public Transform[] locations;
    /// <summary>
    /// Each onDetection flag needs its boss field assigned; the Tank flag reads tank1, tank2 and
    /// tank3 together.
    /// </summary>
    public bool onDetectionCthulhu;
    public bool onDetectionKnight;
    public bool onDetectionSphinx;
    public bool onDetectionTank;
    public SCRIPT_ENEMY_ARCTIC_BOSS cthulhu;
    public SCRIPT_ENEMY_BOSS_INDUSTRIAL tank1;
    public SCRIPT_ENEMY_BOSS_INDUSTRIAL tank2;
    public SCRIPT_ENEMY_BOSS_INDUSTRIAL tank3;
    public SCRIPT_ENEMY_MEDIEVAL_BOSS knight;
    public SCRIPT_ENEMY_EGYPT_BOSS_BODY sphinx;
    [Header("Spawn Methods")]
    public bool spawnsPlatform;
    public SCRIPT_DOOR platformScript;
    public bool spawnsOnBlueKey;
    public bool spawnsOnYellowKey;
    public bool spawnsOnRedKey;
    public bool spawnsOnTrigger;
    public bool spawnsOnTimeInterval;
    /// <summary>
    /// Seconds between interval waves; timer counts down from it and is refilled after each wave.
    /// </summary>
    public float spawnTimer;
    public float timer;
    [Header("Prefabs")]
    public GameObject[] monster;
    /// <summary>
    /// Shared by the platform and key conditions, so whichever fires first consumes it for all of
    /// them.
    /// </summary>
    private bool alreadyDone;
    public SCRIPT_SPAWNER()
    {
    }

    /// <summary>
    /// timer starts full, so the first wave comes spawnTimer seconds into a boss's detection, not
    /// at once.
    /// </summary>
    public virtual void Start() => this.timer = this.spawnTimer;

    public virtual void OnTriggerEnter(Collider col)
    {
        // This path ignores alreadyDone; repeats are limited by SpawnMonster destroying the
        // spawner, which it skips when spawnsOnTimeInterval is set.
        if (!(col.gameObject.tag == "Player") || !this.spawnsOnTrigger)
            return;
        this.SpawnMonster();
    }

    public virtual void Update()
    {
        // Every boss block decrements the same timer, so two qualifying bosses count it down twice
        // per frame; e.g. spawnTimer 4 with two tanks gives a wave about every 2 seconds.
        if (this.onDetectionTank && !this.tank1.dead && this.tank1.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            // Waves fire only with spawnsOnTimeInterval set; the strict < 0 means timer must step
            // past zero before a wave.
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        // Unlike tank1, tank2 and tank3 count only while their GameObjects are active
        // (activeSelf).
        if (this.onDetectionTank && !this.tank2.dead && this.tank2.gameObject.activeSelf && this.tank2.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        if (this.onDetectionTank && !this.tank3.dead && this.tank3.gameObject.activeSelf && this.tank3.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        if (this.onDetectionCthulhu && !this.cthulhu.dead && this.cthulhu.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        if (this.onDetectionSphinx && !this.sphinx.dead && this.sphinx.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        if (this.onDetectionKnight && !this.knight.dead && this.knight.detectedPlayer)
        {
            if ((double) this.timer > 0.0)
                this.timer -= Time.deltaTime * 1f;
            if (this.spawnsOnTimeInterval && (double) this.timer < 0.0)
            {
                this.SpawnMonsterInterval();
                this.timer = this.spawnTimer;
            }
        }
        // platformScript must be assigned when spawnsPlatform is set; doneOpening is polled each
        // frame.
        if (this.spawnsPlatform && this.platformScript.doneOpening && !this.alreadyDone)
        {
            this.SpawnMonster();
            this.alreadyDone = true;
        }
        // Key flags are static on SCRIPT_PLAYER_SYSTEM, so a matching key counts even if it was
        // picked up before this spawner existed.
        if (SCRIPT_PLAYER_SYSTEM.hasBlueKey && this.spawnsOnBlueKey && !this.alreadyDone)
        {
            this.SpawnMonster();
            this.alreadyDone = true;
        }
        if (SCRIPT_PLAYER_SYSTEM.hasRedKey && this.spawnsOnRedKey && !this.alreadyDone)
        {
            this.SpawnMonster();
            this.alreadyDone = true;
        }
        // Destroy takes effect only after the current frame, so alreadyDone is what stops a second
        // key match from spawning again in the same frame.
        if (!SCRIPT_PLAYER_SYSTEM.hasYellowKey || !this.spawnsOnYellowKey || this.alreadyDone)
            return;
        this.SpawnMonster();
        this.alreadyDone = true;
    }

    public virtual void SpawnMonsterInterval()
    {
        // Location and prefab indices are drawn separately for each of the five spawns; the int
        // upper bound is exclusive, so 3 locations give indices 0 to 2.
        int index1 = UnityEngine.Random.Range(0, this.locations.Length);
        int index2 = UnityEngine.Random.Range(0, this.locations.Length);
        int index3 = UnityEngine.Random.Range(0, this.locations.Length);
        int index4 = UnityEngine.Random.Range(0, this.locations.Length);
        int index5 = UnityEngine.Random.Range(0, this.locations.Length);
        int index6 = UnityEngine.Random.Range(0, this.monster.Length);
        int index7 = UnityEngine.Random.Range(0, this.monster.Length);
        int index8 = UnityEngine.Random.Range(0, this.monster.Length);
        int index9 = UnityEngine.Random.Range(0, this.monster.Length);
        int index10 = UnityEngine.Random.Range(0, this.monster.Length);
        GameObject original = this.monster[index6];
        Transform location1 = this.locations[index1];
        Vector3 position = location1.position;
        Quaternion rotation = location1.rotation;
        UnityEngine.Object.Instantiate<GameObject>(original, position, rotation);
        GameObject monster1 = this.monster[index7];
        Transform location2 = this.locations[index2];
        Vector3 position1 = location2.position;
        Quaternion rotation1 = location2.rotation;
        UnityEngine.Object.Instantiate<GameObject>(monster1, position1, rotation1);
        GameObject monster2 = this.monster[index8];
        Transform location3 = this.locations[index3];
        Vector3 position2 = location3.position;
        Quaternion rotation2 = location3.rotation;
        UnityEngine.Object.Instantiate<GameObject>(monster2, position2, rotation2);
        GameObject monster3 = this.monster[index9];
        Transform location4 = this.locations[index4];
        Vector3 position3 = location4.position;
        Quaternion rotation3 = location4.rotation;
        UnityEngine.Object.Instantiate<GameObject>(monster3, position3, rotation3);
        GameObject monster4 = this.monster[index10];
        Transform location5 = this.locations[index5];
        Vector3 position4 = location5.position;
        Quaternion rotation4 = location5.rotation;
        UnityEngine.Object.Instantiate<GameObject>(monster4, position4, rotation4);
    }

    public virtual void SpawnMonster()
    {
        // Flags are independent, so setting monster0 and monster3 spawns two objects at the same
        // position.
        if (this.monster0)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[0], this.transform.position, this.transform.rotation);
        if (this.monster1)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[1], this.transform.position, this.transform.rotation);
        if (this.monster2)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[2], this.transform.position, this.transform.rotation);
        if (this.monster3)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[3], this.transform.position, this.transform.rotation);
        if (this.monster4)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[4], this.transform.position, this.transform.rotation);
        if (this.monster5)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[5], this.transform.position, this.transform.rotation);
        if (this.monster6)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[6], this.transform.position, this.transform.rotation);
        if (this.monster7)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[7], this.transform.position, this.transform.rotation);
        if (this.monster8)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[8], this.transform.position, this.transform.rotation);
        if (this.monster9)
            UnityEngine.Object.Instantiate<GameObject>(this.monster[9], this.transform.position, this.transform.rotation);
        // Interval spawners stay alive so Update can keep running waves; all others remove
        // themselves after this spawn.
        if (this.spawnsOnTimeInterval)
            return;
        UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject);
    }

    public virtual void Main()
    {
    }
}
