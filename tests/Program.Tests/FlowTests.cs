/*
 * Runs whole game flows through scenes laid out in code: entering a level from a save, finishing
 * it into the hub, pausing and spending lives, the hub roadmap, portal, trophies and invasion,
 * story and loading screens, and typed cheats in a level and in the menu. Each test registers
 * scene layouts with Host.SceneBuilder and, where it needs the player, spawns one through Rigs. It
 * then moves time on with Host.Step and Host.Seconds and feeds input with Host.Press, Hold and
 * Release. State is read back from SCRIPT_PLAYER_SYSTEM statics and the FileBasedPrefs save store,
 * and every test ends by asserting that no logged line starts with "Exception".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// FLOW: entering and finishing levels, the hub, story screens and typed cheats.
public class FlowTests : World
{
	/// <summary>
	/// The tests rely on these tags alone for the counts they assert: four enemy-tagged objects in
	/// FLOW_1 give maxKills 4, and two Secret objects in FLOW_2 give "Secrets: 0/2".
	/// </summary>
	static GameObject Tagged(string name, string tag, Vector3 at = default)
	{
		var g = new GameObject(name);
		g.tag = tag;
		g.transform.position = at;
		return g;
	}

	/// <summary>
	/// The trigger box is 2 units on each side, so a player moved to the same point stands inside
	/// it; the tests then step a few frames before asserting, so the overlap has been reported.
	/// </summary>
	static GameObject Trigger(string name, string tag, Vector3 at)
	{
		GameObject g = Tagged(name, tag, at);
		var box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
		return g;
	}

	// A level as the build holds it: a floor, the player's spawn point and what the builder adds.
	static void Level(string scene, System.Action more = null)
	{
		// The scene list is registered only while the build holds no scenes, so a second Level
		// call in the same test skips it.
		if (SceneManager.sceneCountInBuildSettings == 0)
			Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder(scene, () =>
		{
			Rigs.Floor();
			// FLOW_1 asserts that the player starts on this spawn point, and FLOW_4 places the
			// roadmap trigger on the same spot so the player begins inside it.
			Tagged("SPAWN", "SpawnpointPlayer", new Vector3(5, 1, 5));
			more?.Invoke();
		});
	}

	static SCRIPT_PLAYER_SYSTEM Player(string scene = "DUNGEONS_LEVEL_1")
	{
		return Rigs.Player(scene);
	}

	static void NoExceptions()
	{
		// Every log line beginning with "Exception" is gathered and passed as the failure message,
		// so an empty join means the run logged none.
		string thrown = string.Join("\n", Debug.logs.Where(l => l.StartsWith("Exception")));
		Assert.True(thrown == "", thrown);
	}

	// Holds any key for one frame, as a player pressing a key does.
	static void AnyKey()
	{
		Host.Press(KeyCode.Space);
		Host.Step();
	}

	// Types on the keyboard, one key a frame; the state is read right after the last key's frame.
	static void Keys(string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			// A letter typed twice in a row gets an extra frame with the key up, so it reads as a
			// second press rather than one key held on; "defaultsettings" gets this frame between
			// its two t's, and "downfall" gets it between its two l's.
			if (i > 0 && text[i] == text[i - 1])
				Host.Step();
			// The cast works because Unity's KeyCode values for lowercase letters and digits equal
			// their character codes, so only such characters can be typed this way; every cheat
			// string in these tests uses only those.
			Host.Hold((KeyCode)text[i]);
			Host.Step();
			Host.Release((KeyCode)text[i]);
		}
	}

	[Fact]
	public void FLOW_1_enter_a_level()
	{
		// This is a save for the player to load: 40 health and 12 pistol rounds, with the pistol
		// owned and selected, plus a flag that asks for the "Progress saved." notice.
		FileBasedPrefs.SetInt("Health", 40);
		FileBasedPrefs.SetInt("PistolAmmo", 12);
		FileBasedPrefs.SetInt("GotPistol", 1);
		FileBasedPrefs.SetInt("Active Weapon", 2);
		FileBasedPrefs.SetInt("ProgressSaved", 1);
		PlayerPrefs.SetFloat("MaxFuelAmmo", 85f); // an older save, in the old store
		Level("DUNGEONS_LEVEL_1", () =>
		{
			Tagged("E1", "Enemy");
			Tagged("E2", "Enemy");
			Tagged("BAT", "EnemyBat");
			Tagged("IMP", "EnemyImp");
		});
		// Both keys are set before entry, so the test can show that entering a level clears them.
		SCRIPT_PLAYER_SYSTEM.hasBlueKey = SCRIPT_PLAYER_SYSTEM.hasRedKey = true;
		SCRIPT_PLAYER_SYSTEM player = Player();
		var weapons = player.GetComponentInChildren<SCRIPT_WEAPON_SWITCH>(true);
		// State is checked one frame after the player spawns; until a key is pressed the entry
		// screen holds the player, so movement is still off.
		Host.Step();
		Assert.Equal(40f, SCRIPT_PLAYER_SYSTEM.health);
		Assert.Equal(12, SCRIPT_PLAYER_SYSTEM.pistolAmmo);
		Assert.True(weapons.pistol.activeSelf);
		Assert.Equal("E1M1 - The Prison", player.EnteringUI.text);
		Assert.Equal(4, SCRIPT_PLAYER_SYSTEM.maxKills);
		Assert.False(SCRIPT_PLAYER_SYSTEM.hasBlueKey || SCRIPT_PLAYER_SYSTEM.hasRedKey);
		Assert.Equal(new Vector3(5, 1, 5), player.transform.position);
		Assert.True(SCRIPT_PLAYER_SYSTEM.entering);
		Assert.False(player.playerMovement.enabled);

		// The test waits 0.3 s before the key that ends the entry screen; entering then turns the
		// progress flag from 1 back to 0 once its notice is shown.
		Host.Seconds(0.3f);
		AnyKey();
		Assert.False(SCRIPT_PLAYER_SYSTEM.entering);
		Assert.True(player.playerMovement.enabled && player.mouseLook.enabled);
		Assert.Equal("Progress saved.", player.announcer.text);
		Assert.Equal(0, FileBasedPrefs.GetInt("ProgressSaved", 1));
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

		// A save holding 0 health loads at full health.
		FileBasedPrefs.SetInt("Health", 0);
		FileBasedPrefs.SetInt("MaxHealth", 120);
		// This reload also reads the fuel maximum of 85 from the older store written at the start
		// of the test.
		Host.LoadScene("DUNGEONS_LEVEL_2");
		Assert.Equal(120f, SCRIPT_PLAYER_SYSTEM.health);
		Assert.Equal(85f, SCRIPT_PLAYER_SYSTEM.fuelAmmoMax);
		NoExceptions();
	}

	[Fact]
	public void FLOW_2_finish_a_level()
	{
		Level("DUNGEONS_LEVEL_2", () =>
		{
			Tagged("SECRET1", "Secret");
			Tagged("SECRET2", "Secret");
			// The exit trigger is untagged and carries SCRIPT_EXIT; moving the player onto it and
			// stepping two frames completes the level.
			Trigger("EXIT", "Untagged", new Vector3(20, 1, 20)).AddComponent<SCRIPT_EXIT>();
		});
		SCRIPT_PLAYER_SYSTEM player = Player("DUNGEONS_LEVEL_2");
		Host.Seconds(0.3f);
		AnyKey();
		// Kills are set directly, so the results screen must report 3; no item is picked up and
		// neither Secret object is touched, which gives 0 and 0/2.
		SCRIPT_PLAYER_SYSTEM.kills = 3;
		player.transform.position = new Vector3(20, 1, 20);
		Host.Step(2);
		Assert.True(SCRIPT_PLAYER_SYSTEM.levelComplete);
		Assert.True(player.intermissionUI.activeSelf);
		Assert.Equal("Kills: 3", player.killsUI.text);
		Assert.Equal("Items: 0", player.itemsUI.text);
		Assert.Equal("Secrets: 0/2", player.secretsUI.text);
		Assert.Equal(1, FileBasedPrefs.GetInt("SavedGame", 0));

		// Two key presses leave the results, each after 0.5 s. The first leaves the scene
		// unchanged. The second loads the hub, marks episode 1 as current and the dungeons part as
		// complete and unlocked, and records the hub as the saved level.
		Host.Seconds(0.5f);
		AnyKey();
		Assert.Equal("DUNGEONS_LEVEL_2", SceneManager.GetActiveScene().name);
		Host.Seconds(0.5f);
		AnyKey();
		Assert.Equal("SCENE_HUB", SceneManager.GetActiveScene().name);
		Assert.Equal(1, FileBasedPrefs.GetInt("CurrentEpisode", 0));
		Assert.Equal(1, FileBasedPrefs.GetInt("ProgressSaved", 0));
		Assert.Equal(1, FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE", 0));
		Assert.Equal(1, FileBasedPrefs.GetInt("DUNGEONS_1_UNLOCKED", 0));
		Assert.Equal("SCENE_HUB", FileBasedPrefs.GetString("CurrentLevel", ""));

		// In the hub the results screen is skipped: progress is saved at once.
		FileBasedPrefs.SetInt("SavedGame", 0);
		player.Intermission();
		Assert.False(player.intermissionUI.activeSelf);
		Assert.Equal(1, FileBasedPrefs.GetInt("SavedGame", 0));
		NoExceptions();
	}

	[Fact]
	public void FLOW_3_pause_restart_leave()
	{
		// The player starts with three lives and unlimited lives off, so each paid exit or restart
		// below lowers the saved count by one.
		FileBasedPrefs.SetInt("Lives", 3);
		FileBasedPrefs.SetInt("UnlimitedLives", 0);
		Level("DUNGEONS_LEVEL_1");
		// Both dungeon levels are laid out; the player starts in level 1, and the restart later
		// works on level 2.
		Level("DUNGEONS_LEVEL_2");
		SCRIPT_PLAYER_SYSTEM player = Player();
		Host.Seconds(0.3f);
		AnyKey();
		Assert.True(player.musicManager.musicSource.isPlaying);
		// Escape pauses the game: the time scale drops to 0 and the level music stops while the
		// pause window shows.
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.True(SCRIPT_PLAYER_SYSTEM.paused);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(player.pauseWindow.activeSelf);
		Assert.False(player.musicManager.musicSource.isPlaying);
		// Asking to leave for the hub shows the confirm window with the level cost warning;
		// confirming costs one life, taking it from 3 to 2 in both the field and the save.
		player.ShowConfirmExit("HUB");
		Assert.True(player.windowConfirmExit.activeSelf && player.levelCostWarning.activeSelf);
		player.ConfirmExit();
		Host.Step();
		Assert.Equal(2, player.lives);
		Assert.Equal(2, FileBasedPrefs.GetInt("Lives", 0));
		Assert.Equal("SCENE_HUB", SceneManager.GetActiveScene().name);
		Assert.Equal("SCENE_HUB", FileBasedPrefs.GetString("CurrentLevel", ""));

		// Restart: a life is spent and the level reloads by its build index.
		Host.LoadScene("DUNGEONS_LEVEL_2");
		Host.Seconds(0.3f);
		AnyKey();
		player.TryAgain();
		// Three frames let the reload finish. The last two scene loads are the explicit load of
		// level 2 and the reload after TryAgain, and the saved lives go from 2 to 1.
		Host.Step(3);
		Assert.Equal(1, FileBasedPrefs.GetInt("Lives", 0));
		Assert.Equal(new[] { "DUNGEONS_LEVEL_2", "DUNGEONS_LEVEL_2" }, Host.loadedScenes.Skip(Host.loadedScenes.Count - 2));

		// With no lives left the hub exit does nothing.
		player.lives = 0;
		Host.Seconds(0.3f);
		AnyKey();
		player.ShowConfirmExit("HUB");
		player.ConfirmExit();
		Host.Step();
		Assert.Equal("DUNGEONS_LEVEL_2", SceneManager.GetActiveScene().name);

		// Dying with no lives left keeps the best highscore: 6000 and 3 unlock points beat 29000.
		FileBasedPrefs.SetInt("Highscore", 29000);
		SCRIPT_PLAYER_SYSTEM.score = 6000;
		SCRIPT_PLAYER_SYSTEM.unlockPoints = 3;
		// With health at 0, the next frame runs the death path, and that path writes the
		// highscore.
		SCRIPT_PLAYER_SYSTEM.health = 0;
		Host.Step();
		Assert.Equal(42000, FileBasedPrefs.GetInt("Highscore", 0));

		// The menu exit saves only from the hub.
		FileBasedPrefs.SetInt("SavedGame", 0);
		// Unlike the hub exit, the menu exit shows no level cost warning.
		player.ShowConfirmExit("MENU");
		Assert.False(player.levelCostWarning.activeSelf);
		player.ConfirmExit();
		Host.Step();
		Assert.Equal("SCENE_MENU", SceneManager.GetActiveScene().name);
		Assert.Equal(0, FileBasedPrefs.GetInt("SavedGame", 0));
		NoExceptions();
	}

	[Fact]
	public void FLOW_4_hub_roadmap_and_portal()
	{
		GameObject sprite = null;
		Level("SCENE_HUB", () =>
		{
			// The roadmap trigger shares the spawn point, so the player starts inside it; the loop
			// below presses Use up to three times, one frame each, until the roadmap reports that
			// it is open.
			Trigger("ROADMAP", "Roadmap", new Vector3(5, 1, 5));
			// The portal starts with its collider off and its sprite hidden; the part chosen on
			// the roadmap decides whether they come on.
			GameObject portal = Trigger("LOCATION_PORTAL", "Untagged", new Vector3(30, 1, 30));
			portal.GetComponent<BoxCollider>().enabled = false;
			sprite = new GameObject("PORTAL_SPRITE");
			sprite.SetActive(false);
			portal.AddComponent<SCRIPT_START_LEVEL>().spriteObject = sprite;
		});
		SCRIPT_PLAYER_SYSTEM player = Player("SCENE_HUB");
		SCRIPT_MANAGER_ROADMAP roadmap = player.roadmapManager;
		Host.Seconds(0.3f);
		AnyKey();
		for (int i = 0; i < 3 && !roadmap.getRoadmapOpened(); i++)
		{
			Host.Press(KeyCode.E);
			Host.Step();
		}
		Assert.True(roadmap.getRoadmapOpened());
		Assert.True(roadmap.roadmapWindow.activeSelf);
		// Selecting the dungeons part fills the description panel with the part's name and a level
		// count of 2.
		roadmap.selectedDungeons();
		Assert.Equal("Dungeons", roadmap.partNameDesc.text);
		Assert.Equal("Levels: 2", roadmap.levelCountDesc.text);

		var portalLevel = GameObject.Find("LOCATION_PORTAL").GetComponent<SCRIPT_START_LEVEL>();
		// Ice Deserts leaves the portal shut with no level name, while Dungeons opens it onto
		// DUNGEONS_LEVEL_1 and closes the roadmap.
		roadmap.GoToIceDeserts();
		Assert.False(portalLevel.GetComponent<BoxCollider>().enabled || sprite.activeSelf);
		Assert.Equal("", portalLevel.levelName);
		roadmap.GoToDungeons();
		Host.Step();
		Assert.False(roadmap.getRoadmapOpened() || roadmap.roadmapWindow.activeSelf);
		Assert.True(portalLevel.GetComponent<BoxCollider>().enabled && sprite.activeSelf);
		Assert.Equal("DUNGEONS_LEVEL_1", portalLevel.levelName);

		// Stepping into the open portal loads its level within three frames, saves the game and
		// removes the CurrentLevel key.
		player.transform.position = new Vector3(30, 1, 30);
		Host.Step(3);
		Assert.Equal("DUNGEONS_LEVEL_1", SceneManager.GetActiveScene().name);
		Assert.Equal(1, FileBasedPrefs.GetInt("SavedGame", 0));
		Assert.False(FileBasedPrefs.HasKey("CurrentLevel"));

		// Once the first boss is beaten, episode two opens with its first area.
		FileBasedPrefs.SetInt("BOSS_1_COMPLETE", 1);
		Host.LoadScene("SCENE_HUB");
		Assert.False(roadmap.episode2Locked.activeSelf || roadmap.episode2IceDesertsLocked.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void FLOW_5_story_screen()
	{
		Host.BuildList(Rigs.Scenes);
		// The background load is held for 150 frames. That is longer than the first checks but
		// shorter than the three seconds the test waits in all, so the continue button appears
		// only at the later check.
		Host.AsyncLoadFrames(150);
		SCRIPT_PLOTWRITER plot = null;
		SCRIPT_SHAREWARE_END story = null;
		Host.SceneBuilder("SCENE_STORY_1", () =>
		{
			// The event system lets the test check that the continue button becomes the selected
			// object once it is shown.
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			plot = Host.Make<SCRIPT_PLOTWRITER>("PLOT", p => p.whichPlot = 1);
			story = Host.Make<SCRIPT_SHAREWARE_END>("STORY", e => e.levelName = "SCENE_HUB");
		});
		Host.LoadScene("SCENE_STORY_1");
		string text = LocalizationText.GetText("txtStoryPlot1");
		Host.Seconds(0.1f);
		AnyKey();
		Host.Seconds(0.3f);
		// At 0.4 s the writer has revealed the first five characters of the localized plot text,
		// and the loading bar still shows.
		Assert.Equal(text.Substring(0, 5), plot.lblText.text);
		Assert.False(story.btnContinue.activeSelf);
		Assert.True(story.loadingBar.gameObject.activeSelf);

		Host.Seconds(0.6f);
		AnyKey();
		// After 0.6 s more and a key press the full text shows, yet the scene stays until the
		// continue button is up.
		Assert.Equal(text, plot.lblText.text);
		Assert.Equal("SCENE_STORY_1", SceneManager.GetActiveScene().name);

		Host.Seconds(2f);
		Assert.True(story.btnContinue.activeSelf);
		Assert.False(story.loadingBar.gameObject.activeSelf);
		Assert.Same(story.btnContinue, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
		Assert.Equal("SCENE_STORY_1", SceneManager.GetActiveScene().name);
		// Once the button is selected, any key plus one frame loads the level named on the story
		// component, which is the hub.
		AnyKey();
		Host.Step();
		Assert.Equal("SCENE_HUB", SceneManager.GetActiveScene().name);
		NoExceptions();
	}

	[Fact]
	public void FLOW_6_loading_tips_and_loading_text()
	{
		// There are eleven tip keys, txtTip01 to txtTip11, zero-padded by the "00" format; every
		// tip shown must be one of their texts.
		string[] tips = Enumerable.Range(1, 11).Select(i => LocalizationText.GetText("txtTip" + i.ToString("00"))).ToArray();
		SCRIPT_LOADING_TIPS shown = Host.Make<SCRIPT_LOADING_TIPS>("TIPS");
		Assert.Contains(shown.txtTips.text, tips);
		Host.Step();
		// Clearing the text shows when the next tip arrives: the text is still empty 4.8 s later
		// and has been replaced by 5.1 s.
		shown.txtTips.text = "";
		Host.Seconds(4.8f);
		Assert.Equal("", shown.txtTips.text);
		Host.Seconds(0.3f);
		Assert.Contains(shown.txtTips.text, tips);

		// The loading text: 0 to 3 dots, half a second each, then again from 0.
		var loading = Host.Make<Text>("LOADING_TEXT");
		loading.gameObject.AddComponent<SCRIPT_TEXT_CHANGE>().repeatText = true;
		foreach (string dots in new[] { "", ".", "..", "...", "" })
		{
			// Each check falls a quarter second into its half-second step, away from the moment
			// the dots change; the fifth expected string shows the count wrapping from three dots
			// back to none.
			Host.Seconds(0.25f);
			Assert.Equal("Get Psyched! (Loading" + dots + ")", loading.text);
			Host.Seconds(0.25f);
		}
		NoExceptions();
	}

	[Fact]
	public void FLOW_7_episode_entry_and_exit_message()
	{
		Level("DUNGEONS_LEVEL_1", () =>
		{
			Trigger("EPISODE_2", "Untagged", new Vector3(30, 1, 30)).AddComponent<SCRIPT_ENTER_EPISODE>().level = "SCENE_HUB";
		});
		SCRIPT_PLAYER_SYSTEM player = Player();
		// The enemy stands on the episode trigger with a collider and a kinematic rigidbody, and
		// the scene must stay put; only the player arriving there loads the hub.
		GameObject enemy = Tagged("ENEMY", "Enemy", new Vector3(30, 1, 30));
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		Host.Step(3);
		Assert.Equal("DUNGEONS_LEVEL_1", SceneManager.GetActiveScene().name);
		player.transform.position = new Vector3(30, 1, 30);
		Host.Step(3);
		Assert.Equal("SCENE_HUB", SceneManager.GetActiveScene().name);

		string[] keys = { "lblExitMessage1", "lblExitMessage2", "lblExitMessage3" };
		var message = Host.Make<Text>("EXIT_MESSAGE");
		// The exit message picks one of the three localized lines. After the text is cleared, one
		// step writes the same line back, so the choice is kept rather than drawn again each
		// frame.
		message.gameObject.AddComponent<SCRIPT_EXIT_MESSAGE>().messages = keys;
		Host.Step();
		string shown = message.text;
		Assert.Contains(shown, keys.Select(LocalizationText.GetText));
		message.text = "";
		Host.Step();
		Assert.Equal(shown, message.text);
		NoExceptions();
	}

	[Fact]
	public void FLOW_8_hub_trophies_and_completion()
	{
		SCRIPT_TROPHY_MANAGER trophies = null;
		SCRIPT_HUB hub = null;
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("SCENE_HUB", () =>
		{
			trophies = Host.Make<SCRIPT_TROPHY_MANAGER>("TROPHIES", t =>
			{
				// All four trophies start hidden, so any trophy shown later was turned on by the
				// manager from the save.
				foreach (GameObject g in new[] { t.medievalTrophy, t.antarcticTrophy, t.egyptTrophy, t.industrialTrophy })
					g.SetActive(false);
			});
			hub = Host.Make<SCRIPT_HUB>("HUB");
		});
		FileBasedPrefs.SetInt("BOSS_1_COMPLETE", 1);
		// The hub shows the value stored under SinsEarsed as its completion, so 37 appears as
		// "37%".
		FileBasedPrefs.SetInt("SinsEarsed", 37);
		Host.LoadScene("SCENE_HUB");
		Host.Step();
		Assert.True(trophies.medievalTrophy.activeSelf);
		Assert.False(trophies.antarcticTrophy.activeSelf || trophies.egyptTrophy.activeSelf || trophies.industrialTrophy.activeSelf);
		Assert.Equal("37%", hub.completition.text);

		// With the save wiped, no trophy shows and completion reads 0%.
		FileBasedPrefs.DeleteAll();
		Host.LoadScene("SCENE_HUB");
		Host.Step();
		Assert.False(trophies.medievalTrophy.activeSelf || trophies.antarcticTrophy.activeSelf || trophies.egyptTrophy.activeSelf || trophies.industrialTrophy.activeSelf);
		Assert.Equal("0%", hub.completition.text);
		NoExceptions();
	}

	[Fact]
	public void FLOW_9_hub_invasion()
	{
		SCRIPT_SPAWNER_HUB spawner = null;
		// The monster prefabs are named MONSTER0 to MONSTER24, so the clone names show which array
		// slots were spawned.
		GameObject[] monsters = Enumerable.Range(0, 25).Select(i => Host.Prefab("MONSTER" + i)).ToArray();
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("SCENE_HUB", () =>
		{
			spawner = Host.Make<SCRIPT_SPAWNER_HUB>("SPAWNER", s =>
			{
				s.warningLights.SetActive(false);
				s.monster = monsters;
				// The four spawn locations lie 10 units apart along x.
				s.locations = Enumerable.Range(0, 4).Select(i => Tagged("LOCATION" + i, "Untagged", new Vector3(i * 10, 0, 0)).transform).ToArray();
			});
		});
		// With the dungeons and Ice Deserts parts complete, the spawn chance is 4.
		FileBasedPrefs.SetInt("DUNGEONS_1_COMPLETE", 1);
		FileBasedPrefs.SetInt("ICEDESERTS_COMPLETE", 1);
		// Reload the hub until the roll (0-99) lands within the chance of 4.
		for (int seed = 0; seed < 200; seed++)
		{
			// Seeding Random makes each reload's roll repeatable. Up to 200 seeds are tried, and
			// every roll above the chance must leave the warning lights off and no monster in the
			// scene.
			Random.InitState(seed);
			Host.LoadScene("SCENE_HUB");
			Host.Step();
			Assert.Equal(4, spawner.spawnChance);
			Assert.Equal(spawner.willItSpawn <= 4, spawner.warningLights.activeSelf);
			if (spawner.willItSpawn <= 4)
				break;
			Assert.Empty(Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("MONSTER")));
		}
		Assert.True(spawner.warningLights.activeSelf);
		// Sorted by name, the spawned monsters are two clones of MONSTER0 plus two drawn from
		// MONSTER10 and MONSTER11.
		string[] made = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("MONSTER")).Select(t => t.name).OrderBy(n => n).ToArray();
		Assert.Equal(4, made.Length);
		Assert.Equal(new[] { "MONSTER0(Clone)", "MONSTER0(Clone)" }, made.Take(2));
		Assert.All(made.Skip(2), n => Assert.Contains(n, new[] { "MONSTER10(Clone)", "MONSTER11(Clone)" }));

		// A fresh save: the chance is 1 % (a roll of 0) and no monster comes.
		FileBasedPrefs.DeleteAll();
		// With a fresh save, a roll of 0 lights the warning yet spawns nothing; up to 300 seeds
		// are tried to find such a roll.
		for (int seed = 0; seed < 300; seed++)
		{
			Random.InitState(seed);
			Host.LoadScene("SCENE_HUB");
			Host.Step();
			Assert.Equal(spawner.willItSpawn == 0, spawner.warningLights.activeSelf);
			Assert.Empty(Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("MONSTER")));
			if (spawner.willItSpawn == 0)
				break;
		}
		Assert.True(spawner.warningLights.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void FLOW_10_typed_cheats_in_a_level()
	{
		Level("DUNGEONS_LEVEL_1");
		Level("DUNGEONS_LEVEL_2");
		SCRIPT_PLAYER_SYSTEM player = Player("DUNGEONS_LEVEL_2");
		Host.Seconds(0.3f);
		AnyKey();
		// Ammo is set low first, so the cheat's effect shows as each type's maximum added on top
		// of what is held.
		SCRIPT_PLAYER_SYSTEM.pistolAmmo = 5;
		SCRIPT_PLAYER_SYSTEM.shotgunAmmo = 10;
		int statPoints = player.statPoints;

		// ihet grants every weapon, adds each maximum to the ammo held, gives an unlock point and
		// a stat point, and fills the experience bar.
		Keys("ihet");
		Assert.Equal(5 + SCRIPT_PLAYER_SYSTEM.pistolAmmoMax, SCRIPT_PLAYER_SYSTEM.pistolAmmo);
		Assert.Equal(10 + SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax, SCRIPT_PLAYER_SYSTEM.shotgunAmmo);
		Assert.True(new[] { SCRIPT_PLAYER_SYSTEM.gotPistol, SCRIPT_PLAYER_SYSTEM.gotShotgun, SCRIPT_PLAYER_SYSTEM.gotSuperShotgun, SCRIPT_PLAYER_SYSTEM.gotSMG, SCRIPT_PLAYER_SYSTEM.gotMinigun, SCRIPT_PLAYER_SYSTEM.gotRocketLauncher, SCRIPT_PLAYER_SYSTEM.gotWand, SCRIPT_PLAYER_SYSTEM.gotDynamite, SCRIPT_PLAYER_SYSTEM.gotCrossbow, SCRIPT_PLAYER_SYSTEM.gotFlamethrower, SCRIPT_PLAYER_SYSTEM.gotRailgun, SCRIPT_PLAYER_SYSTEM.gotChainReactor }.All(g => g == 1));
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Assert.Equal(statPoints + 1, player.statPoints);
		Assert.Equal(player.maxExp, player.currentExp);
		Host.Step(); // the info line stays on screen
		Assert.Equal("Cheat: everything unlocked!", player.infoBox.GetChild(0).GetComponent<Text>().text);

		// ihtk gives all three keys; ihats brings the owned spell flags and the available spell
		// flags to a sum of 8 each.
		Keys("ihtk");
		Assert.True(SCRIPT_PLAYER_SYSTEM.hasBlueKey && SCRIPT_PLAYER_SYSTEM.hasRedKey && SCRIPT_PLAYER_SYSTEM.hasYellowKey);
		Keys("ihats");
		Assert.Equal(8, new[] { SCRIPT_PLAYER_SYSTEM.hasSpell1, SCRIPT_PLAYER_SYSTEM.hasSpell2, SCRIPT_PLAYER_SYSTEM.hasSpell3, SCRIPT_PLAYER_SYSTEM.hasSpell4, SCRIPT_PLAYER_SYSTEM.hasSpell5, SCRIPT_PLAYER_SYSTEM.hasSpell6, SCRIPT_PLAYER_SYSTEM.hasSpell7, SCRIPT_PLAYER_SYSTEM.hasSpell8 }.Sum());
		Assert.Equal(8, new[] { SCRIPT_PLAYER_SYSTEM.availableSpell1, SCRIPT_PLAYER_SYSTEM.availableSpell2, SCRIPT_PLAYER_SYSTEM.availableSpell3, SCRIPT_PLAYER_SYSTEM.availableSpell4, SCRIPT_PLAYER_SYSTEM.availableSpell5, SCRIPT_PLAYER_SYSTEM.availableSpell6, SCRIPT_PLAYER_SYSTEM.availableSpell7, SCRIPT_PLAYER_SYSTEM.availableSpell8 }.Sum());

		// reset clears the perks and the old upgrade keys once; a perk bought after it stays.
		FileBasedPrefs.SetInt("Perk_Ghost", 1);
		FileBasedPrefs.SetInt("minigunUpgrade2", 1);
		Keys("reset");
		Assert.Equal(0, FileBasedPrefs.GetInt("Perk_Ghost", 1));
		Assert.Equal(0, FileBasedPrefs.GetInt("minigunUpgrade2", 1));
		FileBasedPrefs.SetInt("Perk_Ghost", 1);
		AnyKey();
		Assert.Equal(1, FileBasedPrefs.GetInt("Perk_Ghost", 0));

		Keys("downfall");
		// This cheat's flag is written to PlayerPrefs, not to FileBasedPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("DownfallCheat"));

		FileBasedPrefs.SetInt("SavedGame", 0);
		// gotoe1m01 saves the game and, one frame later, loads DUNGEONS_LEVEL_1.
		Keys("gotoe1m01");
		Host.Step();
		Assert.Equal(1, FileBasedPrefs.GetInt("SavedGame", 0));
		Assert.Equal("DUNGEONS_LEVEL_1", SceneManager.GetActiveScene().name);
		NoExceptions();
	}

	[Fact]
	public void FLOW_11_typed_cheats_in_the_menu()
	{
		SCRIPT_MENU menu = null;
		Host.BuildList(Rigs.Scenes);
		// The menu built by GameScenes.Menu is kept, so its loading and main panels can be checked
		// later.
		Host.SceneBuilder("SCENE_MENU", () => menu = GameScenes.Menu());
		FileBasedPrefs.SetInt("SavedGame", 1);
		FileBasedPrefs.SetInt("Lives", 1);
		SCRIPT_PLAYER_SYSTEM.unlockPoints = 3;
		Player("SCENE_MENU");
		// The menu scene is recognised by the player: unlock points are cleared there.
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Host.Seconds(0.5f);
		// Half a second in, the menu has written LoadedNewBindings; Sensivity is added so the
		// reset below has a user setting to remove.
		FileBasedPrefs.SetInt("Sensivity", 70);
		Assert.True(FileBasedPrefs.HasKey("LoadedNewBindings"));

		// defaultsettings deletes the saved game, the settings and the bindings keys.
		Keys("defaultsettings");
		Assert.False(FileBasedPrefs.HasKey("SavedGame") || FileBasedPrefs.HasKey("Sensivity") || FileBasedPrefs.HasKey("LoadedNewBindings"));

		// devlevel resets lives from 1 to 3, swaps the main menu for the loading panel and reaches
		// the DEV scene within three frames.
		Keys("devlevel");
		Assert.Equal(3, FileBasedPrefs.GetInt("Lives", 0));
		Assert.True(menu.loading.activeSelf);
		Assert.False(menu.mainMenu.activeSelf);
		Host.Step(3);
		Assert.Equal("DEV", SceneManager.GetActiveScene().name);
		NoExceptions();
	}
}
