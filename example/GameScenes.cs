// The scenes the start builds, as the game's scenes hold their objects: the splash screen, the main
// menu and the player object (which a level or the menu holds, and which then lives across scenes).
// Inspector fields are set as the scene sets them, with blank art (Host.Fill).
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public static class GameScenes
{
	// Every scene that the scripts load by name.
	public static readonly string[] BuildList =
	{
		"SCENE_SPLASH", "SCENE_MENU", "SCENE_INTRO", "SCENE_HUB", "SCENE_STORY_1", "SCENE_STORY_2", "SCENE_STORY_3", "SCENE_STORY_4", "SCENE_STORY_5",
		"DUNGEONS_LEVEL_1", "DUNGEONS_LEVEL_2", "DUNGEONS_LEVEL_3", "DUNGEONS_LEVEL_4", "CASTLE_LEVEL_1", "CASTLE_LEVEL_2", "CASTLE_LEVEL_3", "CASTLE_LEVEL_4",
		"GRAVEYARD_LEVEL_1", "GRAVEYARD_LEVEL_2", "GRAVEYARD_LEVEL_3", "BOSS_MEDIEVAL",
		"ICEDESERTS_LEVEL_1", "ICEDESERTS_LEVEL_2", "ICECAVES_LEVEL_1", "ICECAVES_LEVEL_2", "ARCTICLABS_LEVEL_1", "ARCTICLABS_LEVEL_2", "ARCTICLABS_LEVEL_3", "ARCTICLABS_LEVEL_4", "BOSS_ARCTIC",
		"SANDDESERTS_LEVEL_1", "SANDDESERTS_LEVEL_2", "RUINS_LEVEL_1", "RUINS_LEVEL_2", "TEMPLE_LEVEL_1", "TEMPLE_LEVEL_2", "TEMPLE_LEVEL_3", "TREASURY_LEVEL_1", "TREASURY_LEVEL_2", "TREASURY_LEVEL_3", "TREASURY_LEVEL_4", "BOSS_EGYPT",
		"ABANDONEDBASE_LEVEL_1", "ABANDONEDBASE_LEVEL_2", "ABANDONEDBASE_LEVEL_3", "FACTORY_LEVEL_1", "FACTORY_LEVEL_2", "FACTORY_LEVEL_3", "MILITARY_LEVEL_1", "MILITARY_LEVEL_2", "MILITARY_LEVEL_3", "MILITARY_LEVEL_4", "CITY_LEVEL_1", "CITY_LEVEL_2", "BLOCKS_LEVEL_1", "BLOCKS_LEVEL_2", "BOSS_INDUSTRIAL",
		"HELLCASTLE_LEVEL_1", "HELLCASTLE_LEVEL_2", "HELLEGYPT_LEVEL_1", "HELLEGYPT_LEVEL_2", "HELLEGYPT_LEVEL_3", "HELLCITY_LEVEL_1", "HELLCITY_LEVEL_2", "HELLCITY_LEVEL_3", "HELLBASE_LEVEL_1", "HELLBASE_LEVEL_2", "BOSS_HELL",
		"ENDLESS_MEDIEVAL_1", "DEV", "Level Editor"
	};

	// The player object (tagged Player) with its managers; child(0).child(0).child(0) holds the
	// weapon switch. Loads `scene` (a level by default) so that OnSceneLoaded sets the player up; with
	// no scene, the player is part of the scene being built.
	public static SCRIPT_PLAYER_SYSTEM Player(string scene = "DUNGEONS_LEVEL_1", Action<GameObject> setup = null)
	{
		if (UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings == 0)
			Host.BuildList(BuildList);
		var root = new GameObject("OBJ_PLAYER");
		root.tag = "Player";
		root.SetActive(false);
		root.transform.position = new Vector3(0, 1, 0);
		root.AddComponent<CharacterController>();
		root.AddComponent<SCRIPT_PLAYER_SYSTEM>();
		root.AddComponent<SCRIPT_MANAGER_PERKS>();
		root.AddComponent<SCRIPT_MANAGER_UPGRADES>();
		root.AddComponent<SCRIPT_STAGE_MANAGER>();
		root.AddComponent<SCRIPT_PLAYER_MOVEMENT>();
		root.AddComponent<SCRIPT_PLAYER_FOOTSTEPS>();
		root.AddComponent<SCRIPT_PUSH_OBJECTS>();
		GameObject camera = Child(root, "Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<SimpleSmoothMouseLook>();
		GameObject holder = Child(camera, "WeaponHolder");
		GameObject weapons = Child(holder, "WEAPONS");
		weapons.AddComponent<Animation>();
		var weaponSwitch = weapons.AddComponent<SCRIPT_WEAPON_SWITCH>();
		weaponSwitch.dagger = Weapon(weapons, "dagger", typeof(SCRIPT_WEAPON_DAGGER));
		weaponSwitch.axe = Weapon(weapons, "axe", typeof(SCRIPT_WEAPON_AXE));
		weaponSwitch.pistol = Weapon(weapons, "pistol", typeof(SCRIPT_WEAPON_PISTOL));
		weaponSwitch.wand = Weapon(weapons, "wand", typeof(SCRIPT_WEAPON_WAND));
		weaponSwitch.shotgun = Weapon(weapons, "shotgun", typeof(SCRIPT_WEAPON_SHOTGUN));
		weaponSwitch.superShotgun = Weapon(weapons, "superShotgun", typeof(SCRIPT_WEAPON_SUPERSHOTGUN));
		weaponSwitch.smg = Weapon(weapons, "smg", typeof(SCRIPT_WEAPON_SMG));
		weaponSwitch.minigun = Weapon(weapons, "minigun", typeof(SCRIPT_MINIGUN));
		weaponSwitch.dynamite = Weapon(weapons, "dynamite", typeof(SCRIPT_WEAPON_DYNAMITE));
		weaponSwitch.rocketlauncher = Weapon(weapons, "rocketlauncher", typeof(SCRIPT_WEAPON_ROCKETLAUNCHER));
		weaponSwitch.crossbow = Weapon(weapons, "crossbow", typeof(SCRIPT_WEAPON_CROSSBOW));
		weaponSwitch.flamethrower = Weapon(weapons, "flamethrower", typeof(SCRIPT_FLAMETHROWER));
		weaponSwitch.railgun = Weapon(weapons, "railgun", typeof(SCRIPT_WEAPON_LASERGUN));
		weaponSwitch.railgun.AddComponent<SCRIPT_WEAPON_RAILGUN>().enabled = false;
		weaponSwitch.reactor = Weapon(weapons, "reactor", typeof(SCRIPT_WEAPON_REACTOR));
		GameObject managers = Child(root, "Managers");
		managers.AddComponent<SCRIPT_MANAGER_SETTINGS>().onlyApplySettings = true;
		managers.AddComponent<SCRIPT_MANAGER_SPELLS>();
		managers.AddComponent<SCRIPT_MANAGER_ROADMAP>();
		Child(root, "AUDIO_MUSIC").AddComponent<SCRIPT_MANAGER_MUSIC>();
		managers.AddComponent<SCRIPT_FOV_MANAGER>();
		managers.AddComponent<SCRIPT_SHIELD>();
		managers.AddComponent<SCRIPT_MUG_MANAGER>();
		managers.AddComponent<SCRIPT_SPELL_SWITCH>();
		foreach (Component c in root.GetComponentsInChildren<Component>(true))
			Host.Fill(c, createScripts: true);
		Companions(root);
		var system = root.GetComponent<SCRIPT_PLAYER_SYSTEM>();
		// The announcer's and info lines' colours, as the scene sets them (opaque).
		(system.normalColor, system.whiteColor, system.redColor, system.blueColor, system.yellowColor, system.purpleColor, system.greenColor) = (Color.white, Color.white, Color.red, Color.blue, Color.yellow, new Color(0.5f, 0f, 0.5f), Color.green);
		// The mouse turns the player's body; the camera looks up and down.
		camera.GetComponent<SimpleSmoothMouseLook>().characterBody = root;
		// The player lives across scenes, so it holds no endless logic: an endless scene has its own.
		UnityEngine.Object.DestroyImmediate(system.endlessLogic.gameObject);
		system.endlessLogic = null;
		// The info line is a prefab with its text; the music plays on the music manager's source; the
		// camera plays the death animation.
		system.info = Host.Prefab("Info");
		system.info.AddComponent<Text>();
		system.info.AddComponent<SCRIPT_UI_INFO>();
		system.musicSource = system.musicManager.musicSource;
		camera.AddComponent<Animation>();
		setup?.Invoke(root);
		root.SetActive(true);
		if (scene != null)
		{
			Host.Step();
			Host.LoadScene(scene);
		}
		return root.GetComponent<SCRIPT_PLAYER_SYSTEM>();
	}

	// A weapon as the holder keeps it: inactive until selected, with its sprite and sound.
	static GameObject Weapon(GameObject weapons, string name, Type script)
	{
		GameObject g = Child(weapons, name);
		g.SetActive(false);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<AudioSource>();
		g.AddComponent(script);
		return g;
	}

	// Engine components that scripts read from their own object (GetComponent) in a scene.
	public static void Companions(GameObject root)
	{
		foreach (SCRIPT_MUZZLEFLASH m in root.GetComponentsInChildren<SCRIPT_MUZZLEFLASH>(true))
		{
			if (m.GetComponent<Light>() == null)
				m.gameObject.AddComponent<Light>();
		}
		foreach (SCRIPT_RAIL_DECREASE r in root.GetComponentsInChildren<SCRIPT_RAIL_DECREASE>(true))
		{
			if (r.GetComponent<LineRenderer>() == null)
				r.gameObject.AddComponent<LineRenderer>();
		}
	}

	public static GameObject Child(GameObject parent, string name)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	public static void Splash()
	{
		Host.Make<splashscreen>("Splash", s =>
		{
			s.sceneToLoad = "SCENE_MENU";
			s.sfxMixer = new AudioMixer { name = "SFX" };
			s.musicMixer = new AudioMixer { name = "Music" };
		});
	}

	// The menu scene's objects: an EventSystem and the camera "MainMenuCamera" with SCRIPT_MENU, the
	// settings manager, the key binding and the post-processing effects; the gallery and Continue
	// button scripts; a label of the main menu. Only the main menu is shown.
	public static SCRIPT_MENU Menu()
	{
		new GameObject("EventSystem").AddComponent<EventSystem>();
		var camera = new GameObject("MainMenuCamera");
		camera.SetActive(false);
		camera.AddComponent<Camera>();
		var effects = camera.AddComponent<PostProcessingBehaviour>();
		var menu = camera.AddComponent<SCRIPT_MENU>();
		var settings = camera.AddComponent<SCRIPT_MANAGER_SETTINGS>();
		var controls = camera.AddComponent<ControlManager>();
		var postProcessing = camera.AddComponent<PostProcessingHandler>();
		foreach (Component c in new Component[] { menu, settings, controls, postProcessing })
			Host.Fill(c);
		settings.effects = postProcessing.effects = effects;
		// The volume sliders run from -40 (off) to 0, as the scene sets them.
		settings.sfxSlider.minValue = settings.musicSlider.minValue = -40;
		settings.sfxSlider.maxValue = settings.musicSlider.maxValue = 0;
		// The resolution and display dropdowns call their handlers on a change, as the scene wires them.
		settings.dropdownResolution.onValueChanged.AddListener(i => settings.SelectResolution());
		settings.dropdownDisplay.onValueChanged.AddListener(i => settings.SelectDisplay());
		var gallery = menu.galleryMenu.AddComponent<SCRIPT_MENU_GALLERY>();
		Host.Fill(gallery);
		menu.contiune.AddComponent<SCRIPT_CONTINUE_PROGRESS>();
		foreach (GameObject g in new[] { menu.difficultyMenu, menu.optionsMenu, menu.graphicOptionsMenu, menu.languageOptionsMenu, menu.audioOptionsMenu, menu.miscOptionsMenu, menu.controlsMenu, menu.creditsMenu, menu.ssMenu, menu.galleryMenu, menu.endlessMenu, menu.loading, menu.exitMessageMenu, menu.pressKeyToBind, menu.controlsSaved, gallery.episode1Art, gallery.episode2Art, gallery.episode3Art, gallery.episode4Art, gallery.episode5Art })
			g.SetActive(false);
		var newGame = new GameObject("NewGameLabel", typeof(Text));
		newGame.AddComponent<SCRIPT_LANGUAGE_UI>().labelName = "lblNewGame";
		newGame.transform.SetParent(menu.mainMenu.transform, false);
		camera.SetActive(true);
		return menu;
	}
}
