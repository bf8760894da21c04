using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// ENDLESS jobs: the wave mode, from the menu's endless page to the waves and their music.
public class EndlessTests : World
{
	// The endless level as the scene holds it: the "Endless" object with its spawners, monster lists
	// and barrels; the player (with its "AUDIO_MUSIC") enters it (a key after the entry screen).
	static EndlessLogic Level(params (string name, bool staged)[][] monsters)
	{
		EndlessLogic endless = null;
		FileBasedPrefs.SetInt("Endless", 1);
		LevelTests.Enter("ENDLESS_MEDIEVAL_1", () =>
		{
			var barrel = LevelTests.Device<SCRIPT_BARREL>(new Vector3(-5, 1, 0), null, 1f);
			var kinds = monsters.Select(l => l.Select(m => Skeleton(m.name, m.staged)).ToArray()).ToArray();
			endless = Host.Make<EndlessLogic>("Endless", e =>
			{
				e.spawners = new[] { new Vector3(60, 1, 60), new Vector3(-60, 1, 60) }.Select(v => new GameObject("Spawner") { transform = { position = v } }.transform).ToArray();
				e.monsters_level_1 = e.monsters_level_2 = kinds[0];
				e.monsters_level_3 = kinds.Last();
				e.barrels = new[] { barrel };
				// The wave texts are the player's HUD ones.
				e.waveUI = e.leftMonstersUI = e.scoreUI = e.timeBetweenWavesUI = null;
			});
		});
		return endless;
	}

	// A monster prefab; a staged one turns into its next form, destroying itself, when it dies.
	static GameObject Skeleton(string name, bool staged)
	{
		var e = LevelTests.Monster<SCRIPT_ENEMY>(Vector3.zero, s => s.hasNextStage = staged, prefab: true);
		e.gameObject.name = name;
		return e.gameObject;
	}

	// Kills every monster of the wave as it comes, until the wave is over.
	static void KillWave(EndlessLogic endless)
	{
		var seen = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < 200 && !endless.betweenWaves; i++)
		{
			// A monster is hit once it has been out for a while (started).
			foreach (GameObject m in endless.monsterList.Where(m => m && !m.GetComponent<SCRIPT_ENEMY>().dead && !seen.Add(m)))
				m.SendMessage("ApplyDamage", 100);
			Host.Seconds(0.5f);
		}
		Assert.True(endless.betweenWaves);
	}

	[Fact]
	public void ENDLESS_1_choose_an_endless_episode()
	{
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("SCENE_MENU", () => { GameScenes.Menu(); GameScenes.Player(null); });
		FileBasedPrefs.SetInt("BOSS_1_UNLOCKED", 1);
		FileBasedPrefs.SetInt("Health", 40);
		FileBasedPrefs.SetInt("GotPistol", 1);
		Host.LoadScene("SCENE_MENU");
		Host.Step();
		var page = Host.Make<SCRIPT_MENU_ENDLESS>("Endless", m =>
		{
			m.mainMenu = Object.FindObjectOfType<SCRIPT_MENU>();
			m.episode1.AddComponent<UnityEngine.UI.Button>().interactable = false;
		});
		Assert.Equal(page.episode1unlocked, page.episode1.GetComponent<UnityEngine.UI.Image>().sprite);
		Assert.True(page.episode1.GetComponent<UnityEngine.UI.Button>().interactable);
		page.playLevel("ENDLESS_MEDIEVAL_1");
		Assert.True(page.mainMenu.loading.activeSelf);
		Assert.Equal(1, FileBasedPrefs.GetInt("Endless"));
		Host.Seconds(0.5f);
		Assert.Equal("ENDLESS_MEDIEVAL_1", SceneManager.GetActiveScene().name);
		Assert.Equal(100f, SCRIPT_PLAYER_SYSTEM.health);
		Assert.Equal(50f, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.gotPistol);
		GameObject.FindWithTag("Player").GetComponent<SCRIPT_PLAYER_SYSTEM>().SavePrefs();
		Assert.False(FileBasedPrefs.HasKey("SavedGame"));
	}

	[Fact]
	public void ENDLESS_2_waves()
	{
		EndlessLogic endless = Level(new[] { ("Skeleton", false), ("Staged", true) }, new[] { ("Knight", false) });
		SCRIPT_PLAYER_SYSTEM p = GameObject.FindWithTag("Player").GetComponent<SCRIPT_PLAYER_SYSTEM>();
		Host.Seconds(4.9f);
		Assert.Equal(0, endless.wave);
		Host.Seconds(0.2f);
		Assert.Equal(LocalizationText.GetText("lblWave") + " 1", p.waveUI.text);
		Assert.Equal(LocalizationText.GetText("lblMonstersLeft") + " 22", p.monstersLeftUI.text);
		Assert.Single(endless.monsterList);
		Host.Seconds(2f);
		Assert.Equal(2, endless.monsterList.Count);
		endless.barrels[0].SendMessage("ApplyDamage", 1);
		KillWave(endless);
		Host.Step();
		Assert.Equal(LocalizationText.GetText("lblMonstersLeft") + " 0", p.monstersLeftUI.text);
		Assert.Equal(22, endless.monsterList.Count);
		Assert.Contains(endless.monsterList, m => !m);
		Host.Seconds(3.1f);
		Assert.True(endless.monsterList.All(m => !m));
		Assert.Equal(endless.barrels[0].brokenSprite, endless.barrels[0].spriteRenderer.sprite);
		Host.Seconds(27f);
		Assert.Equal(2, endless.wave);
		Assert.Equal(24, endless.monstersToKill);
		Assert.Equal(endless.barrels[0].okSprite, endless.barrels[0].spriteRenderer.sprite);
		// Waves past the third bring the level 3 monsters.
		KillWave(endless);
		endless.wave = 3;
		Host.Seconds(30.1f);
		Assert.StartsWith("Knight", endless.monsterList[0].name);
	}

	[Fact]
	public void ENDLESS_3_between_waves_music()
	{
		EndlessLogic endless = Level(new[] { ("Skeleton", false) });
		SCRIPT_MANAGER_MUSIC music = GameObject.Find("AUDIO_MUSIC").GetComponent<SCRIPT_MANAGER_MUSIC>();
		Assert.Same(endless, music.endlessLogic);
		Host.Step();
		Assert.Equal(endless.music_endless_medieval, music.musicSource.clip);
		Assert.Equal("Medieval Outtake - Mercy", music.lblCurrentTrack.text);
		Assert.True(music.musicSource.isPlaying);
		Host.Seconds(5f);
		Assert.Equal(1, endless.wave);
		Assert.NotEqual(endless.music_endless_medieval, music.musicSource.clip);
		Assert.StartsWith("Medieval ", music.lblCurrentTrack.text);
		Assert.DoesNotContain("Outtake", music.lblCurrentTrack.text);
		Assert.True(music.musicSource.isPlaying);
	}
}
