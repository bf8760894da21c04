/*
 * Drives the menu, splash, stage select, gallery and credits scripts through Host, which builds
 * scenes, steps frames or simulated seconds and presses keys. Each test then checks the active
 * scene, FileBasedPrefs values, active objects and the event system's selection. MenuScene.Load is
 * the shared entry for most tests: it registers the scene list and a builder, loads the scene and
 * steps once before handing back the SCRIPT_MENU. Where the menu's start reads a pref, the test
 * writes it before the load, so load order matters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menu scene as SCENE_MENU holds it (GameScenes.Menu, the start's builder).
public static class MenuScene
{
	// Loads the menu scene with the player object it holds (OnSceneLoaded joins them) and runs its Start.
	public static SCRIPT_MENU Load()
	{
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("SCENE_MENU", () =>
		{
			GameScenes.Menu();
			// The builder adds a player only when the scene holds none, so FindWithTag("Player")
			// has one object to return and can match menu.player.
			if (GameObject.FindWithTag("Player") == null)
				Rigs.Player(null);
		});
		Host.LoadScene("SCENE_MENU");
		// One frame lets the loaded menu's Start run before its fields are read; without the step,
		// the tests would see objects that are not yet set up.
		Host.Step();
		return Object.FindObjectOfType<SCRIPT_MENU>();
	}
}

public class MenuTests : World
{
	/// <summary>
	/// Read on each use, so an assertion sees the scene that is active after the latest step.
	/// </summary>
	static string Scene => SceneManager.GetActiveScene().name;

	[Fact]
	public void MENU_1_splash_to_menu()
	{
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("SCENE_SPLASH", GameScenes.Splash);
		Host.SceneBuilder("SCENE_MENU", () =>
		{
			GameScenes.Menu();
			GameScenes.Player(null);
		});
		// Both volumes are saved before the splash loads; the asserts that follow find -10 and -20
		// on the mixers after its first frame.
		FileBasedPrefs.SetFloat("SFXVolume", -10);
		FileBasedPrefs.SetFloat("MusicVolume", -20);
		Host.LoadScene("SCENE_SPLASH");
		Host.Step();
		var splash = Object.FindObjectOfType<splashscreen>();
		Assert.True(splash.sfxMixer.GetFloat("sfxVol", out float sfx) && sfx == -10);
		Assert.True(splash.musicMixer.GetFloat("musicVol", out float music) && music == -20);
		// A change made after loading reaches the mixer one step later, so the splash rereads
		// MusicVolume every frame, not only at start.
		FileBasedPrefs.SetFloat("MusicVolume", -30);
		Host.Step(); // every frame
		Assert.True(splash.musicMixer.GetFloat("musicVol", out music) && music == -30);
		// The splash is still up at 3.8 s and has given way to the menu by 4.1 s, so its timer
		// ends between the two.
		Host.Seconds(3.8f);
		Assert.Equal("SCENE_SPLASH", Scene);
		Host.Seconds(0.3f);
		Assert.Equal("SCENE_MENU", Scene);
		Assert.Same(GameObject.FindWithTag("Player"), Object.FindObjectOfType<SCRIPT_MENU>().player);

		// A fresh start: a key pressed at once skips the wait.
		Host.LoadScene("SCENE_SPLASH");
		// The key is pressed straight after the reload, with no time passed, and the scene changes
		// at once.
		Host.Press(KeyCode.Space);
		Assert.Equal("SCENE_MENU", Scene);
	}

	[Fact]
	public void MENU_2_new_game_with_a_difficulty()
	{
		// These prefs hold values that a new game must overwrite: Lives 1 becomes 3, and both
		// unlock flags become 0.
		FileBasedPrefs.SetInt("Lives", 1);
		FileBasedPrefs.SetInt("DUNGEONS_1_UNLOCKED", 1);
		FileBasedPrefs.SetInt("BOSS_1_COMPLETE", 1);
		SCRIPT_MENU menu = MenuScene.Load();
		Assert.Same(GameObject.FindWithTag("Player"), menu.player);
		var upgrades = menu.player.GetComponent<SCRIPT_MANAGER_UPGRADES>();
		// Raised so that its reset to 0 by the new game can be seen.
		upgrades.axeUpgrade = 1;

		menu.Difficulty();
		Assert.True(menu.difficultyMenu.activeSelf);
		menu.Difficulty2(); // within 0.2 s of PrepareMenu: only the sound
		Assert.Equal(2, menu.audioSource.oneShots.Count);
		Assert.False(FileBasedPrefs.HasKey("Difficulty"));

		// After 0.25 s the 0.2 s guard has passed, so this call saves the new game.
		Host.Seconds(0.25f);
		menu.Difficulty2();
		Assert.Equal(1, FileBasedPrefs.GetInt("Difficulty"));
		Assert.Equal(0, FileBasedPrefs.GetInt("UnlimitedLives", -1));
		Assert.Equal(0, FileBasedPrefs.GetInt("SavedGame", -1));
		Assert.Equal(1, FileBasedPrefs.GetInt("NewGame"));
		Assert.Equal("SCENE_INTRO", FileBasedPrefs.GetString("CurrentLevel", ""));
		Assert.Equal(3, FileBasedPrefs.GetInt("Lives"));
		Assert.Equal(100, FileBasedPrefs.GetInt("Health"));
		Assert.Equal(50, FileBasedPrefs.GetInt("MaxMana"));
		Assert.Equal(0, FileBasedPrefs.GetInt("DUNGEONS_1_UNLOCKED", -1));
		Assert.Equal(0, FileBasedPrefs.GetInt("BOSS_1_COMPLETE", -1));
		Assert.Equal(1, FileBasedPrefs.GetInt("CurrentEpisode"));
		Assert.Equal(0, upgrades.axeUpgrade);
		// The intro is checked three frames on, not straight after the call.
		Host.Step(3);
		Assert.Equal("SCENE_INTRO", Scene);
	}

	[Fact]
	public void MENU_3_continue_a_saved_game()
	{
		// Fresh prefs hold no SavedGame, so Continue stays hidden.
		SCRIPT_MENU menu = MenuScene.Load(); // no saved game: Continue hidden
		Assert.False(menu.contiune.activeSelf);

		FileBasedPrefs.SetInt("SavedGame", 1);
		FileBasedPrefs.SetInt("GameComplete", 0);
		FileBasedPrefs.SetString("CurrentLevel", "SCENE_HUB");
		// Reloading makes the menu read SavedGame again; the menu is fetched anew because the old
		// instance belonged to the scene just replaced.
		Host.LoadScene("SCENE_MENU");
		Host.Step();
		menu = Object.FindObjectOfType<SCRIPT_MENU>();
		Assert.True(menu.contiune.activeSelf);
		// Set to 1 so that ContinueGame can be seen clearing it.
		FileBasedPrefs.SetInt("SingleStage", 1);
		menu.ContinueGame();
		Assert.True(menu.loading.activeSelf);
		Assert.Equal(0, FileBasedPrefs.GetInt("SingleStage"));
		Host.Step(3);
		Assert.Equal("SCENE_HUB", Scene);
	}

	[Fact]
	public void MENU_4_quit_with_confirmation()
	{
		SCRIPT_MENU menu = MenuScene.Load();
		menu.ExitGame();
		Assert.True(menu.exitMessageMenu.activeSelf);
		Assert.False(menu.mainMenu.activeSelf);
		// N is pressed once 0.35 s have passed, and it closes the prompt back to the main menu.
		Host.Seconds(0.35f);
		Host.Press(KeyCode.N);
		Assert.False(menu.exitMessageMenu.activeSelf);
		Assert.True(menu.mainMenu.activeSelf);

		menu.ExitGame();
		Host.Press(KeyCode.Y); // at once: ignored
		Assert.False(Application.isQuitting);
		Assert.True(menu.exitMessageMenu.activeSelf);
		// After 0.3 s the same Y key is accepted and the quit begins.
		Host.Seconds(0.3f);
		Host.Press(KeyCode.Y);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void MENU_5_open_sub_menus_and_step_back()
	{
		SCRIPT_MENU menu = MenuScene.Load();
		Host.Step(2); // past the settings' apply at load, which selects the fullscreen toggle
		var gallery = menu.galleryMenu.GetComponent<SCRIPT_MENU_GALLERY>();
		// Turned on so that stepping back to the main menu can be seen hiding the gallery art.
		gallery.episode1Art.SetActive(true);
		menu.OpenGraphicsOptions();
		Assert.True(menu.graphicOptionsMenu.activeSelf);
		Assert.Same(menu.graphicsFirstOption, EventSystem.current.currentSelectedGameObject);

		Host.Press(KeyCode.Escape);
		Assert.True(menu.optionsMenu.activeSelf);
		Assert.False(menu.graphicOptionsMenu.activeSelf);
		Assert.Same(menu.optionsFirstOption, EventSystem.current.currentSelectedGameObject);

		Host.Step();
		Host.Press(KeyCode.Escape);
		Assert.True(menu.mainMenu.activeSelf);
		Assert.False(menu.optionsMenu.activeSelf);
		Assert.Same(menu.menuFirstOption, EventSystem.current.currentSelectedGameObject);
		Assert.False(gallery.episode1Art.activeSelf);
	}

	[Fact]
	public void MENU_6_rebind_prompt()
	{
		SCRIPT_MENU menu = MenuScene.Load();
		Host.Seconds(0.25f);
		menu.OpenControls();
		menu.ControlShoot();
		Assert.True(menu.isChangingBind);
		Assert.Equal(7, menu.selectedControl);

		Host.Press(KeyCode.K); // within 0.2 s: ignored
		Assert.True(menu.isChangingBind);
		// The ignored press leaves Shoot on its Mouse0 binding.
		Assert.Equal(KeyCode.Mouse0, hardInput.GetKeyCode("Shoot"));

		Host.Seconds(0.25f);
		Assert.True(menu.pressKeyToBind.activeSelf);
		Host.Press(KeyCode.K);
		Assert.False(menu.isChangingBind);
		Assert.True(menu.controlsMenu.activeSelf);
		Assert.Equal(KeyCode.K, hardInput.GetKeyCode("Shoot"));
		// The prompt is still active on the frame the key binds, and is hidden one frame later.
		Host.Step();
		Assert.False(menu.pressKeyToBind.activeSelf);

		menu.ControlOverwrite();
		Assert.True(menu.controlsSaved.activeSelf);
		// The saved notice is gone after about one second.
		Host.Seconds(1.05f);
		Assert.False(menu.controlsSaved.activeSelf);
	}

	[Fact]
	public void MENU_7_single_stage_select()
	{
		FileBasedPrefs.SetInt("DUNGEONS_1_UNLOCKED", 1);
		SCRIPT_MENU menu = MenuScene.Load();
		// Every public GameObject field is turned off before the script starts, so anything active
		// afterwards was turned on by the script itself.
		var stages = Host.Make<SCRIPT_MENU_STAGES>("SingleStageMenu", s =>
		{
			foreach (var f in typeof(SCRIPT_MENU_STAGES).GetFields())
				(f.GetValue(s) as GameObject)?.SetActive(false);
		});
		Assert.Same(menu, stages.mainMenu);
		// With only DUNGEONS_1_UNLOCKED set, the first two medieval stages show and the third
		// stays hidden.
		Assert.True(stages.e1m1.activeSelf && stages.e1m2.activeSelf);
		Assert.False(stages.e1m3.activeSelf);

		stages.showStagesAntarctic(); // locked
		Assert.False(stages.stagesAntarctic.activeSelf);
		stages.showStagesMedieval();
		Assert.True(stages.stagesMedieval.activeSelf);
		stages.playLevel("DUNGEONS_LEVEL_1");
		Assert.True(menu.loading.activeSelf);
		Assert.Equal(1, FileBasedPrefs.GetInt("SingleStage"));
		Host.Step(3);
		Assert.Equal("DUNGEONS_LEVEL_1", Scene);

		// Finishing the stage returns to the menu and saves no progress.
		GameObject.FindWithTag("Player").GetComponent<SCRIPT_STAGE_MANAGER>().loadNextLevel();
		Host.Step(3);
		Assert.Equal("SCENE_MENU", Scene);
		Assert.Equal(0, FileBasedPrefs.GetInt("SingleStage"));
		Assert.False(FileBasedPrefs.HasKey("SavedGame"));
		Assert.False(FileBasedPrefs.HasKey("DUNGEONS_1_COMPLETE"));
	}

	[Fact]
	public void MENU_8_gallery()
	{
		FileBasedPrefs.SetInt("BOSS_1_UNLOCKED", 1);
		// showArt selects its back button through EventSystem.current, so an event system must
		// exist first.
		new GameObject("EventSystem").AddComponent<EventSystem>();
		var gallery = Host.Make<SCRIPT_MENU_GALLERY>("Gallery", g =>
		{
			foreach (GameObject art in new[] { g.episode1Art, g.episode2Art, g.episode3Art, g.episode4Art, g.episode5Art })
				art.SetActive(false);
		});
		// BOSS_1_UNLOCKED gives episode 1 its unlocked sprite, while episode 2 keeps another one.
		Assert.Same(gallery.episode1unlocked, gallery.episode1.GetComponent<Image>().sprite);
		Assert.NotSame(gallery.episode2unlocked, gallery.episode2.GetComponent<Image>().sprite);

		gallery.showArt(1);
		Assert.True(gallery.episode1Art.activeSelf);
		Assert.Same(gallery.ep1BackBtn, EventSystem.current.currentSelectedGameObject);
		gallery.showArt(2); // locked
		gallery.showArt(7); // no such episode
		Assert.False(gallery.episode2Art.activeSelf);
		// Neither the locked episode nor the out-of-range number changes the selection.
		Assert.Same(gallery.ep1BackBtn, EventSystem.current.currentSelectedGameObject);
	}

	[Fact]
	public void MENU_9_credits_monster_parade()
	{
		// Each monster gets four named frames per state and no init frames, so its sprite sequence
		// can be predicted exactly.
		SCRIPT_CREDITS_MONSTER Monster(string name, string key) => Host.Make<SCRIPT_CREDITS_MONSTER>(name, m =>
		{
			m.monsterName = key;
			m.initSprites = new Sprite[0];
			m.idleSprites = Frames(name + "Idle");
			m.moveSprites = Frames(name + "Move");
			m.attackSprites = Frames(name + "Attack");
			m.deathSprites = Frames(name + "Death");
		});
		SCRIPT_CREDITS_MONSTER first = Monster("Sorcerer", "lblBoss1"), second = Monster("OldOne", "lblBoss2");
		Host.Make<SCRIPT_CREDITS_PLAY_ENEMIES>("Parade", p => p.enemies = new[] { first, second });

		var shown = new List<Sprite>();
		float lastFrame = 0, secondStart = 0;
		// Steps up to 400 frames and stops on the frame where the second monster's name first
		// appears.
		for (int frame = 0; frame < 400 && secondStart == 0; frame++)
		{
			Host.Step();
			// A sprite is recorded only when it differs from the last one recorded, so each frame
			// change counts once.
			if (first.image.sprite != (shown.Count > 0 ? shown[shown.Count - 1] : null))
			{
				shown.Add(first.image.sprite);
				lastFrame = Time.time;
			}
			if (second.lblName.text != "")
				secondStart = Time.time;
		}
		Assert.Equal(LocalizationText.GetText("lblBoss1"), first.lblName.text);
		Assert.Equal(LocalizationText.GetText("lblBoss2"), second.lblName.text);
		// Expected order is idle, move three times, attack, move three times, then death: 4 + 12 +
		// 4 + 12 + 4 = 36 frames.
		var expected = new List<Sprite>(first.idleSprites);
		for (int i = 0; i < 3; i++)
			expected.AddRange(first.moveSprites);
		expected.AddRange(first.attackSprites);
		for (int i = 0; i < 3; i++)
			expected.AddRange(first.moveSprites);
		expected.AddRange(first.deathSprites);
		Assert.Equal(expected, shown);
		// At 0.06 s a frame, 36 frames end at 2.16 s; the extra 36/60 s allows up to one 60 fps
		// frame of lag per sprite.
		Assert.InRange(lastFrame, 36 * 0.06f, 36 * 0.06f + 36f / 60);
		// The second monster starts 0.5 to 0.55 s after the first shows its last frame.
		Assert.InRange(secondStart - lastFrame, 0.5f, 0.55f);
	}

	/// <summary>
	/// Makes four sprites with distinct names, for example SorcererIdle0 to SorcererIdle3, so the
	/// order comparison can tell them apart.
	/// </summary>
	static Sprite[] Frames(string name)
	{
		var frames = new Sprite[4];
		for (int i = 0; i < frames.Length; i++)
			frames[i] = new Sprite { name = name + i };
		return frames;
	}
}
