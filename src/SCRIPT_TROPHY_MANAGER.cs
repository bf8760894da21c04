/*
 * On Awake, activates each of the four trophy objects whose matching BOSS_n_COMPLETE key in
 * FileBasedPrefs equals 1. Trophies with any other value keep whatever active state the scene gave
 * them.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_TROPHY_MANAGER : MonoBehaviour
{
    public GameObject medievalTrophy;
    public GameObject antarcticTrophy;
    public GameObject egyptTrophy;
    public GameObject industrialTrophy;

    public virtual void Awake()
    {
        if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE") == 1) medievalTrophy.SetActive(true);
        if(FileBasedPrefs.GetInt("BOSS_2_COMPLETE") == 1) antarcticTrophy.SetActive(true);
        if(FileBasedPrefs.GetInt("BOSS_3_COMPLETE") == 1) egyptTrophy.SetActive(true);
        if(FileBasedPrefs.GetInt("BOSS_4_COMPLETE") == 1) industrialTrophy.SetActive(true);
    }
}
