// The start: plays the engine's part for the game's first scenes. It registers the build list, builds
// the splash scene, steps frames until the splash screen loads the main menu, builds the menu scene
// (GameScenes), prints each scene as it loads and what the menu shows, then exits.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Start
{
	public static void Main(string[] args)
	{
		Debug.echo = false;
		Host.Reset(args.Length > 0 ? args[0] : null);
		Host.BuildList(GameScenes.BuildList);
		Host.SceneBuilder("SCENE_SPLASH", GameScenes.Splash);
		Host.SceneBuilder("SCENE_MENU", () =>
		{
			GameScenes.Menu();
			GameScenes.Player(null);
		});
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name + " (build index " + scene.buildIndex + ")");
		Host.LoadScene("SCENE_SPLASH");
		for (int frame = 0; frame < 600 && SceneManager.GetActiveScene().name != "SCENE_MENU"; frame++)
			Host.Step();
		Console.WriteLine("Splash screen ran " + Time.time.ToString("0.00") + " s");
		Host.Seconds(0.5f);
		var menu = (SCRIPT_MENU)UnityEngine.Object.FindObjectOfType(typeof(SCRIPT_MENU));
		Console.WriteLine("Main menu shown: " + menu.mainMenu.activeSelf);
		Console.WriteLine("Continue shown: " + menu.contiune.activeSelf);
		Console.WriteLine("Selected option: " + EventSystem.current.currentSelectedGameObject.name);
		Console.WriteLine("New game label: " + GameObject.Find("NewGameLabel").GetComponent<Text>().text);
		Console.WriteLine("Player in the menu: " + (menu.player != null ? menu.player.name : "none"));
		foreach (string line in Debug.logs.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")))
			Console.WriteLine(line);
	}
}
