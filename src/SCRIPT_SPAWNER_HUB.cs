/*
 * Decides once, at startup, whether to spawn a wave of monsters and which ones. Start reads
 * completion keys from FileBasedPrefs, raising spawnChance and setting region flags for each
 * completed area, then rolls a percentage. On success it turns on the warning lights and calls
 * SpawnMonsterInterval. That method maps each region's flag pattern to an index band in the
 * monster array and instantiates two monsters for each region with any flag set.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_SPAWNER_HUB : MonoBehaviour
{
    /// <summary>
    /// Switched on by Start only when the roll succeeds, just before the monsters are created.
    /// </summary>
    public GameObject warningLights;

    [Header("Spawn Locations")]
    public Transform[] locations;

    [Header("Prefabs")]
    public GameObject[] monster;
    public bool alreadyDone;
    public int willItSpawn;
    /// <summary>
    /// The base value comes from the Inspector, and Start adds a bonus for each completed area; a
    /// roll at or below it spawns.
    /// </summary>
    public int spawnChance;

    /// <summary>
    /// Flags are set only by Start and read by SpawnMonsterInterval, whose patterns expect each
    /// stage's earlier flags in the same region to be set too.
    /// </summary>
    public bool medieval0;
    public bool medieval1;
    public bool medieval2;
    public bool medieval3;

    public bool arctic0;
    public bool arctic1;
    public bool arctic2;
    public bool arctic3;
    public bool arctic4;

    public bool egypt0;
    public bool egypt1;
    public bool egypt2;
    public bool egypt3;
    public bool egypt4;

    public void Start()
    {
        // Either dungeon key sets medieval0, but each adds its own 2, so both together add 4.
        if (FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE") == 1) { spawnChance = spawnChance + 2; medieval0 = true; }
        if (FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE") == 1) { spawnChance = spawnChance + 2; medieval0 = true; }

        if (FileBasedPrefs.GetInt("CASTLE_1_COMPLETE") == 1) { spawnChance = spawnChance + 4; medieval2 = true; }
        if (FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE") == 1) { spawnChance = spawnChance + 3; medieval1 = true; }
        if (FileBasedPrefs.GetInt("BOSS_1_COMPLETE") == 1) { spawnChance = spawnChance + 6; medieval3 = true; }

        if (FileBasedPrefs.GetInt("ICEDESERTS_COMPLETE") == 1) { spawnChance = spawnChance + 2; arctic0 = true; }
        if (FileBasedPrefs.GetInt("ICECAVES_COMPLETE") == 1) { spawnChance = spawnChance + 3; arctic1 = true; }
        if (FileBasedPrefs.GetInt("ABANDONEDBASE_COMPLETE") == 1) { spawnChance = spawnChance + 4; arctic2 = true; }
        if (FileBasedPrefs.GetInt("ARCTICLABS_COMPLETE") == 1) { spawnChance = spawnChance + 5; arctic3 = true; }
        if (FileBasedPrefs.GetInt("BOSS_2_COMPLETE") == 1) { spawnChance = spawnChance + 7; arctic4 = true; }

        if (FileBasedPrefs.GetInt("SANDDESERTS_COMPLETE") == 1) { spawnChance = spawnChance + 2; egypt0 = true; }
        if (FileBasedPrefs.GetInt("RUINS_COMPLETE") == 1) { spawnChance = spawnChance + 3; egypt1 = true; }
        if (FileBasedPrefs.GetInt("TEMPLE_COMPLETE") == 1) { spawnChance = spawnChance + 4; egypt2 = true; }
        if (FileBasedPrefs.GetInt("TREASURY_COMPLETE") == 1) { spawnChance = spawnChance + 5; egypt3 = true; }
        if (FileBasedPrefs.GetInt("BOSS_3_COMPLETE") == 1) { spawnChance = spawnChance + 7; egypt4 = true; }

        // With int bounds the maximum is excluded, so the roll is 0–99. With a base of 0 and every
        // key complete, spawnChance is 59, so rolls 0–59 spawn, 60 in 100.
        willItSpawn = UnityEngine.Random.Range(0, 100);

        // Even with nothing complete, a roll of 0 passes; the lights then turn on but nothing is
        // instantiated, because every spawn block checks a flag.
        if (willItSpawn <= spawnChance)
        {
            warningLights.SetActive (true);
            SpawnMonsterInterval();
        }
    }

    public void SpawnMonsterInterval()
    {
        int locationNum = UnityEngine.Random.Range(0, locations.Length);
        int locationNum2 = UnityEngine.Random.Range(0, locations.Length);
        int locationNum3 = UnityEngine.Random.Range(0, locations.Length);
        int locationNum4 = UnityEngine.Random.Range(0, locations.Length);
        int locationNum5 = UnityEngine.Random.Range(0, locations.Length);
        int locationNum6 = UnityEngine.Random.Range(0, locations.Length);
        // Indices default to 0, which a region keeps when its flags match none of the patterns
        // below, for example medieval1 set without medieval0.
        int monsterNum = 0;
        int monsterNum2 = 0;
        int monsterNum3 = 0;
        int monsterNum4 = 0;
        int monsterNum5 = 0;
        int monsterNum6 = 0;

        /////////////// MEDIEVAL /////////////////
        if (medieval0 == true && medieval1 == false && medieval2 == false && medieval3 == false)
        {
            // Range(0, 1) can only return 0, so the first medieval stage always uses entry 0.
            monsterNum = UnityEngine.Random.Range(0, 1);
            monsterNum2 = UnityEngine.Random.Range(0, 1);
        }

        if (medieval0 == true && medieval1 == true && medieval2 == false && medieval3 == false)
        {
            // Each later medieval pattern widens the band, first to 0–2, then to 0–5, and to 0–8
            // once all four flags are set.
            monsterNum = UnityEngine.Random.Range(0, 3);
            monsterNum2 = UnityEngine.Random.Range(0, 3);
        }

        if (medieval0 == true && medieval1 == true && medieval2 == true && medieval3 == false)
        {
            monsterNum = UnityEngine.Random.Range(0, 6);
            monsterNum2 = UnityEngine.Random.Range(0, 6);
        }

        if (medieval0 == true && medieval1 == true && medieval2 == true && medieval3 == true)
        {
            monsterNum = UnityEngine.Random.Range(0, 9);
            monsterNum2 = UnityEngine.Random.Range(0, 9);
        }

        ////////////// ARCTIC ////////////////
        if (arctic0 == true && arctic1 == false && arctic2 == false && arctic3 == false && arctic4 == false)
        {
            // The first two arctic stages share the band 10–11; later stages widen it to 10–13,
            // 10–18 and 10–19.
            monsterNum3 = UnityEngine.Random.Range(10, 12);
            monsterNum4 = UnityEngine.Random.Range(10, 12);
        }

        if (arctic0 == true && arctic1 == true && arctic2 == false && arctic3 == false && arctic4 == false)
        {
            monsterNum3 = UnityEngine.Random.Range(10, 12);
            monsterNum4 = UnityEngine.Random.Range(10, 12);
        }

        if (arctic0 == true && arctic1 == true && arctic2 == true && arctic3 == false && arctic4 == false)
        {
            monsterNum3 = UnityEngine.Random.Range(10, 14);
            monsterNum4 = UnityEngine.Random.Range(10, 14);
        }

        if (arctic0 == true && arctic1 == true && arctic2 == true && arctic3 == true && arctic4 == false)
        {
            monsterNum3 = UnityEngine.Random.Range(10, 19);
            monsterNum4 = UnityEngine.Random.Range(10, 19);
        }

        if (arctic0 == true && arctic1 == true && arctic2 == true && arctic3 == true && arctic4 == true)
        {
            monsterNum3 = UnityEngine.Random.Range(10, 20);
            monsterNum4 = UnityEngine.Random.Range(10, 20);
        }

        ////////////// EGYPT ////////////////
        if (egypt0 == true && egypt1 == false && egypt2 == false && egypt3 == false && egypt4 == false)
        {
            // Range(21, 22) always yields 21; every later egypt stage uses 21–24.
            monsterNum5 = UnityEngine.Random.Range(21, 22);
            monsterNum6 = UnityEngine.Random.Range(21, 22);
        }

        if (egypt0 == true && egypt1 == true && egypt2 == false && egypt3 == false && egypt4 == false)
        {
            monsterNum5 = UnityEngine.Random.Range(21, 25);
            monsterNum6 = UnityEngine.Random.Range(21, 25);
        }

        if (egypt0 == true && egypt1 == true && egypt2 == true && egypt3 == false && egypt4 == false)
        {
            monsterNum5 = UnityEngine.Random.Range(21, 25);
            monsterNum6 = UnityEngine.Random.Range(21, 25);
        }

        if (egypt0 == true && egypt1 == true && egypt2 == true && egypt3 == true && egypt4 == false)
        {
            monsterNum5 = UnityEngine.Random.Range(21, 25);
            monsterNum6 = UnityEngine.Random.Range(21, 25);
        }

        if (egypt0 == true && egypt1 == true && egypt2 == true && egypt3 == true && egypt4 == true)
        {
            monsterNum5 = UnityEngine.Random.Range(21, 25);
            monsterNum6 = UnityEngine.Random.Range(21, 25);
        }

        // Spawning checks the flags with OR while index choice needs exact patterns, so a region
        // with an unmatched pattern still spawns its pair using entry 0.
        if(medieval0 == true || medieval1 == true || medieval2 == true || medieval3 == true)
        {
            GameObject.Instantiate(monster[monsterNum], locations[locationNum].position, locations[locationNum].rotation);
            GameObject.Instantiate(monster[monsterNum2], locations[locationNum2].position, locations[locationNum2].rotation);
        }

        if(arctic0 == true || arctic1 == true || arctic2 == true || arctic3 == true || arctic4 == true)
        {
            GameObject.Instantiate(monster[monsterNum3], locations[locationNum3].position, locations[locationNum3].rotation);
            GameObject.Instantiate(monster[monsterNum4], locations[locationNum4].position, locations[locationNum4].rotation);
        }

        if (egypt0 == true || egypt1 == true || egypt2 == true || egypt3 == true || egypt4 == true)
        {
            GameObject.Instantiate(monster[monsterNum5], locations[locationNum5].position, locations[locationNum5].rotation);
            GameObject.Instantiate(monster[monsterNum6], locations[locationNum6].position, locations[locationNum6].rotation);
        }
    }
}
