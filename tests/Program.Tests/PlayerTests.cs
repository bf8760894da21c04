using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// PLAYER-1 … PLAYER-12: the player object as a level holds it (Rigs.Player) on a floor, driven through
// hardInput's keys; pickups reach it through triggers and SendMessage.
public class PlayerTests : World
{
	// A level: its floor (unless the test lays its own), the player's spawn point, an event system and
	// what the test puts there.
	static void Level(string scene, Action build = null, bool floor = true)
	{
		Host.SceneBuilder(scene, () =>
		{
			if (floor)
				Rigs.Floor();
			new GameObject("EventSystem").AddComponent<EventSystem>();
			new GameObject("Spawn") { tag = "SpawnpointPlayer" }.transform.position = new Vector3(0, 1, 0);
			build?.Invoke();
		});
	}

	// The player enters the level: loaded with it, then a key press on the entry screen lets them in.
	SCRIPT_PLAYER_SYSTEM Enter(Action build = null, bool floor = true, string scene = "DUNGEONS_LEVEL_1")
	{
		if (UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings == 0)
			Host.BuildList(Rigs.Scenes);
		Level(scene, build, floor);
		SCRIPT_PLAYER_SYSTEM player = Rigs.Player(scene, root =>
		{
		});
		Host.Seconds(0.3f);
		Host.Press(KeyCode.Return);
		Host.Step();
		Assert.False(SCRIPT_PLAYER_SYSTEM.entering);
		return player;
	}

	static void Press(KeyCode key)
	{
		Host.Press(key);
		Host.Step();
	}

	// How far the player gets in one second with these keys held.
	static Vector3 Walk(SCRIPT_PLAYER_SYSTEM player, params KeyCode[] keys)
	{
		Vector3 start = player.transform.position;
		foreach (KeyCode k in keys)
			Host.Hold(k);
		Host.Step(60);
		foreach (KeyCode k in keys)
			Host.Release(k);
		Host.Step();
		return player.transform.position - start;
	}

	static BoxCollider Box(string name, Vector3 position, Vector3 size, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	// A pickup as a level holds it: its script on a trigger, here where the player stands.
	static T Pickup<T>(SCRIPT_PLAYER_SYSTEM player, Action<T> setup = null, int triggers = 1) where T : Component
	{
		return Host.Make<T>(typeof(T).Name, c =>
		{
			for (int i = 0; i < triggers; i++)
				c.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			c.transform.position = player.transform.position;
			setup?.Invoke(c);
		});
	}

	static string Info(SCRIPT_PLAYER_SYSTEM player)
	{
		return player.infoBox.GetComponentsInChildren<Text>().Last().text;
	}

	[Fact]
	public void PLAYER_1_walk_and_run()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		SCRIPT_PLAYER_MOVEMENT move = player.playerMovement;
		Assert.Equal(1, FileBasedPrefs.GetInt("AlwaysRunToggle"));
		// Forward moves the player along its forward at runSpeed 10, the saved always-run applied each frame.
		Vector3 walked = Walk(player, KeyCode.W);
		Assert.Equal(10f, walked.z, 2);
		Assert.Equal(0f, walked.x, 3);
		Assert.Equal(10f, move.speed);
		Press(KeyCode.LeftShift);
		Assert.Equal((6f, 0), (move.speed, FileBasedPrefs.GetInt("AlwaysRunToggle")));
		Press(KeyCode.LeftShift);
		Assert.Equal((10f, 1), (move.speed, FileBasedPrefs.GetInt("AlwaysRunToggle")));
		Assert.Equal(10f, Walk(player, KeyCode.W).z, 2);
		move.perkManager.perk_12_bought = 1;
		Press(KeyCode.LeftShift);
		Press(KeyCode.LeftShift);
		Assert.Equal(14f, move.speed);
		move.perkManager.perk_12_bought = 0;
		// Hold-to-run (SET-5): runs only while AlwaysRun is held.
		move.ToggleHoldToRun(true);
		Host.Hold(KeyCode.LeftShift);
		Host.Step();
		Assert.Equal(10f, move.speed);
		Host.Release(KeyCode.LeftShift);
		Host.Step();
		Assert.Equal(6f, move.speed);
		// Forward and strafe together: each scaled by 0.7071, so no faster than straight ahead.
		Vector3 diagonal = Walk(player, KeyCode.W, KeyCode.D);
		Assert.Equal(6f * 0.7071f, diagonal.z, 2);
		Assert.Equal(6f * 0.7071f, diagonal.x, 2);
	}

