/*
 * Tests map devices by putting the player into them. Enter builds a level with a floor plus any
 * extra objects and gets past its entry screen. Device places a component with a trigger box,
 * Monster places an enemy with the parts a level gives it, and Use moves the player and presses E.
 * Each test then advances time with Host steps and seconds and checks positions, sprites, sounds,
 * health and the static player counters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// LEVEL jobs: the map's devices, traps and hazards, used by the player rig walking into them.
public class LevelTests : World
{
	// The player in a level, past the entry screen (a key pressed after 0.2 s).
	internal static SCRIPT_PLAYER_SYSTEM Enter(string scene = "DUNGEONS_LEVEL_1", Action build = null)
	{
		Host.BuildList(Rigs.Scenes);
		// The floor is laid before the caller's objects, inside the builder, so the scene is built
		// with both.
		Host.SceneBuilder(scene, () => { Rigs.Floor(); build?.Invoke(); });
		SCRIPT_PLAYER_SYSTEM p = Rigs.Player(scene);
		// The 0.3 s wait clears the entry screen's delay before Space is pressed, and two more
		// steps let the press take effect before the player is returned.
		Host.Seconds(0.3f);
		Host.Press(KeyCode.Space);
		Host.Step(2);
		return p;
	}

	// A map device with a trigger box of the given size at pos, its inspector fields filled.
	internal static T Device<T>(Vector3 pos, Action<T> setup = null, float size = 3f) where T : Component
	{
		// The object is named after the component type, and its trigger box is a cube of side
		// size, 3 by default. setup runs last, so callers can change or disable the box, as
		// LEVEL_7 and LEVEL_12 do.
		return Host.Make<T>(typeof(T).Name, d =>
		{
			d.transform.position = pos;
			d.gameObject.AddComponent<AudioSource>();
			var box = d.gameObject.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = Vector3.one * size;
			setup?.Invoke(d);
		});
	}

	// A monster as a level holds it (tag Enemy, agent, body, collider, sprite, sound), or as a prefab.
	internal static T Monster<T>(Vector3 pos, Action<T> setup = null, bool prefab = false) where T : MonoBehaviour
	{
		GameObject g = prefab ? Host.Prefab(typeof(T).Name) : new GameObject(typeof(T).Name);
		// A scene monster stays inactive while its parts are added, Host.Fill fills its fields and
		// setup runs, so Unity runs no Awake or OnEnable on it until it is activated at the end.
		g.SetActive(prefab);
		g.tag = "Enemy";
		g.transform.position = pos;
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<BoxCollider>();
		g.AddComponent<AudioSource>();
		T e = g.AddComponent<T>();
		Host.Fill(e);
		setup?.Invoke(e);
		g.SetActive(true);
		return e;
	}

	static int Exceptions()
	{
		// Counts captured log lines that start with Exception; LEVEL_6 compares the count before
		// and after to see one per frame.
		return Debug.logs.Count(l => l.StartsWith("Exception"));
	}

	static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}

	// The player walks to pos, stays a moment and presses Use.
	static void Use(SCRIPT_PLAYER_SYSTEM p, Vector3 pos)
	{
		p.transform.position = pos;
		// Three steps pass at the new position before E is pressed.
		Host.Step(3);
		Host.Press(KeyCode.E);
		Host.Step();
	}

	[Fact]
	public void LEVEL_1_doors_and_keys()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		SCRIPT_DOOR door = Device<SCRIPT_DOOR>(new Vector3(0, 1, 1), d => d.isBlueDoor = true);
		SCRIPT_DOOR slow = Device<SCRIPT_DOOR>(new Vector3(30, 1, 0), d => d.opensOnLevelStart = true);
		// The door at z 1 is within reach from the origin. Without the blue key the test expects
		// the closed sound and the player's grunt, and the door stays shut.
		Use(p, new Vector3(0, 1, 0));
		Assert.Contains(door.doorClosed, door.audioSource.oneShots);
		Assert.Contains(p.useGruntSound, p.soundSource.oneShots);
		Assert.False(door.isOpened);
		SCRIPT_PLAYER_SYSTEM.hasBlueKey = true;
		Use(p, new Vector3(0, 1, 0));
		Assert.True(door.isOpened);
		Assert.Contains(door.doorOpened, door.audioSource.oneShots);
		Assert.Contains(p.doorSound, p.soundSource.oneShots);
		// Both doors start at y 1 and are expected near y 2.9 after two seconds. The slow one rose
		// without being used because it opens on level start.
		Host.Seconds(2f);
		Assert.InRange(door.transform.position.y, 2.85f, 2.95f);
		Assert.InRange(slow.transform.position.y, 2.85f, 2.95f);
	}

	[Fact]
	public void LEVEL_2_switches()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		SCRIPT_DOOR door = Device<SCRIPT_DOOR>(new Vector3(0, 1, 50), d => { d.usesMultipleSwitches = true; d.requiresThisManySwitches = 3; });
		SCRIPT_DOOR pillar = Device<SCRIPT_DOOR>(new Vector3(0, 1, 60), d => d.isDoorWithoutAKey = true);
		string[] said = new string[3];
		for (int i = 0; i < 3; i++)
		{
			// Each switch is used right after it is placed. The announcer reads 2 left, then 1
			// left, then sequence complete, matching requiresThisManySwitches of 3.
			Device<SCRIPT_DOOR_SWITCH>(new Vector3(10 * (i + 1), 1, 0), s => { s.doorToSwitch = door.gameObject; s.isMoreThanOneSwitch = true; });
			Use(p, new Vector3(10 * (i + 1), 1, 0));
			said[i] = p.announcer.text;
		}
		Assert.Equal(new[] { LocalizationText.GetText("lblAnnouncementLeftSwitches") + " 2", LocalizationText.GetText("lblAnnouncementLeftSwitches") + " 1", LocalizationText.GetText("lblSequenceComplete") }, said);
		Assert.True(door.isOpened);
		// A switch that needs the blue key does nothing without it; a broken one only shows it.
		var keyed = Device<SCRIPT_DOOR_SWITCH>(new Vector3(-10, 1, 0), s => { s.doorToSwitch = pillar.gameObject; s.requiresBlueKey = true; });
		Use(p, new Vector3(-10, 1, 0));
		// Without the blue key the keyed switch stays on sprite0.
		Assert.Equal(keyed.sprite0, keyed.spriteRenderer.sprite);
		var broken = Device<SCRIPT_DOOR_SWITCH>(new Vector3(-20, 1, 0), s => { s.doorToSwitch = pillar.gameObject; s.isBroken = true; });
		Use(p, new Vector3(-20, 1, 0));
		Assert.Equal(broken.sprite1, broken.spriteRenderer.sprite);
		Assert.Contains(broken.switchOn, broken.GetComponent<AudioSource>().oneShots);
		Assert.NotNull(GameObject.Find("brokenParticles(Clone)"));
		Assert.False(pillar.isOpened);
		// A plain secret switch lowers its pillar and reveals the secret.
		Device<SCRIPT_DOOR_SWITCH>(new Vector3(-30, 1, 0), s => { s.doorToSwitch = pillar.gameObject; s.isSecret = true; });
		Use(p, new Vector3(-30, 1, 0));
		Assert.True(pillar.isOpened);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.secretsFound);
		Assert.Contains(p.notifSound, p.soundSource.oneShots);
	}

	[Fact]
	public void LEVEL_3_elevator()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		// With elevatorHeightAmount 3, the test expects the lift to rise from y 0 to near y 6
		// within 3.5 s, its sound then stopped and the lever back on sprite0. A second use brings
		// it down to 0.
		SCRIPT_DOOR lift = Device<SCRIPT_DOOR>(new Vector3(0, 0, 20), d => { d.elevator = true; d.elevatorHeightAmount = 3; });
		var lever = Device<SCRIPT_DOOR_SWITCH>(new Vector3(10, 1, 0), s => s.doorToSwitch = lift.gameObject);
		Use(p, new Vector3(10, 1, 0));
		Assert.Equal(lever.sprite1, lever.spriteRenderer.sprite);
		Assert.True(lift.audioSource.isPlaying);
		Host.Seconds(3.5f);
		Assert.InRange(lift.transform.position.y, 5.9f, 6.1f);
		Assert.False(lift.audioSource.isPlaying);
		Assert.Equal(lever.sprite0, lever.spriteRenderer.sprite);
		Use(p, new Vector3(10, 1, 0));
		Host.Seconds(3.5f);
		Assert.InRange(lift.transform.position.y, -0.1f, 0.1f);
	}

	[Fact]
	public void LEVEL_4_secret_walls()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		float exp = p.currentExp;
		var wall = Device<SCRIPT_WALL_SECRET>(new Vector3(0, 1, 1));
		Use(p, new Vector3(0, 1, 0));
		Assert.Equal(LocalizationText.GetText("lblSecretRevealed"), p.announcer.text);
		Host.Seconds(1.5f);
		// A second use 1.5 s later still leaves one secret found. The reward of 300 score and 106
		// experience counts once, and the wall ends near y 2.8.
		Use(p, new Vector3(0, 1, 0));
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.secretsFound);
		Assert.Equal(300, SCRIPT_PLAYER_SYSTEM.score);
		Assert.Equal(exp + 106, p.currentExp, 3);
		Assert.InRange(wall.transform.position.y, 2.78f, 2.85f);
	}

	[Fact]
	public void LEVEL_5_breakable_walls_and_props()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		var wall = Device<SCRIPT_WALL_BREAKABLE>(new Vector3(0, 1, 10), w => w.gameObject.AddComponent<MeshRenderer>());
		Host.Step();
		// 14 damage is expected to show the 75 percent texture and already disable the collider;
		// one more point makes the wall count as a secret.
		wall.SendMessage("ApplyDamage", 14);
		Assert.Equal(wall.broken75, wall.GetComponent<Renderer>().material.mainTexture);
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
		wall.SendMessage("ApplyDamage", 1);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.secretsFound);
		var torch = Host.Make<SCRIPT_TORCH>("Torch");
		// Three hits, a step apart, destroy the torch and leave sparks and a particle.
		for (int i = 0; i < 3; i++)
		{
			torch.SendMessage("ApplyDamage", 1f);
			Host.Step();
		}
		Assert.False(torch);
		Assert.NotNull(GameObject.Find("sparks(Clone)"));
		Assert.NotNull(GameObject.Find("particle(Clone)"));
		var extinguisher = Host.Make<SCRIPT_FIREEXTINGIUSHER>("Extinguisher", e => e.gameObject.AddComponent<BoxCollider>());
		// 18 damage shows the broken sprite at once; the extinguisher itself is destroyed on the
		// next step.
		extinguisher.SendMessage("ApplyDamage", 18f);
		Assert.Equal(extinguisher.broken, extinguisher.spriteRenderer.sprite);
		Host.Step();
		Assert.False(extinguisher);
		Assert.NotNull(GameObject.Find("explosionParticle(Clone)"));
		var sprite = Host.Make<SCRIPT_SPRITE_BREAKABLE>("Vase", s => { s.destroyable = true; s.gameObject.AddComponent<SpriteRenderer>(); });
		Host.Step();
		// 9 damage gives broken50. 18 in total gives broken100 and turns its light off, and the
		// vase is gone a step later.
		sprite.SendMessage("ApplyDamage", 9);
		Assert.Equal(sprite.broken50, sprite.spriteRenderer.sprite);
		sprite.SendMessage("ApplyDamage", 9);
		Assert.Equal(sprite.broken100, sprite.spriteRenderer.sprite);
		Assert.False(sprite.lightToDisable.enabled);
		Host.Step();
		Assert.False(sprite);
		Assert.NotNull(GameObject.Find("deathParticles(Clone)"));
	}

	[Fact]
	public void LEVEL_6_wall_traps()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		var trap = Device<SCRIPT_WALL_TRAP>(new Vector3(0, 1, 1));
		// The trap at z 1 reacts to the player at the origin: within 1.5 s both sounds have played
		// and it has risen near y 2.8.
		Host.Seconds(1.5f);
		Assert.Contains(trap.sound, trap.soundSource.oneShots);
		Assert.Contains(p.trapSound, p.soundSource.oneShots);
		Assert.InRange(trap.transform.position.y, 2.78f, 2.85f);
		// Two mummies are placed far away, at x 60 and -60, z 60. The tomb opens only after both
		// are killed with 50 damage each, checked after each death.
		var mummies = new[] { Monster<SCRIPT_ENEMY_EGYPT>(new Vector3(60, 1, 60)), Monster<SCRIPT_ENEMY_EGYPT>(new Vector3(-60, 1, 60)) };
		var tomb = Device<SCRIPT_WALL_TRAP_CUSTOM_EGYPT_1>(new Vector3(0, 1, 80), t => { t.isTriggeredByDeath = true; t.requiredDeadMonsters = 2; t.monsters = mummies.Select(m => m.gameObject).ToArray(); });
		Host.Step();
		mummies[0].SendMessage("ApplyDamage", 50);
		Host.Seconds(0.5f);
		Assert.False(tomb.isOpened);
		mummies[1].SendMessage("ApplyDamage", 50);
		Host.Seconds(1.5f);
		Assert.True(tomb.isOpened);
		Assert.InRange(tomb.transform.position.y, 2.78f, 2.85f);
		// A wall trap that waits for arctic monsters, given an Egypt one: every frame throws.
		int before = Exceptions();
		Device<SCRIPT_WALL_TRAP>(new Vector3(0, 1, -80), t => { t.isTriggeredByDeath = true; t.monsters = new[] { mummies[0].gameObject }; });
		// Ten steps are expected to add exactly ten exception lines.
		Host.Step(10);
		Assert.Equal(before + 10, Exceptions());
	}

	[Fact]
	public void LEVEL_7_floor_and_spike_traps()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		// Using at the spikes and standing a second leaves 85 health.
		Device<SPIKES_DAMAGE>(new Vector3(0, 1, 20));
		Use(p, new Vector3(0, 1, 20));
		Host.Seconds(1f);
		Assert.Equal(85f, SCRIPT_PLAYER_SYSTEM.health);
		p.transform.position = new Vector3(0, 1, 0);
		// The floor trap is created with its trigger box disabled. Nothing happens for 4.9 s; by
		// 5.1 s it shows trapOn and the player has dropped from 85 to 78. It is off two seconds
		// later and strikes again by 10.1 s, leaving 71.
		var trap = Device<TRAP_FLOOR_1>(new Vector3(0, 1, 0), t => { t.gameObject.AddComponent<SpriteRenderer>(); t.GetComponent<BoxCollider>().enabled = false; });
		Host.Seconds(4.9f);
		Assert.Equal(85f, SCRIPT_PLAYER_SYSTEM.health);
		Host.Seconds(0.2f);
		Assert.Equal(trap.trapOn, trap.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(78f, SCRIPT_PLAYER_SYSTEM.health);
		Assert.False(trap.GetComponent<BoxCollider>().enabled);
		Host.Seconds(2f);
		Assert.Equal(trap.trapOff, trap.GetComponent<SpriteRenderer>().sprite);
		Host.Seconds(3f);
		Assert.Equal(71f, SCRIPT_PLAYER_SYSTEM.health);
	}

	[Fact]
	public void LEVEL_8_arrow_wall_trap()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		GameObject arrow = Host.Prefab("Arrow");
		// Gravity is off so the arrow keeps the straight velocity checked below.
		arrow.AddComponent<Rigidbody>().useGravity = false;
		var shooter = Host.Make<WALL_TRAP_ARROW_SHOOTER>("Shooter", s => { s.transform.position = new Vector3(10, 1, 0); s.gameObject.AddComponent<AudioSource>(); s.arrow = arrow.GetComponent<Rigidbody>(); });
		Device<WALL_TRAP_ARROW_SHOOTER_TRIGGER>(new Vector3(0, 1, 1), t => t.script = shooter);
		Host.Step(2);
		// Two steps after the trigger at z 1 meets the player, the shooter is active. An arrow
		// flies at 10 along +z, and 2.5 s later three exist.
		Assert.True(shooter.activated);
		Host.Seconds(0.1f);
		Assert.Equal(1, Count("Arrow(Clone)"));
		Assert.Equal(Vector3.forward * 10, GameObject.Find("Arrow(Clone)").GetComponent<Rigidbody>().velocity);
		Host.Seconds(2.5f);
		Assert.Equal(3, Count("Arrow(Clone)"));
		// 15 damage stops the shooter: three more seconds add no arrows.
		shooter.SendMessage("ApplyDamage", 15f);
		Host.Seconds(3f);
		Assert.Equal(3, Count("Arrow(Clone)"));
	}

	[Fact]
	public void LEVEL_9_hazards()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		// Lava at x 30 is expected to leave the skeleton alive at 0.5 s and dead by 2 s.
		Device<SCRIPT_LAVA>(new Vector3(30, 1, 0));
		var skeleton = Monster<SCRIPT_ENEMY>(new Vector3(30, 1, 0));
		Host.Seconds(0.5f);
		Assert.True(skeleton.health > 0);
		Host.Seconds(1.5f);
		Assert.True(skeleton.health <= 0);
		Device<SCRIPT_TRIGGER_DAMAGE>(new Vector3(0, 1, 20));
		p.transform.position = new Vector3(0, 1, 20);
		Host.Seconds(3f);
		// Three seconds in the damage trigger leave 94 health.
		Assert.Equal(94f, SCRIPT_PLAYER_SYSTEM.health);
		var web = Device<SCRIPT_SPIDERWEB>(new Vector3(0, 1, 40));
		p.transform.position = new Vector3(0, 1, 40);
		Host.Step(2);
		// The web destroys itself on contact, shows the player's web overlay and starts a timer
		// just under 2 s.
		Assert.False(web);
		Assert.True(p.spiderweb.enabled);
		Assert.InRange(p.spiderwebTimer, 1.9f, 2f);
		// Moving the player into the same lava kills them.
		p.transform.position = new Vector3(30, 1, 0);
		Host.Step(2);
		Assert.True(SCRIPT_PLAYER_SYSTEM.dead);
	}

	[Fact]
	public void LEVEL_10_teleport()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		var exit = new GameObject("Destination").transform;
		exit.position = new Vector3(50, 1, 50);
		Device<SCRIPT_TELEPORT>(new Vector3(0, 1, 20), t => t.teleportDestination = exit);
		var enemy = new GameObject("Enemy") { tag = "Enemy" };
		enemy.transform.position = new Vector3(0, 1, 21);
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		p.transform.position = new Vector3(0, 1, 20);
		Host.Step(2);
		// An object tagged Enemy inside the same trigger is not moved; only the player is sent to
		// within 0.1 of the destination.
		Assert.Equal(new Vector3(0, 1, 21), enemy.transform.position);
		Assert.True(Vector3.Distance(exit.position, p.transform.position) < 0.1f);
		Assert.Contains(p.teleportSound, p.soundSource.oneShots);
	}

	[Fact]
	public void LEVEL_11_spawners()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		GameObject[] kinds = { Host.Prefab("M0"), Host.Prefab("M1"), Host.Prefab("M2") };
		// With monster0 and monster2 set, one M0 and one M2 spawn at the spawner's position and no
		// M1; the spawner then destroys itself.
		var spawner = Device<SCRIPT_SPAWNER>(new Vector3(0, 1, 20), s => { s.spawnsOnTrigger = s.monster0 = s.monster2 = true; s.monster = kinds; });
		p.transform.position = new Vector3(0, 1, 20);
		Host.Step(2);
		Assert.Equal(new Vector3(0, 1, 20), GameObject.Find("M0(Clone)").transform.position);
		Assert.Equal(new[] { 1, 0, 1 }, kinds.Select(k => Count(k.name + "(Clone)")));
		Assert.False(spawner);
		// Picking up the blue key at z 40 sets off the spawner at z 60, which spawns only M1.
		Device<SCRIPT_SPAWNER>(new Vector3(0, 1, 60), s => { s.spawnsOnBlueKey = s.monster1 = true; s.monster = kinds; });
		Device<SCRIPT_KEYS>(new Vector3(0, 1, 40), k => k.isBlueKey = true);
		p.transform.position = new Vector3(0, 1, 40);
		Host.Step(5);
		Assert.Equal(1, Count("M1(Clone)"));
		// The knight is an inactive object holding the medieval boss component, so none of its own
		// code runs; detectedPlayer and dead are set by hand.
		var knight = new GameObject("Knight");
		knight.SetActive(false);
		var boss = knight.AddComponent<SCRIPT_ENEMY_MEDIEVAL_BOSS>();
		boss.detectedPlayer = true;
		Transform[] spots = { new GameObject("A").transform, new GameObject("B").transform };
		GameObject[] guards = { Host.Prefab("G0"), Host.Prefab("G1") };
		Device<SCRIPT_SPAWNER>(new Vector3(0, 1, 80), s => { s.spawnsOnTimeInterval = s.onDetectionKnight = true; s.knight = boss; s.spawnTimer = 5; s.locations = spots; s.monster = guards; });
		// Every 5 s while the knight has detected the player, 5 guards appear across the two
		// locations, giving 5 and then 10. Once it is marked dead no more come.
		Host.Seconds(5.1f);
		Assert.Equal(5, Count("G0(Clone)") + Count("G1(Clone)"));
		Host.Seconds(5f);
		Assert.Equal(10, Count("G0(Clone)") + Count("G1(Clone)"));
		boss.dead = true;
		Host.Seconds(6f);
		Assert.Equal(10, Count("G0(Clone)") + Count("G1(Clone)"));
	}

	[Fact]
	public void LEVEL_12_barrels()
	{
		SCRIPT_PLAYER_SYSTEM p = Enter();
		// A layermask of -1 lets the blast reach every layer. 9 damage does not set the bomb off,
		// so the barrel beside it keeps its life of 1; the tenth point does.
		var bomb = Device<SCRIPT_BARREL_EXPLOSIVE>(new Vector3(0, 1, 30), b => b.layermask = -1, 1f);
		var barrel = Device<SCRIPT_BARREL>(new Vector3(1, 1, 30), b => { b.tag = "Barrel"; b.GetComponent<BoxCollider>().isTrigger = false; b.gameObject.AddComponent<Rigidbody>().useGravity = false; }, 1f);
		bomb.SendMessage("ApplyDamage", 9);
		Host.Seconds(1f);
		Assert.Equal(1, barrel.life);
		bomb.SendMessage("ApplyDamage", 1);
		Host.Seconds(0.2f);
		Assert.Equal(1, barrel.life);
		// The blast lands between 0.2 and 0.4 s later. The barrel breaks, loses its light and
		// collider, and is pushed along +x, away from the bomb at x 0.
		Host.Seconds(0.2f);
		Assert.Equal(barrel.brokenSprite, barrel.spriteRenderer.sprite);
		Assert.Contains(barrel.breakSound, barrel.audioSource.oneShots);
		Assert.False(barrel.lightSource.enabled);
		Assert.False(barrel.GetComponent<Collider>().enabled);
		Assert.True(barrel.GetComponent<Rigidbody>().velocity.x > 0);
		Assert.NotNull(GameObject.Find("breakParticles(Clone)"));
		// The bomb object survives and shows its broken sprite next to its explosion clone.
		Assert.True(bomb);
		Assert.Equal(bomb.broken, bomb.spriteRenderer.sprite);
		Assert.NotNull(GameObject.Find(bomb.explosion.name + "(Clone)"));
		// ResetBarrel restores life 1, the whole sprite, the light and the collider.
		barrel.ResetBarrel();
		Assert.Equal(1, barrel.life);
		Assert.Equal(barrel.okSprite, barrel.spriteRenderer.sprite);
		Assert.True(barrel.lightSource.enabled && barrel.GetComponent<Collider>().enabled);
	}
}
