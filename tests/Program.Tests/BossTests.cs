/*
 * Drives each of the five bosses through its stages in a level built by EnemyTests.Level, dealing
 * damage with SendMessage and advancing time with Host steps and seconds. Each test then checks
 * what a death leaves behind: next stages, opened exits, dropped prizes, kill counts and Steam or
 * Galaxy achievements. Dropped prizes are counted by their clone name, so the length of each
 * boss's prize list sets the expected count. Each test calls EnemyTests.Clean once its level
 * checks are done; two tests carry on after that call.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// BOSS-1 … BOSS-5: the bosses, their stages and what their deaths open and record.
public class BossTests : World
{
	/// <summary>
	/// Builds n prefab objects named OBJ_PRIZE, each with a Rigidbody, for a boss's prize list.
	/// Dropped ones are counted as OBJ_PRIZE(Clone), so Prizes(3) means a death should leave 3.
	/// </summary>
	static Rigidbody[] Prizes(int n)
	{
		return Enumerable.Range(0, n).Select(i => Host.Prefab("OBJ_PRIZE").AddComponent<Rigidbody>()).ToArray();
	}

	/// <summary>
	/// Counts objects in the scene by exact name through their Transforms. FindObjectsOfType skips
	/// inactive objects, so only active clones are counted.
	/// </summary>
	static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}

	[Fact]
	public void BOSS_1_medieval_boss_stages_open_the_portal_and_record_firstBoss()
	{
		// The final stage is built first, as a template named OBJ_SORCERER_FINAL, so that stage
		// one can point nextStage at it. The spawned copy is found later as
		// OBJ_SORCERER_FINAL(Clone). Its trigger sphere of radius 1.5 is the hit collider, it
		// carries 3 prizes and it attacks from up to 40 units.
		var final = EnemyTests.Enemy<SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE>(Vector3.zero, e =>
		{
			var touch = e.gameObject.AddComponent<SphereCollider>();
			touch.isTrigger = true;
			touch.radius = 1.5f;
			e.hitCollider = touch;
			e.prizes = Prizes(3);
			e.attackRange = 40;
		}, "OBJ_SORCERER_FINAL");
		GameObject legs = Host.Prefab("OBJ_SORCERER_LEGS");
		SCRIPT_ENEMY_MEDIEVAL_BOSS boss = null;
		GameObject goTo = null, portal = null;
		SCRIPT_PLAYER_SYSTEM player = EnemyTests.Level(() =>
		{
			goTo = new GameObject("goToLocation");
			portal = new GameObject("OBJ_PORTAL");
			portal.AddComponent<BoxCollider>().isTrigger = true;
			boss = EnemyTests.Enemy<SCRIPT_ENEMY_MEDIEVAL_BOSS>(new Vector3(0, 1, 6), e =>
			{
				e.stage1 = true;
				// Turned 180 degrees about y, so its forward points along negative z.
				e.transform.rotation = Quaternion.Euler(0, 180, 0);
				e.exit = portal.GetComponent<BoxCollider>();
				e.bossLegsSprite = legs;
				e.nextStage = final.gameObject;
			});
		}, "BOSS_MEDIEVAL");
		// The portal collider starts disabled and is only expected to be enabled once the final
		// stage dies.
		Assert.False(portal.GetComponent<BoxCollider>().enabled);
		boss.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(1.5f);
		// Compared with == rather than Assert.Null because Unity's overloaded equality reports a
		// destroyed component as null while the C# reference still exists.
		Assert.True(boss == null);
		Assert.NotNull(GameObject.Find("OBJ_SORCERER_LEGS(Clone)"));
		var stage2 = GameObject.Find("OBJ_SORCERER_FINAL(Clone)").GetComponent<SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE>();
		Host.Seconds(1);
		// Once stage two appears, the player is expected to stand on the goToLocation marker.
		Assert.Equal(player.transform.position, goTo.transform.position);
		// Damage adds up across messages to 300, then 550, then 800 in total, and attackRepeatTime
		// is expected to drop to 3, 2 and 1 in turn. The last 200 brings the total to 1000 and
		// kills it.
		stage2.SendMessage("ApplyDamage", 300f);
		Host.Step();
		Assert.Equal(3, stage2.attackRepeatTime);
		stage2.SendMessage("ApplyDamage", 250f);
		Host.Step();
		Assert.Equal(2, stage2.attackRepeatTime);
		stage2.SendMessage("ApplyDamage", 250f);
		Host.Step();
		Assert.Equal(1, stage2.attackRepeatTime);
		Host.Seconds(3);
		// The three seconds give stage two time to hurt the player, and the achievement must not
		// be recorded before the final death.
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		Assert.False(SteamManager.Handler.IsAchieved("firstBoss"));
		stage2.SendMessage("ApplyDamage", 200f);
		Host.Seconds(2);
		Assert.True(stage2.dead);
		Assert.True(portal.GetComponent<BoxCollider>().enabled);
		Assert.Equal(3, Count("OBJ_PRIZE(Clone)"));
		Assert.True(SteamManager.Handler.IsAchieved("firstBoss"));
		// Two kills are counted: the first stage and the final one.
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.kills);
		// A GOG build records it with Galaxy instead.
		DefineChecker.Instance = new DefineChecker { GogEnabled = true };
		// A fresh copy of the final-stage template, killed outright, exercises the achievement
		// path taken when DefineChecker reports a GOG build.
		var again = UnityEngine.Object.Instantiate(final.gameObject, new Vector3(0, 1, 8), Quaternion.identity).GetComponent<SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE>();
		Host.Step();
		again.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(2);
		Assert.True(GalaxyManager.Instance.StatsAndAchievements.IsAchieved("firstBoss"));
		EnemyTests.Clean();
	}

	[Fact]
	public void BOSS_2_arctic_boss_wakes_loses_its_tentacles_then_dies()
	{
		SCRIPT_ENEMY_ARCTIC_BOSS boss = null;
		SCRIPT_BOSS_ARCTIC_TENTACLE[] tentacles = null;
		SCRIPT_DOOR exit = null;
		SCRIPT_PLAYER_SYSTEM player = EnemyTests.Level(() =>
		{
			exit = Host.Make<SCRIPT_DOOR>("OBJ_EXIT_DOOR");
			boss = EnemyTests.Enemy<SCRIPT_ENEMY_ARCTIC_BOSS>(new Vector3(0, 1, 8), e =>
			{
				e.gameObject.AddComponent<Animation>();
				e.boss = e.isAbleToShoot = true;
				e.attackSprites = new Sprite[4];
				e.projectile = Host.Prefab("OBJ_ICE_SHOT").AddComponent<Rigidbody>();
				e.exit = exit;
				e.prizes = Prizes(2);
				// One flag per tentacle; the two tentacles built below at x -3 and 3 fill it.
				e.killedTentacles = new bool[2];
			});
			tentacles = new[] { -3, 3 }.Select(x => EnemyTests.Enemy<SCRIPT_BOSS_ARCTIC_TENTACLE>(new Vector3(x, 1, 6), e =>
			{
				e.mother = boss;
				e.colliderObject = e.GetComponent<Collider>();
			})).ToArray();
			boss.tentacles = tentacles;
			var trigger = new GameObject("OBJ_CTHULHU_TRIGGER");
			trigger.AddComponent<BoxCollider>().isTrigger = true;
			trigger.AddComponent<SCRIPT_CTHULHU_TRIGGER>().cthulhu = boss;
		}, "ICEDESERTS_LEVEL_1");
		// Entering the level is expected to use up the trigger object and start the screen shake,
		// while the boss has not yet unravelled.
		Assert.True(GameObject.Find("OBJ_CTHULHU_TRIGGER") == null);
		Assert.True(SCRIPT_PLAYER_SYSTEM.shakeTime);
		Assert.False(boss.unravelComplete);
		// Unravelling is expected to finish within five seconds and end the shake; a second later
		// an ice shot clone exists.
		Host.Seconds(5);
		Assert.True(boss.unravelComplete);
		Assert.False(SCRIPT_PLAYER_SYSTEM.shakeTime);
		Host.Seconds(1);
		Assert.NotNull(GameObject.Find("OBJ_ICE_SHOT(Clone)"));
		// While a tentacle lives, 2000 damage is expected to leave the boss at 1000 health rather
		// than kill it.
		boss.SendMessage("ApplyDamage", 2000f);
		Assert.Equal(1000, boss.health);
		tentacles[0].SendMessage("ApplyDamage", 40f);
		Host.Step();
		// The announcement counts the tentacles still standing: one killed by ordinary damage
		// leaves 1.
		Assert.Equal(LocalizationText.GetText("lblAnnouncementTentaclesLeft") + " 1", player.announcer.text);
		// Fire alone burns the last one down.
		tentacles[1].SendMessage("ApplyBurnDamage", 40f);
		Host.Step();
		Assert.True(tentacles[1].dead);
		Assert.Equal(LocalizationText.GetText("lblAnnouncementTentaclesLeft") + " 0", player.announcer.text);
		Assert.True(boss.everyTentacleKilled);
		// With everyTentacleKilled set, the same 2000 damage now kills it, opens the exit door and
		// drops both prizes.
		boss.SendMessage("ApplyDamage", 2000f);
		Host.Seconds(1);
		Assert.True(boss.dead);
		Assert.True(exit.isOpened);
		Assert.Equal(2, Count("OBJ_PRIZE(Clone)"));
		Assert.True(SteamManager.Handler.IsAchieved("secondBoss"));
		EnemyTests.Clean();
	}

	[Fact]
	public void BOSS_3_egypt_boss_body_then_head()
	{
		SCRIPT_ENEMY_EGYPT_BOSS_BODY body = null;
		SCRIPT_ENEMY_EGYPT_BOSS_HEAD head = null;
		SCRIPT_DOOR exit = null;
		SCRIPT_PLAYER_SYSTEM player = EnemyTests.Level(() =>
		{
			exit = Host.Make<SCRIPT_DOOR>("OBJ_EXIT_DOOR");
			// The head starts inactive and is the body's part2; it is only expected to become
			// active when the body dies.
			head = EnemyTests.Enemy<SCRIPT_ENEMY_EGYPT_BOSS_HEAD>(new Vector3(0, 1, 9), e =>
			{
				e.boss = true;
				e.transform.rotation = Quaternion.Euler(0, 180, 0);
				var touch = e.gameObject.AddComponent<SphereCollider>();
				touch.isTrigger = true;
				touch.radius = 1.5f;
				e.hitCollider = e.GetComponent<CapsuleCollider>();
				e.attackSprites = new Sprite[6];
				e.dyingSprites = new Sprite[24];
				e.exit = exit;
				e.prizes = Prizes(2);
			}, active: false);
			body = EnemyTests.Enemy<SCRIPT_ENEMY_EGYPT_BOSS_BODY>(new Vector3(0, 1, 10), e =>
			{
				e.boss = e.isAbleToShoot = true;
				e.hitCollider = e.gameObject.AddComponent<BoxCollider>();
				e.attackSprites = new Sprite[14];
				e.dyingSprites = new Sprite[20];
				e.projectile = Host.Prefab("OBJ_SAND_SHOT").AddComponent<Rigidbody>();
				e.exit = exit;
				e.part2 = head.gameObject;
			});
		}, "BOSS_EGYPT");
		// The player is placed at z 5, in front of the body at z 10. After three seconds the body
		// has still not detected them and no sand shot exists, so the 10 damage below is what
		// wakes it.
		player.transform.position = new Vector3(0, 0.73f, 5);
		Host.Seconds(3);
		Assert.False(body.detectedPlayer);
		Assert.Null(GameObject.Find("OBJ_SAND_SHOT(Clone)"));
		body.SendMessage("ApplyDamage", 10f);
		Host.Seconds(3);
		Assert.NotNull(GameObject.Find("OBJ_SAND_SHOT(Clone)"));
		body.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(1);
		Assert.True(head.gameObject.activeSelf);
		Assert.True(exit.isOpened);
		// Right after the head appears the player is still at full health; four seconds later the
		// head is expected to have hurt them.
		Assert.Equal(100, SCRIPT_PLAYER_SYSTEM.health);
		Host.Seconds(4);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		Assert.False(SteamManager.Handler.IsAchieved("thirdBoss"));
		head.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(1);
		Assert.True(head.dead);
		Assert.Equal(2, Count("OBJ_PRIZE(Clone)"));
		Assert.True(SteamManager.Handler.IsAchieved("thirdBoss"));
		// Two kills are counted: the body and the head.
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.kills);
		EnemyTests.Clean();
	}

	/// <summary>
	/// Builds one industrial boss stage at z 10, turned to face negative z, with one prize. stage2
	/// and stage3 mark which later stage it is, and active is passed through to EnemyTests.Enemy.
	/// </summary>
	static SCRIPT_ENEMY_BOSS_INDUSTRIAL Robot(bool stage2, bool stage3, bool active)
	{
		return EnemyTests.Enemy<SCRIPT_ENEMY_BOSS_INDUSTRIAL>(new Vector3(0, 1, 10), e =>
		{
			e.stage2 = stage2;
			e.stage3 = stage3;
			e.boss = e.isAbleToShoot = true;
			e.transform.rotation = Quaternion.Euler(0, 180, 0);
			e.hitCollider = e.GetComponent<CapsuleCollider>();
			e.attackSprites = new Sprite[4];
			e.projectile = Host.Prefab("OBJ_ROCKET").AddComponent<Rigidbody>();
			e.prizes = Prizes(1);
		}, active: active);
	}

	[Fact]
	public void BOSS_4_industrial_boss_three_stages_open_the_exit()
	{
		SCRIPT_ENEMY_BOSS_INDUSTRIAL stage1 = null, stage2 = null, stage3 = null;
		SCRIPT_DOOR exit = null;
		GameObject goTo = null;
		SCRIPT_PLAYER_SYSTEM player = EnemyTests.Level(() =>
		{
			goTo = new GameObject("GoToLocation");
			exit = Host.Make<SCRIPT_DOOR>("OBJ_EXIT_DOOR");
			// Stages are created last to first so that each earlier one can be given the next
			// one's transform; only stage1 starts active.
			stage3 = Robot(false, true, false);
			stage2 = Robot(true, false, false);
			stage1 = Robot(false, false, true);
			// Stage 1 drops 3 prizes instead of 1, so the totals run 3, 4, 5 as the stages die.
			stage1.prizes = Prizes(3);
			stage1.stage2Boss = stage2.transform;
			stage2.stage3Boss = stage3.transform;
		}, "ABANDONEDBASE_LEVEL_1");
		Host.Seconds(2);
		Assert.True(stage1.detectedPlayer);
		Assert.Equal(0, stage1.currentAttackType);
		// Detection is expected to move the player onto the GoToLocation marker, spelled here with
		// a capital G.
		Assert.Equal(player.transform.position, goTo.transform.position);
		// The attack type is expected to switch from 0 to 1, when rockets appear, after ten more
		// seconds, and back to 0 ten seconds later.
		Host.Seconds(10);
		Assert.Equal(1, stage1.currentAttackType);
		Assert.NotNull(GameObject.Find("OBJ_ROCKET(Clone)"));
		Host.Seconds(10);
		Assert.Equal(0, stage1.currentAttackType);
		stage1.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(1);
		Assert.True(stage1 == null);
		Assert.True(stage2.gameObject.activeSelf);
		Assert.Equal(3, Count("OBJ_PRIZE(Clone)"));
		// Killed while frozen, stage 2 dies once, also when the freeze ends.
		stage2.SendMessage("ApplyFreeze", 1f);
		stage2.SendMessage("ApplySMGDamage", 1000f);
		Host.Seconds(2);
		Assert.True(stage3.gameObject.activeSelf);
		Assert.Equal(4, Count("OBJ_PRIZE(Clone)"));
		Assert.False(exit.isOpened);
		stage3.SendMessage("ApplyDamage", 1000f);
		Host.Seconds(1);
		Assert.True(exit.isOpened);
		Assert.Equal(5, Count("OBJ_PRIZE(Clone)"));
		Assert.True(SteamManager.Handler.IsAchieved("fourthBoss"));
		// Only one kill is counted across all three stages.
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		EnemyTests.Clean();
		// The BOSS-1 spelling finds no marker here: Start throws.
		goTo.name = "goToLocation";
		Robot(false, false, true);
		Host.Step();
		Assert.Contains(Debug.logs, l => l.StartsWith("Exception") && l.Contains("SCRIPT_ENEMY_BOSS_INDUSTRIAL.Start"));
	}

	[Fact]
	public void BOSS_5_hell_boss_final_death_completes_the_game()
	{
		SCRIPT_ENEMY_BOSS_HELL boss = null;
		SCRIPT_ENEMY skeleton = null;
		Camera deathCamera = null;
		GameObject hud = null;
		SCRIPT_PLAYER_SYSTEM player = EnemyTests.Level(() =>
		{
			deathCamera = new GameObject("Boss Death Camera").AddComponent<Camera>();
			hud = new GameObject("HUD Canvas");
			skeleton = EnemyTests.Enemy<SCRIPT_ENEMY>(new Vector3(30, 1, 30));
			boss = EnemyTests.Enemy<SCRIPT_ENEMY_BOSS_HELL>(new Vector3(0, 1, 8), e =>
			{
				e.part5 = true;
				e.explosion = Host.Prefab("OBJ_BOSS_EXPLOSION");
			});
		}, "BOSS_HELL");
		// Set after the level loads and before the death, so the completion code sees single-stage
		// off and difficulty 2; with these values the hardDifficulty achievement is also expected.
		FileBasedPrefs.SetInt("SingleStage", 0);
		FileBasedPrefs.SetInt("Difficulty", 2);
		// The death camera sits at depth -2 until the death raises it to 2.
		Assert.Equal(-2, deathCamera.depth);
		boss.SendMessage("ApplyDamage", 2000f);
		Host.Step();
		Assert.False(player.enabled);
		Assert.False(player.GetComponent<SCRIPT_PLAYER_MOVEMENT>().enabled);
		Assert.False(hud.activeSelf);
		Assert.Equal(2, deathCamera.depth);
		// The skeleton placed far off at (30, 1, 30) is expected to be deactivated by the boss's
		// death, along with the HUD and the player's scripts.
		Assert.False(skeleton.gameObject.activeSelf);
		Assert.Equal(1, FileBasedPrefs.GetInt("UnlockPointsTotal"));
		// The explosion clone appears within two more steps. After three seconds every key listed
		// below is 1 and the story scene is active.
		Host.Step(2);
		Assert.NotNull(GameObject.Find("OBJ_BOSS_EXPLOSION(Clone)"));
		Host.Seconds(3);
		foreach (string key in new[] { "SavedGame", "ProgressSaved", "BOSS_5_COMPLETE", "BOSS_5_UNLOCKED", "GameComplete", "GameCompleteMessage", "GameCompleteAtLeastOnce" })
			Assert.Equal(1, FileBasedPrefs.GetInt(key));
		Assert.True(SteamManager.Handler.IsAchieved("fifthBoss"));
		Assert.True(SteamManager.Handler.IsAchieved("hardDifficulty"));
		Assert.Equal("SCENE_STORY_5", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		EnemyTests.Clean();
		// The next visit to the menu tells of it once and offers no Continue.
		SCRIPT_MENU menu = null;
		GameObject continueButton = null;
		Host.SceneBuilder("SCENE_MENU", () =>
		{
			menu = GameScenes.Menu();
			continueButton = Host.Make<SCRIPT_CONTINUE_PROGRESS>("Continue").gameObject;
		});
		Host.LoadScene("SCENE_MENU");
		Host.Step(2);
		Assert.Equal(LocalizationText.GetText("lblGameComplete"), menu.announcer.text);
		Assert.False(continueButton.activeSelf);
		// A second load of the same scene checks that the completion text does not come back.
		Host.LoadScene("SCENE_MENU");
		Host.Step(2);
		Assert.NotEqual(LocalizationText.GetText("lblGameComplete"), menu.announcer.text);
	}
}