	[Fact]
	public void PLAYER_2_footsteps()
	{
		// A Map floor up to z 10, then an untagged floor, with water over it from z 20.
		SCRIPT_PLAYER_SYSTEM player = Enter(() =>
		{
			Box("Map", new Vector3(0, -0.5f, 0), new Vector3(50, 1, 20), "Map");
			Box("Ground", new Vector3(0, -0.5f, 30), new Vector3(50, 1, 40)).gameObject.isStatic = true;
			Box("Water", new Vector3(0, 1, 40), new Vector3(50, 2, 40), "Water").isTrigger = true;
		}, floor: false);
		SCRIPT_PLAYER_FOOTSTEPS feet = player.playerFootsteps;
		AudioSource source = feet.footSource1;
		var steps = new List<(int frame, float z, AudioClip clip)>();
		Host.Hold(KeyCode.W);
		for (int frame = 0; frame < 240; frame++)
		{
			float volume = source.volume;
			Host.Step();
			if (source.volume != volume)
			{
				steps.Add((frame, player.transform.position.z, source.clip));
				Assert.InRange(source.volume, 0.9f, 1.1f);
				Assert.InRange(source.pitch, 0.95f, 1.05f);
			}
		}
		Assert.True(steps.Count >= 7);
		// One step every delayBetweenSteps (0.3 s at speed 10).
		Assert.All(steps.Zip(steps.Skip(1), (a, b) => b.frame - a.frame), gap => Assert.InRange(gap, 17, 19));
		Assert.All(steps.Where(s => s.z < 20), s => Assert.Contains(s.clip, feet.stepGeneric));
		Assert.Contains(steps, s => s.z > 10 && s.z < 20);
		Assert.All(steps.Where(s => s.z > 25), s => Assert.Contains(s.clip, feet.stepSlush));
		Assert.Contains(steps, s => s.z > 25);
	}

	[Fact]
	public void PLAYER_3_head_bob()
	{
		FileBasedPrefs.SetFloat("HeadbobAmount", 1f);
		SCRIPT_PLAYER_SYSTEM player = Enter();
		var bob = Host.Make<SCRIPT_CAMERA_BOB_Y>("CameraBob", b =>
		{
			b.usesSettings = true;
			b.settings = player.managerSettings;
			b.transform.localPosition = new Vector3(0.1f, 0.5f, 0);
			b.gameObject.AddComponent<SCRIPT_CAMERA_BOB_X>();
		}, Camera.main.transform);
		Host.Step();
		var at = new List<Vector3>();
		Host.Hold(KeyCode.W);
		for (int i = 0; i < 120; i++)
		{
			Host.Step();
			at.Add(bob.transform.localPosition);
		}
		// Up and down, and side to side at half the rate, by 0.2 (headbob 1 / 5) around where it was placed.
		Assert.InRange(at.Max(p => p.y), 0.695f, 0.701f);
		Assert.InRange(at.Min(p => p.y), 0.299f, 0.305f);
		Assert.InRange(at.Max(p => p.x), 0.295f, 0.301f);
		Assert.InRange(at.Min(p => p.x), -0.101f, -0.095f);
		Host.Release(KeyCode.W);
		Host.Step();
		Assert.Equal(new Vector3(0.1f, 0.5f, 0), bob.transform.localPosition);
		// Dead: the bob stops where it is, keys held or not.
		Host.Hold(KeyCode.W);
		Host.Step(5);
		SCRIPT_PLAYER_SYSTEM.health = 0;
		Host.Step();
		Assert.True(SCRIPT_PLAYER_SYSTEM.dead);
		float y = bob.transform.localPosition.y;
		Host.Step(20);
		Assert.Equal(y, bob.transform.localPosition.y);
	}

