/*
 * Outside the scene named Level Editor, spawns the Player prefab at this marker's pose, then
 * destroys the marker.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SPAWN_PLAYER : MonoBehaviour
{
    public GameObject Player;

    public void Start()
    {
        if (Application.loadedLevelName != "Level Editor")
        {
            GameObject.Instantiate(Player, base.transform.position, base.transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
