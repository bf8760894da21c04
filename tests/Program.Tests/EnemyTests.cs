/*
 * Tests regular enemies in a level built around the player, driving the world frame by frame
 * through Host and checking results on the enemy and on the static player fields (health, kills).
 * Enemy<T> assembles an inactive enemy, wires its own components into its fields, fills the
 * remaining inspector fields with blank art, applies the test's setup and only then activates it,
 * so the enemy wakes with final values. Level registers the scene builder, enters the player and
 * gets past the entry screen. Preferences such as FastMonsters or EnemyLifebar are set before
 * Level so the scene sees them. Each test ends with Clean, which fails on any logged exception.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// ENEMY-1 … ENEMY-10: regular enemies in a level, facing the player.
public class EnemyTests : World
{
	// An enemy as a level holds it: tag, agent, body, collider, sprite, sound; inspector fields
	// filled with blank art, sight through every layer; then woken up (or left inactive, or made
	// as a prefab asset named `prefab` for a spawner to copy).
	internal static T Enemy<T>(Vector3 position, Action<T> setup = null, string prefab = null, bool active = true) where T : MonoBehaviour
	{
		// A prefab asset gets no messages and is not found until a spawner instantiates it; its
		// copies are then found as "name(Clone)".
		var g = prefab != null ? Host.Prefab(prefab) : new GameObject(typeof(T).Name);
		// Inactive while being assembled, so no message reaches the enemy before its fields are
		// set.
		g.SetActive(false);
		g.tag = "Enemy";
		g.transform.position = position;
		g.AddComponent<NavMeshAgent>().stoppingDistance = 1;
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<CapsuleCollider>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<AudioSource>();
		T e = g.AddComponent<T>();
		// Only public fields are scanned. SpriteRenderer and NavMeshAgent fields point at this
		// object's own components, and are set before Fill, which only fills empty fields and
		// would otherwise give them new objects of their own.
		foreach (var f in typeof(T).GetFields())
		{
			if (f.FieldType == typeof(SpriteRenderer) || f.FieldType == typeof(NavMeshAgent))
				f.SetValue(e, g.GetComponent(f.FieldType));
			// -1 sets every bit of the mask, so sight and hit checks include every layer; Fill
			// leaves LayerMask fields alone.
			if (f.FieldType == typeof(LayerMask))
				f.SetValue(e, (LayerMask)(-1));
		}
		// Fill runs before setup, so setup replaces placeholders; for example, the 40 blank
		// sprites Fill puts in an empty attackSprites are replaced by Art(4).
		Host.Fill(e);
		setup?.Invoke(e);
		// Activation is the point where the enemy wakes; with active false it stays unwoken until
		// the test activates it.
		g.SetActive(active);
		return e;
	}

	// A level with a floor and what `build` adds; the player enters it (a key after the entry screen).
	internal static SCRIPT_PLAYER_SYSTEM Level(Action build, string scene = "DUNGEONS_LEVEL_1")
	{
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder(scene, () =>
		{
			Rigs.Floor();
			build();
		});
		// Every object the scene builder makes, including the enemy captured by build, exists once
		// this returns.
		SCRIPT_PLAYER_SYSTEM player = Rigs.Player(scene);
		Host.Seconds(0.3f);
		// Press holds Space for one frame and queues its release, which the following Step
		// applies.
		Host.Press(KeyCode.Space);
		Host.Step();
		return player;
	}

	// Nothing thrown in any message so far.
	internal static void Clean()
	{
		// Distinct lists an exception repeated every frame only once in the failure message.
		string[] bad = Debug.logs.Where(l => l.StartsWith("Exception")).Distinct().ToArray();
		Assert.True(bad.Length == 0, string.Join("\n", bad));
	}

	static Sprite[] Art(int n)
	{
		// Each call makes new Sprite objects, so a test can tell which set is showing by
		// reference.
		return Enumerable.Range(0, n).Select(i => new Sprite()).ToArray();
	}

	[Fact]
	public void ENEMY_1_skeleton_sees_walks_hits_and_dies()
	{
		SCRIPT_ENEMY skeleton = null;
		SCRIPT_PLAYER_SYSTEM player = Level(() => skeleton = Enemy<SCRIPT_ENEMY>(new Vector3(0, 1, 6), e =>
		{
			e.skeletonMelee = true;
			e.attackSprites = Art(4);
		}));
		Host.Seconds(4);
		Assert.True(skeleton.detectedPlayer);
		Assert.True(Vector3.Distance(skeleton.transform.position, player.transform.position) < 1.5f);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		// Read before the hit, so the check below proves a surviving hit widened the chase range
		// by exactly 10.
		float chase = skeleton.chaseRange;
		skeleton.SendMessage("ApplyDamage", 2);
		Assert.True(skeleton.stunned);
		Assert.Equal(1, skeleton.health);
		Assert.Equal(chase + 10, skeleton.chaseRange);
		float exp = player.currentExp;
		skeleton.SendMessage("ApplyDamage", 3);
		Assert.True(skeleton.dead);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		Assert.True(player.currentExp > exp);
		// A dead skeleton is moved to layer 2.
		Assert.Equal(2, skeleton.gameObject.layer);
		// A wraith with both attacks plays its second one up close.
		Sprite[] second = Art(8);
		SCRIPT_ENEMY wraith = Enemy<SCRIPT_ENEMY>(new Vector3(0, 1, 5), e =>
		{
			e.wraithRanged = e.hasBothAttacks = true;
			e.attackSprites = Art(9);
			e.attackSpritesSecondAttack = second;
		});
		bool played = false;
		// Checks the current sprite, then steps one frame, for at most 300 frames, stopping at the
		// first frame from the second set.
		for (int i = 0; i < 300 && !played; i++, Host.Step())
			played = second.Contains(wraith.spriteRenderer.sprite);
		Assert.True(played);
		Clean();
	}

	[Fact]
	public void ENEMY_3_thing_unravels_and_survives_a_hit_below_its_health()
	{
		SCRIPT_ENEMY_THING thing = null;
		SCRIPT_PLAYER_SYSTEM player = Level(() => thing = Enemy<SCRIPT_ENEMY_THING>(new Vector3(0, 1, 4), e =>
		{
			e.health = 10;
			e.attackSprites = Art(18);
			e.alternativeAttackSprites = Art(27);
		}));
		Host.Seconds(3);
		Assert.True(thing.detectedPlayer);
		// Precision 0 compares rounded to whole numbers.
		Assert.Equal(30, thing.chaseRange, 0);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		// With health 10, 6 explosive damage leaves 4; the next 4 brings it to 0 and kills.
		thing.SendMessage("ApplyExplosiveDamage", 6f);
		Assert.False(thing.dead);
		Assert.Equal(4, thing.health);
		thing.SendMessage("ApplyExplosiveDamage", 4f);
		Assert.True(thing.dead);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);

		// Close up, a swing hurts once and raises no spikes; a magic kill while frozen counts once.
		var near = Enemy<SCRIPT_ENEMY_THING>(player.transform.position + new Vector3(0, 0, 1), e =>
		{
			e.attackSprites = Art(18);
			e.spikes = Host.Prefab("NEAR_SPIKES");
			(e.minDamage, e.maxDamage) = (2, 3);
		});
		// Snapshot of the static health, because the first fight already lowered it.
		float health = SCRIPT_PLAYER_SYSTEM.health;
		Host.Seconds(3);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < health);
		// No spikes clone means the close swing did not spawn the spikes prefab.
		Assert.Null(GameObject.Find("NEAR_SPIKES(Clone)"));
		near.SendMessage("ApplyFreeze", 5f);
		near.SendMessage("ApplyMagicDamage", 100f);
		// A second lethal hit on a dead, frozen enemy must not count: kills go from 1 to 2, not 3.
		near.SendMessage("ApplyMagicDamage", 100f);
		Host.Seconds(1);
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.kills);
		Clean();
	}

	[Fact]
	public void ENEMY_4_ghoul_unravels_and_survives_a_hit_below_its_health()
	{
		SCRIPT_ENEMY_GHOUL ghoul = null;
		Level(() => ghoul = Enemy<SCRIPT_ENEMY_GHOUL>(new Vector3(0, 1, 4), e =>
		{
			e.gameObject.AddComponent<BoxCollider>();
			e.canUnravel = true;
			e.health = 10;
			e.attackSprites = Art(17);
		}));
		Host.Seconds(4);
		Assert.True(ghoul.detectedPlayer);
		// The ghoul's extra BoxCollider, added in setup, must still be enabled after the fight.
		Assert.True(ghoul.GetComponent<BoxCollider>().enabled);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		// Same numbers as the thing: 10 - 6 = 4 survives, the next 4 kills.
		ghoul.SendMessage("ApplyExplosiveDamage", 6f);
		Assert.False(ghoul.dead);
		Assert.Equal(4, ghoul.health);
		ghoul.SendMessage("ApplyExplosiveDamage", 4f);
		Assert.True(ghoul.dead);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		Clean();
	}

	[Fact]
	public void ENEMY_2_polarguy_shoots_and_morphs_into_the_thing_on_an_explosive_death()
	{
		SCRIPT_ENEMY_ARCTIC polarguy = null;
		// Made before the level so the polar guy can hold it; only its instantiated clone is found
		// later.
		GameObject thing = Host.Prefab("OBJ_THE_THING");
		Level(() => polarguy = Enemy<SCRIPT_ENEMY_ARCTIC>(new Vector3(2, 1, 5), e =>
		{
			e.polarguy = e.canMorph = e.isAbleToShoot = true;
			e.attackRange = 10;
			e.attackSprites = Art(10);
			e.theThing = thing.transform;
			e.projectile = Host.Prefab("OBJ_SNOWBALL").AddComponent<Rigidbody>();
		}));
		Host.Seconds(3);
		Assert.True(polarguy.detectedPlayer);
		Assert.NotNull(GameObject.Find("OBJ_SNOWBALL(Clone)"));
		Vector3 at = polarguy.transform.position;
		polarguy.SendMessage("ApplyExplosiveDamage", 20f);
		Host.Seconds(1);
		// The engine's == makes a destroyed object compare equal to null.
		Assert.True(polarguy == null);
		Assert.Equal(at, GameObject.Find("OBJ_THE_THING(Clone)").transform.position);
		Clean();
	}

	[Fact]
	public void ENEMY_5_mummy_runs_twice_as_fast_with_fast_monsters_saved()
	{
		// Saved before the level loads, so the mummy reads it when it wakes.
		FileBasedPrefs.SetInt("FastMonsters", 1);
		SCRIPT_ENEMY_EGYPT mummy = null;
		Level(() => mummy = Enemy<SCRIPT_ENEMY_EGYPT>(new Vector3(0, 1, 6), e =>
		{
			e.mummy = e.hasBothAttacks = true;
			e.attackSprites = Art(12);
			e.attackSpritesSecondAttack = Art(13);
		}));
		// Checked right after the level loads, before the mummy has moved.
		Assert.Equal(7, mummy.GetComponent<NavMeshAgent>().speed);
		Host.Seconds(4);
		Assert.True(mummy.detectedPlayer);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		mummy.SendMessage("ApplyDamage", 50f);
		Assert.True(mummy.dead);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		Clean();
	}

	[Fact]
	public void ENEMY_6_mechanical_bladebot_explodes_on_death()
	{
		SCRIPT_ENEMY_INDUSTRIAL bot = null;
		GameObject explosion = Host.Prefab("OBJ_EXPLOSION");
		Level(() => bot = Enemy<SCRIPT_ENEMY_INDUSTRIAL>(new Vector3(0, 1, 5), e =>
		{
			e.bladebot = e.mechanical = true;
			e.attackSprites = Art(19);
			e.explosion = explosion;
		}));
		Host.Seconds(4);
		Assert.True(bot.detectedPlayer);
		Assert.True(SCRIPT_PLAYER_SYSTEM.health < 100);
		// No explosion yet, so the one found after death comes from the kill.
		Assert.Null(GameObject.Find("OBJ_EXPLOSION(Clone)"));
		bot.SendMessage("ApplyDamage", 50f);
		Assert.True(bot.dead);
		Assert.Equal(bot.transform.position, GameObject.Find("OBJ_EXPLOSION(Clone)").transform.position);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		Clean();
	}

	[Fact]
	public void ENEMY_7_fatboy_lays_eggs_that_hatch_and_dies_into_its_next_stage()
	{
		SCRIPT_ENEMY_HELL fatboy = null;
		// The imp is itself a prefab asset built by Enemy, used both as the direct spawn and as
		// what the egg hatches.
		GameObject imp = Enemy<SCRIPT_ENEMY_HELL>(Vector3.zero, e => e.attackSprites = Art(7), "OBJ_IMP").gameObject;
		GameObject egg = Host.Prefab("OBJ_EGG");
		egg.AddComponent<SpriteRenderer>();
		var hatch = egg.AddComponent<SCRIPT_ENEMY_EGG_SPAWN>();
		hatch.spriteRenderer = egg.GetComponent<SpriteRenderer>();
		hatch.hatchSprites = Art(19);
		hatch.monsterToSpawn = imp;
		GameObject nextStage = Host.Prefab("OBJ_FATBOY_CRAWLING");
		Level(() => fatboy = Enemy<SCRIPT_ENEMY_HELL>(new Vector3(0, 1, 1.2f), e =>
		{
			e.fatboy = true;
			e.attackSprites = Art(23);
			e.attackSpritesSecondAttack = Art(12);
			e.attackSpritesThirdAttack = Art(12);
			e.enemyToSpawn = imp;
			e.enemyToSpawn2 = e.enemyToSpawn3 = egg;
			e.monsterNextStage = nextStage;
		}));
		float laid = 0;
		// Records the time the first egg clone appears, within 600 frames.
		for (int i = 0; i < 600 && laid == 0; i++)
		{
			Host.Step();
			if (GameObject.Find("OBJ_EGG(Clone)") != null)
				laid = Time.time;
		}
		Assert.True(laid > 0);
		// Steps until that egg is gone; the hatch must take between 0.6 and 0.9 seconds of game
		// time.
		while (GameObject.Find("OBJ_EGG(Clone)") != null)
			Host.Step();
		Assert.InRange(Time.time - laid, 0.6f, 0.9f);
		Assert.Contains(fatboy.monsterList, m => m.name == "OBJ_IMP(Clone)");
		int eggs = 0;
		// Tracks the most eggs alive at once over 480 frames, which must stay between 1 and 3.
		for (int i = 0; i < 480; i++, Host.Step())
			eggs = Math.Max(eggs, UnityEngine.Object.FindObjectsOfType<SCRIPT_ENEMY_EGG_SPAWN>().Length);
		Assert.InRange(eggs, 1, 3);
		Vector3 at = fatboy.transform.position;
		fatboy.SendMessage("ApplyDamage", 500f);
		Host.Seconds(1);
		Assert.True(fatboy == null);
		Assert.Equal(at, GameObject.Find("OBJ_FATBOY_CRAWLING(Clone)").transform.position);
		Clean();
	}

	[Fact]
	public void ENEMY_8_exit_seal_shoots_and_its_death_removes_the_light()
	{
		SCRIPT_ENEMY_EXIT seal = null;
		GameObject light = null;
		GameObject loot = Host.Prefab("OBJ_LOOT");
		GameObject particles = Host.Prefab("OBJ_OVERKILL");
		Level(() =>
		{
			seal = Enemy<SCRIPT_ENEMY_EXIT>(new Vector3(0, 1, 5), e =>
			{
				e.exitSeal = e.isAbleToShoot = true;
				e.attackRange = 10;
				e.attackSprites = Art(8);
				e.projectile = Host.Prefab("OBJ_SEAL_SHOT").AddComponent<Rigidbody>();
				e.overkillParticles = particles;
				// Both drop lists hold the same loot prefab, and a 100 loot chance makes the drop
				// certain, so OBJ_LOOT(Clone) can be asserted.
				e.drop = e.dropPlus = new[] { loot };
				e.lootChance = 100;
			});
			light = new GameObject("OBJ_SEAL_LIGHT");
			// The light knows its seal, and the test expects it to be destroyed when the seal
			// dies.
			light.AddComponent<SCRIPT_ENEMY_LIGHT>().scriptExit = seal;
		});
		Host.Seconds(2);
		Assert.True(seal.detectedPlayer);
		Assert.NotNull(GameObject.Find("OBJ_SEAL_SHOT(Clone)"));
		seal.SendMessage("ApplyDamage", 10f);
		// Two frames pass before the death effects and the removed light are checked.
		Host.Step(2);
		Assert.True(seal.dead);
		Assert.NotNull(GameObject.Find("OBJ_OVERKILL(Clone)"));
		Assert.NotNull(GameObject.Find("OBJ_LOOT(Clone)"));
		Assert.True(light == null);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.kills);
		Clean();
	}

	[Fact]
	public void ENEMY_9_ghost_touch_sets_health_to_10_except_in_god_mode()
	{
		SCRIPT_GHOST ghost = null;
		// A trigger collider makes the ghost's touch a trigger contact rather than a collision.
		Level(() => ghost = Enemy<SCRIPT_GHOST>(new Vector3(0, 1, 5), e => e.GetComponent<Collider>().isTrigger = true));
		Assert.Equal(100, SCRIPT_PLAYER_SYSTEM.health);
		Host.Seconds(3);
		Assert.True(ghost == null);
		Assert.Equal(10, SCRIPT_PLAYER_SYSTEM.health);
		// God mode is saved after the first ghost, and health is moved to 50, so an unchanged 50
		// shows the second touch had no effect.
		FileBasedPrefs.SetInt("GodMode", 1);
		SCRIPT_PLAYER_SYSTEM.health = 50;
		ghost = Enemy<SCRIPT_GHOST>(new Vector3(0, 1, 5), e => e.GetComponent<Collider>().isTrigger = true);
		Host.Seconds(3);
		Assert.True(ghost == null);
		Assert.Equal(50, SCRIPT_PLAYER_SYSTEM.health);
		Clean();
	}

	[Fact]
	public void ENEMY_10_lifebar_shows_an_alerted_skeleton_in_range()
	{
		FileBasedPrefs.SetInt("EnemyLifebar", 1);
		SCRIPT_ENEMY skeleton = null;
		SCRIPT_PLAYER_SYSTEM player = Level(() => skeleton = Enemy<SCRIPT_ENEMY>(new Vector3(0, 1, 10), e =>
		{
			// Already alerted and standing still, so the HUD reacts without the skeleton having to
			// see or reach the player.
			e.skeletonMelee = e.detectedPlayer = true;
			e.maxHealth = 3;
			e.GetComponent<NavMeshAgent>().speed = 0;
		}));
		var vo = player.GetComponentInChildren<SCRIPT_VO_WHEN_SPOTTED>(true);
		Host.Step();
		Assert.True(vo.enemyHUD.activeSelf);
		Assert.Equal(3, vo.enemyHUDslider.value);
		Assert.Equal(LocalizationText.GetText("lblKnight"), vo.enemyHUDtext.text);
		// Moved farther away and wounded: the slider keeps 3, so the HUD is not updated for a
		// skeleton out of range.
		skeleton.transform.position = new Vector3(0, 1, 18);
		skeleton.health = 2;
		Host.Step();
		Assert.Equal(3, vo.enemyHUDslider.value);
		Clean();
	}
}
