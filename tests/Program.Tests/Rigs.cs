using System;
using System.Linq;
using UnityEngine;

// The objects that many jobs share, built the way a level holds them (inspector fields filled with
// blank art by Host.Fill, then woken up).
public static class Rigs
{
	public static readonly string[] Scenes = GameScenes.BuildList;

	// The player object as GameScenes (the start) builds it; see there.
	public static SCRIPT_PLAYER_SYSTEM Player(string scene = "DUNGEONS_LEVEL_1", Action<GameObject> setup = null)
	{
		return GameScenes.Player(scene, setup);
	}

	public static void Companions(GameObject root)
	{
		GameScenes.Companions(root);
	}

	public static GameObject Child(GameObject parent, string name)
	{
		return GameScenes.Child(parent, name);
	}

	// A wide floor tagged Map under the origin.
	public static GameObject Floor(float y = 0)
	{
		var floor = new GameObject("Floor");
		floor.tag = "Map";
		floor.transform.position = new Vector3(0, y - 0.5f, 0);
		floor.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		return floor;
	}
}