	[Fact]
	public void PLAYER_4_weapon_sway()
	{
		var sway = Host.Make<SCRIPT_WEAPON_SWAY>("WeaponHolder", s => s.transform.localPosition = new Vector3(0.1f, -0.2f, 0.5f));
		Host.Step();
		Host.SetAxis("Mouse X", 5);
		Host.Step();
		// -5 × 0.1 is capped at -0.35 and eased towards at 3 per second.
		Assert.Equal(-0.35f * 3f / 60f, sway.transform.localPosition.x - 0.1f, 4);
		Host.Step(59);
		float offset = sway.transform.localPosition.x - 0.1f;
		Assert.InRange(offset, -0.35f, -0.33f);
		Assert.Equal(-0.2f, sway.transform.localPosition.y, 4);
		Host.SetAxis("Mouse X", 0);
		Host.Seconds(2);
		Assert.InRange(sway.transform.localPosition.x - 0.1f, -0.001f, 0f);
	}

	[Fact]
	public void PLAYER_5_take_damage_shield_and_death()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		Assert.Equal(100f, SCRIPT_PLAYER_SYSTEM.health);
		// SingleLife ×2, curse ×2, perk 9 ×0.8 truncated: 5 → 16.
		player.hardcore = 1;
		SCRIPT_CURSE.curseActive = true;
		player.perkManager.perk_9_bought = 1;
		player.SendMessage("ApplyDamage", 5f);
		Assert.Equal(84f, SCRIPT_PLAYER_SYSTEM.health);
		player.hardcore = 0;
		SCRIPT_CURSE.curseActive = false;
		player.perkManager.perk_9_bought = 0;
		// An enemy's hit of 10 (sent as a float) at 20 health.
		SCRIPT_PLAYER_SYSTEM.health = 20;
		player.SendMessage("ApplyDamage", 10f);
		Assert.Equal(10f, SCRIPT_PLAYER_SYSTEM.health);
		Assert.True(player.bloodscreen.enabled && player.contrastenhance.enabled);
		Assert.Equal((1.5f, 1f), (player.contrastenhance.intensity, player.bloodscreen.intensity));
		Assert.NotNull(GameObject.Find("bloodParticle(Clone)"));
		// A shield absorbing 10 takes a hit of 4 whole.
		player.scriptShield.createShield(10);
		player.SendMessage("ApplyDamage", 4);
		Assert.Equal((6, 10f), (player.scriptShield.getAbsorbAmount(), SCRIPT_PLAYER_SYSTEM.health));
		player.scriptShield.disableShield();
		// God mode: no change.
		FileBasedPrefs.SetInt("GodMode", 1);
		player.SendMessage("ApplyDamage", 50);
		Assert.Equal(10f, SCRIPT_PLAYER_SYSTEM.health);
		FileBasedPrefs.SetInt("GodMode", 0);
		// A hit of 15 with no lives left kills.
		player.lives = 0;
		SCRIPT_PLAYER_SYSTEM.score = 5000;
		SCRIPT_PLAYER_SYSTEM.maxMana = 50;
		player.SendMessage("ApplyDamage", 15f);
		Assert.Equal(player.mug.hurtFaceHurtDying[0], player.mug.mugImage.sprite);
		Host.Step();
		Assert.True(SCRIPT_PLAYER_SYSTEM.dead);
		Assert.Equal(LocalizationText.GetText("lblDeath"), player.announcer.text);
		Assert.True(player.NoMoreLivesScreen.activeSelf);
		Assert.Equal(player.mug.deadFace, player.mug.mugImage.sprite);
		Assert.Equal((0, 100, 50, 5000), (FileBasedPrefs.GetInt("Lives"), FileBasedPrefs.GetInt("Health"), FileBasedPrefs.GetInt("Mana"), FileBasedPrefs.GetInt("Highscore")));
		Assert.False(SCRIPT_PLAYER_SYSTEM.paused);
		Host.Seconds(1.1f);
		Assert.True(SCRIPT_PLAYER_SYSTEM.paused);
	}

	[Fact]
	public void PLAYER_6_level_up_and_stat_points()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter(() => Box("StatsStation", new Vector3(0, 1, 0), new Vector3(4, 2, 4), "Stats").isTrigger = true);
		var notice = Host.Make<SCRIPT_STAT_NOTICE>("StatNotice", n =>
		{
			n.gameObject.AddComponent<Image>().enabled = false;
			n.playerScript = player;
		});
		player.currentExp = 199;
		int score = SCRIPT_PLAYER_SYSTEM.score;
		player.AddExp(5);
		Host.Step();
		Assert.Equal((2, 300f, 1, score + 50), (player.level, player.maxExp, player.statPoints, SCRIPT_PLAYER_SYSTEM.score));
		Assert.Equal(LocalizationText.GetText("lblLevelUp"), player.announcer.text);
		Assert.True(notice.GetComponent<Image>().enabled);
		// At the stats station, Use opens the stats window.
		Press(KeyCode.E);
		Assert.True(SCRIPT_PLAYER_SYSTEM.statsOpened);
		Assert.True(player.statsWindow.activeSelf);
		player.VitalityAdd();
		Assert.Equal((2, 110f, 110f, 0), (SCRIPT_PLAYER_SYSTEM.vitality, SCRIPT_PLAYER_SYSTEM.health, SCRIPT_PLAYER_SYSTEM.maxHealth, player.statPoints));
		player.VitalityAdd();
		Assert.Equal((2, 110f, 0), (SCRIPT_PLAYER_SYSTEM.vitality, SCRIPT_PLAYER_SYSTEM.maxHealth, player.statPoints));
		Assert.Equal(2, player.soundSource.oneShots.Count(c => c == player.clickAudio));
		Host.Step();
		Assert.False(notice.GetComponent<Image>().enabled);
		// Every 5th level brings a perk point.
		int perkPoints = player.perkManager.perkPoint;
		player.level = 4;
		player.currentExp = player.maxExp;
		Host.Step();
		Assert.Equal((5, perkPoints + 1), (player.level, player.perkManager.perkPoint));
	}

	[Fact]
	public void PLAYER_7_face_portrait()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		SCRIPT_MUG_MANAGER mug = player.mug;
		Host.Step();
		Assert.Equal(mug.idleFace[(int)(Time.time * 10 % mug.idleFace.Length)], mug.mugImage.sprite);
		SCRIPT_PLAYER_SYSTEM.health = 60;
		Host.Step();
		Sprite hurt = mug.mugImage.sprite;
		Assert.Equal(mug.idleHurtFace[(int)(Time.time * 10 % mug.idleHurtFace.Length)], hurt);
		// Exactly on a band edge: the sprite stays.
		SCRIPT_PLAYER_SYSTEM.health = 75;
		Host.Step(7);
		Assert.Equal(hurt, mug.mugImage.sprite);
		SCRIPT_PLAYER_SYSTEM.health = 100;
		player.SendMessage("PickupPistol");
		Host.Step();
		Assert.Equal(mug.weaponFace, mug.mugImage.sprite);
		Host.Seconds(1.8f);
		Assert.Equal(mug.weaponFace, mug.mugImage.sprite);
		Host.Seconds(0.3f);
		Assert.Contains(mug.mugImage.sprite, mug.idleFace);
		// Shoot held past 2 s: the attack face.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(1.9f);
		Assert.Contains(mug.mugImage.sprite, mug.idleFace);
		Host.Seconds(0.6f);
		Assert.Equal(mug.attackingSprites[0], mug.mugImage.sprite);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		mug.playDeath();
		Host.Step();
		Assert.Equal(mug.deadFace, mug.mugImage.sprite);
	}

	[Fact]
	public void PLAYER_8_spawn_and_push()
	{
		Host.BuildList(Rigs.Scenes);
		GameObject prefab = Host.Prefab("OBJ_PLAYER");
		prefab.tag = "Player";
		foreach (string scene in new[] { "DUNGEONS_LEVEL_2", "Level Editor" })
			Host.SceneBuilder(scene, () => Host.Make<SCRIPT_SPAWN_PLAYER>("PlayerStart", s =>
			{
				s.Player = prefab;
				s.transform.position = new Vector3(3, 1, 4);
			}));
		Host.LoadScene("DUNGEONS_LEVEL_2");
		Host.Step(2);
		GameObject made = GameObject.FindWithTag("Player");
		Assert.Equal(new Vector3(3, 1, 4), made.transform.position);
		Assert.Null(GameObject.Find("PlayerStart"));
		Host.LoadScene("Level Editor");
		Host.Step(2);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.NotNull(GameObject.Find("PlayerStart"));

		// A wide crate ahead: walking into it at a slant pushes it by the controller's velocity × 2; it
		// slides sideways and comes to rest on the floor.
		Rigidbody crate = null;
		SCRIPT_PLAYER_SYSTEM player = Enter(() => crate = Box("Crate", new Vector3(0, 0.5f, 2), new Vector3(4, 1, 1)).gameObject.AddComponent<Rigidbody>(), scene: "DUNGEONS_LEVEL_1");
		var controller = player.GetComponent<CharacterController>();
		Host.Hold(KeyCode.W);
		Host.Hold(KeyCode.D);
		var pushes = new List<Vector3>();
		for (int i = 0; i < 40; i++)
		{
			Host.Step();
			if (pushes.Count == 0 && crate.velocity != Vector3.zero)
			{
				pushes.Add(crate.velocity);
				Assert.Equal(controller.velocity * 2f * Time.fixedDeltaTime, crate.velocity);
			}
		}
		Assert.NotEmpty(pushes);
		Assert.True(pushes[0].x > 0);
		Host.Release(KeyCode.W);
		Host.Release(KeyCode.D);
		Host.Seconds(2);
		Assert.True(crate.velocity.magnitude < 1e-3f);
		Assert.True(crate.transform.position.x > 0.1f);
		Assert.Equal(0.5f, crate.transform.position.y, 3);
		// Walking straight at it (a step ends just touching it), the player stops against it and pushes it away.
		Vector3 at = crate.transform.position;
		player.transform.position = at + new Vector3(0, 0.5f, -3);
		Host.Hold(KeyCode.W);
		Host.Step(30);
		Host.Release(KeyCode.W);
		Assert.True(crate.transform.position.z > at.z + 0.001f); // friction soon stops the small push
		Assert.InRange(crate.transform.position.z - player.transform.position.z, 1f, 1.01f);
		Host.Seconds(2);
		// Standing on it pushes nothing.
		player.transform.position = crate.transform.position + new Vector3(0, 1.55f, 0);
		for (int i = 0; i < 10; i++)
		{
			Host.Step();
			Assert.True(crate.velocity.magnitude < 1e-3f);
		}
		Assert.True(controller.isGrounded);
		Assert.Equal(2f, player.transform.position.y, 3);
	}

	[Fact]
	public void PLAYER_9_health_potion()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		SCRIPT_PLAYER_SYSTEM.health = 50;
		var potion = Pickup<SCRIPT_POTION_HEALTH>(player, p => p.healthValue = 25);
		Host.Step();
		Assert.Equal((75f, 1), (SCRIPT_PLAYER_SYSTEM.health, SCRIPT_PLAYER_SYSTEM.itemsFound));
		Assert.Equal(LocalizationText.GetText("lblPickupHealth") + "(25).", Info(player));
		Assert.Equal((0f, 1f, 0f), (player.screenOverlay.color.r, player.screenOverlay.color.g, player.screenOverlay.color.b));
		Assert.True(!potion);
		// At full health the potion stays.
		SCRIPT_PLAYER_SYSTEM.health = 100;
		potion = Pickup<SCRIPT_POTION_HEALTH>(player, p => p.healthValue = 25);
		Host.Step(3);
		Assert.True(potion);
		Assert.Equal((100f, 1), (SCRIPT_PLAYER_SYSTEM.health, SCRIPT_PLAYER_SYSTEM.itemsFound));
		// Perk 3 adds 5.
		UnityEngine.Object.Destroy(potion.gameObject);
		SCRIPT_PLAYER_SYSTEM.health = 50;
		player.perkManager.perk_3_bought = 1;
		Pickup<SCRIPT_POTION_HEALTH>(player, p => p.healthValue = 25);
		Host.Step();
		Assert.Equal(80f, SCRIPT_PLAYER_SYSTEM.health);
	}

	[Fact]
	public void PLAYER_10_treasure()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		int score = SCRIPT_PLAYER_SYSTEM.score;
		float exp = player.currentExp;
		var treasure = Pickup<SCRIPT_TREASURE_SCORE>(player, t =>
		{
			t.treasure = Enumerable.Range(0, 5).Select(i => new Sprite { name = "treasure" + i }).ToArray();
			t.scoreValue = 300;
		});
		Host.Step();
		Assert.Equal((score + 300, exp + 6), (SCRIPT_PLAYER_SYSTEM.score, player.currentExp));
		Assert.Equal(LocalizationText.GetText("lblFoundTreasure") + "(+6exp).", Info(player));
		Assert.Contains(player.soundSource.oneShots, c => c == player.treasureSound[0] || c == player.treasureSound[1]);
		Assert.True(!treasure);
		// Six sprites: no kind is picked and it is never collected.
		treasure = Pickup<SCRIPT_TREASURE_SCORE>(player, t => t.treasure = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray());
		Host.Step(5);
		Assert.True(treasure);
		Assert.False(treasure.isGem || treasure.isMoney);
		Assert.Equal(score + 300, SCRIPT_PLAYER_SYSTEM.score);
	}

	[Fact]
	public void PLAYER_11_keys()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		var key = Pickup<SCRIPT_KEYS>(player, k => k.isBlueKey = true);
		Host.Step();
		Assert.True(SCRIPT_PLAYER_SYSTEM.hasBlueKey);
		Assert.False(SCRIPT_PLAYER_SYSTEM.hasRedKey || SCRIPT_PLAYER_SYSTEM.hasYellowKey);
		Assert.True(player.blueKey.enabled);
		Assert.False(player.redKey.enabled);
		Assert.Equal(LocalizationText.GetText("lblPickupBlueKey"), Info(player));
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.itemsFound);
		Assert.True(!key);
		// The next level clears the keys; its keys wear the base sprite.
		SCRIPT_KEY_SPRITE baseKey = null;
		Level("ABANDONEDBASE_LEVEL_1", () => baseKey = Host.Make<SCRIPT_KEY_SPRITE>("RedKey", k =>
		{
			k.gameObject.AddComponent<SpriteRenderer>();
			k.transform.position = new Vector3(10, 1, 10);
		}));
		Host.LoadScene("ABANDONEDBASE_LEVEL_1");
		Host.Step();
		Assert.False(SCRIPT_PLAYER_SYSTEM.hasBlueKey);
		Assert.False(player.blueKey.enabled);
		Assert.Equal(baseKey.antarcticBaseSprite, baseKey.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PLAYER_12_extra_life_and_unlock_point()
	{
		SCRIPT_PLAYER_SYSTEM player = Enter();
		player.lives = 2;
		SCRIPT_PLAYER_SYSTEM.health = 30;
		int score = SCRIPT_PLAYER_SYSTEM.score, points = SCRIPT_PLAYER_SYSTEM.unlockPoints;
		float exp = player.currentExp;
		// Two triggers each: touched twice in one physics step.
		var life = Pickup<SCRIPT_ADD_LIFE>(player, l => l.lifeValue = 1, triggers: 2);
		var point = Pickup<SCRIPT_ADD_UPGRADEPOINT>(player, u => u.upValue = 1, triggers: 2);
		Host.Step();
		Assert.Equal((3, 100f, score + 1000, exp + 100), (player.lives, SCRIPT_PLAYER_SYSTEM.health, SCRIPT_PLAYER_SYSTEM.score, player.currentExp));
		Assert.Equal(points + 1, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Assert.Equal(LocalizationText.GetText("lblPickupUnlockPoint"), player.announcer.text);
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.itemsFound);
		Assert.True(!life && !point);
	}
}
