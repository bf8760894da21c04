/*
 * Exercises the player's weapons in a built level. Rig creates a floor and a player whose setup
 * callback wires each weapon's masks, origins and projectile prefabs. Each fact then sets the
 * player's static ownership and ammo fields, draws a slot, fires with simulated input and reads
 * back the results. Dummy targets log every damage message as a kind-and-amount string and sum the
 * amounts, so assertions can compare exact hit lists. Upgrade levels are switched between shots on
 * the upgrades manager, and Count finds spawned clones by name prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using P = SCRIPT_PLAYER_SYSTEM;

// A target as a level holds one for a weapon test: it records what the weapons send it.
public class Dummy : MonoBehaviour
{
	/// <summary>
	/// Each message is logged as kind and amount, such as ApplyDamage 3, in arrival order.
	/// </summary>
	public List<string> got = new List<string>();
	/// <summary>
	/// damage is the running total and last the latest amount. Freeze amounts are logged but
	/// counted in neither.
	/// </summary>
	public float damage, last;

	void Record(string kind, float d)
	{
		last = d;
		got.Add(kind + " " + d);
		damage += d;
	}

	/// <summary>
	/// Weapons reach these private methods by message name, so each name must match the message
	/// sent.
	/// </summary>
	void ApplyDamage(float d) { Record("ApplyDamage", d); }
	void ApplyExplosiveDamage(float d) { Record("ApplyExplosiveDamage", d); }
	void ApplyBurnDamage(float d) { Record("ApplyBurnDamage", d); }
	void ApplyFreeze(float d) { got.Add("ApplyFreeze " + d); }
}

public class WeaponTests : World
{
	/// <summary>
	/// The layer that holds the player's body.
	/// </summary>
	protected const int PlayerLayer = 8;
	/// <summary>
	/// Every layer except 8 and 2: 1&lt;&lt;8 is 256 and 1&lt;&lt;2 is 4, and the complement of 260
	/// clears just those bits. Rays therefore pass through the player and through projectiles,
	/// which Projectile puts on layer 2.
	/// </summary>
	protected const int Shots = ~(1 << PlayerLayer | 1 << 2);
	protected SCRIPT_PLAYER_SYSTEM player;
	protected SCRIPT_WEAPON_SWITCH sw;
	protected SCRIPT_MANAGER_UPGRADES up;

	// The player in a level, past the entry screen, its weapons set up by `setup`; the player's own
	// body is on a layer the weapons' masks leave out, as in the game.
	protected void Rig(Action<SCRIPT_WEAPON_SWITCH> setup = null)
	{
		Host.SceneBuilder("DUNGEONS_LEVEL_1", () => Rigs.Floor());
		player = Rigs.Player(setup: root =>
		{
			// Puts the player's root on the layer the Shots mask leaves out, so its own shots pass
			// through it.
			root.layer = PlayerLayer;
			root.GetComponentInChildren<SCRIPT_BLOOD_MANAGER>(true).name = "BLOODMANAGER";
			setup?.Invoke(root.GetComponentInChildren<SCRIPT_WEAPON_SWITCH>(true));
		});
		sw = player.GetComponentInChildren<SCRIPT_WEAPON_SWITCH>(true);
		up = player.GetComponent<SCRIPT_MANAGER_UPGRADES>();
		// Clearing entering skips the entry screen that Enter waits out in the settings facts, so
		// weapons answer input at once.
		P.entering = false;
		Host.Step();
	}

	protected string[] Messages()
	{
		// Includes inactive texts, so pickup messages can be found whether or not they are
		// showing.
		return player.infoBox.GetComponentsInChildren<UnityEngine.UI.Text>(true).Select(t => t.text).ToArray();
	}

	// A pickup as a level holds it: a trigger with its script, `at` the player's feet by default.
	protected static T Pickup<T>(Vector3? at = null, Action<T> setup = null) where T : Component
	{
		// The object is named after the script type, and its trigger is what the player touches.
		// The default (0,1,0) is at the player's feet at the origin.
		return Host.Make<T>(typeof(T).Name, p =>
		{
			p.transform.position = at ?? new Vector3(0, 1, 0);
			p.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			setup?.Invoke(p);
		});
	}

	// A projectile prefab: a body with a small trigger (a sphere, or `shape`) and its script.
	protected static Rigidbody Projectile<T>(string name, Action<T> setup = null, Type shape = null, bool gravity = true) where T : Component
	{
		// Weapons spawn copies of this template, and Unity names copies with (Clone), which is the
		// name Count searches for.
		GameObject g = Host.Prefab(name);
		g.layer = 2; // rays pass through projectiles
		var rb = g.AddComponent<Rigidbody>();
		rb.useGravity = gravity;
		var c = (Collider)g.AddComponent(shape ?? typeof(SphereCollider));
		c.isTrigger = true;
		if (c is SphereCollider sc)
			sc.radius = 0.2f;
		if (c is CapsuleCollider cc)
		{
			cc.radius = 0.2f;
			cc.height = 0.4f;
		}
		if (c is BoxCollider bc)
			bc.size = new Vector3(0.2f, 0.2f, 0.2f);
		// Passing Rigidbody as T gives a bare body with no script, for weapons whose projectile
		// needs none.
		if (typeof(T) != typeof(Rigidbody))
		{
			T script = g.AddComponent<T>();
			Host.Fill(script);
			setup?.Invoke(script);
		}
		return rb;
	}

	/// <summary>
	/// A child of the switch, 0.6 units ahead by default, used as the point where flares and
	/// projectiles start.
	/// </summary>
	protected static Transform Origin(SCRIPT_WEAPON_SWITCH s, float ahead = 0.6f)
	{
		GameObject o = Rigs.Child(s.gameObject, "origin");
		o.transform.localPosition = new Vector3(0, 0, ahead);
		return o.transform;
	}

	protected static T W<T>(SCRIPT_WEAPON_SWITCH s) where T : Component
	{
		// Includes inactive objects, since the weapons in slots not drawn are inactive.
		return s.GetComponentInChildren<T>(true);
	}

	// Selects a slot as the switch does and waits out the draw.
	protected void Draw(int slot, float wait = 0.3f)
	{
		// Sets the static slot first and then calls setSelectedWeapon, as the switch does. The 0.3
		// s default outlasts the draw; the pistol fact shows a shot at 0.1 s is ignored.
		SCRIPT_WEAPON_SWITCH.selectedWeapon = slot;
		sw.setSelectedWeapon();
		Host.Seconds(wait);
	}

	protected static void Shoot(float seconds = 0.5f)
	{
		// Held for one frame and then released, making a single click. The trailing wait lets the
		// shot and its effects finish.
		Host.Hold(KeyCode.Mouse0);
		Host.Step();
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(seconds);
	}

	// Held in place unless `pushable`, so later shots still meet it.
	protected static Dummy Target(Vector3 at, string tag = "Enemy", bool pushable = false)
	{
		var g = new GameObject("Target");
		g.tag = tag;
		g.transform.position = at;
		g.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		var rb = g.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.isKinematic = !pushable;
		return g.AddComponent<Dummy>();
	}

	protected static GameObject Wall(Vector3 at, string tag = "Map", Vector3? size = null)
	{
		var g = new GameObject("Wall");
		g.tag = tag;
		g.transform.position = at;
		// By default it is 4x4 wide and 0.5 deep along z, so it blocks anything travelling
		// forward.
		g.AddComponent<BoxCollider>().size = size ?? new Vector3(4, 4, 0.5f);
		return g;
	}

	protected static int Count(string name)
	{
		// Counts transforms whose names start with the text. FindObjectsOfType skips inactive
		// objects, so prefab templates only count when active.
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith(name));
	}

	[Fact]
	public void WEAPON_1_switch_weapons()
	{
		// Ownership of pistol and shotgun and a saved active slot of 2 are restored when the level
		// loads.
		FileBasedPrefs.SetInt("GotPistol", 1);
		FileBasedPrefs.SetInt("GotShotgun", 1);
		FileBasedPrefs.SetInt("Active Weapon", 2);
		Rig();
		Host.Seconds(0.3f);
		Assert.Equal(2, SCRIPT_WEAPON_SWITCH.selectedWeapon); // restored on the level's load
		Assert.True(sw.pistol.activeSelf);
		sw.audioSource.oneShots.Clear();
		// The next owned slot after the pistol (2) is the shotgun (4), so slot 3 is skipped. Only
		// the shotgun child stays active, the bar shows with its timer near 1 s, and the switch
		// sound plays once.
		Host.Press(KeyCode.RightBracket);
		Host.Step();
		Assert.Equal(4, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.Equal(new[] { "shotgun" }, sw.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		Assert.True(sw.weaponBar.activeSelf);
		Assert.InRange(sw.visibilityTimer, 0.9f, 1f);
		Assert.Equal(new[] { sw.weaponSwitchSound }, sw.audioSource.oneShots);
		Host.Press(KeyCode.Alpha7); // no SMG
		Host.Hold(KeyCode.E);
		Host.Step();
		Host.Press(KeyCode.RightBracket); // while holding Use
		Assert.Equal(4, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.True(sw.shotgun.activeSelf);
		// Still one sound: neither the missing SMG key nor the bracket pressed while holding Use
		// caused a switch.
		Assert.Single(sw.audioSource.oneShots);
		// After 1.2 s the bar's timer has run out and the bar hides.
		Host.Seconds(1.2f);
		Assert.False(sw.weaponBar.activeSelf);
	}

	[Fact]
	public void WEAPON_6_pistol_shot_hits_what_is_ahead_and_a_wall_stops_it()
	{
		Rig(s =>
		{
			var pistol = W<SCRIPT_WEAPON_PISTOL>(s);
			pistol.layermask = Shots;
			pistol.flareOrigin = Origin(s);
			pistol.flareProjectile = Projectile<Rigidbody>("flare");
			// EMPTY_COLOR is given a value so the empty-slot marking can be checked at the end.
			s.EMPTY_COLOR = Color.red;
		});
		P.gotPistol = 1;
		P.pistolAmmo = 5;
		Dummy enemy = Target(new Vector3(0, 1, 10), pushable: true);
		SCRIPT_WEAPON_SWITCH.selectedWeapon = 2;
		sw.setSelectedWeapon();
		Shoot(0.1f); // while drawing
		Assert.Equal(5, P.pistolAmmo);
		Host.Seconds(0.3f);
		// A hit deals 3. Because this target is pushable, it is knocked forward along z.
		Shoot();
		Assert.Equal(4, P.pistolAmmo);
		Assert.Equal(new[] { "ApplyDamage 3" }, enemy.got);
		Assert.True(enemy.GetComponent<Rigidbody>().velocity.z > 0);
		// A wall halfway between still spends a round, but the enemy gets no new message.
		GameObject wall = Wall(new Vector3(0, 1, 5));
		Shoot();
		Assert.Equal(3, P.pistolAmmo);
		Assert.Single(enemy.got);
		UnityEngine.Object.Destroy(wall);
		Host.Step();
		// Upgrade 1 spends two rounds (3 to 1). The hit is ApplyDamage 8 or 9 or
		// ApplyExplosiveDamage 10 or 11, as the pattern allows.
		up.pistolUpgrade = 1;
		Shoot();
		Assert.Equal(1, P.pistolAmmo);
		Assert.Matches("^(ApplyDamage [89]|ApplyExplosiveDamage 1[01])$", enemy.got[1]);
		// Upgrade 2 spends the last round and leaves one flare clone, with no new hit on the
		// enemy.
		up.pistolUpgrade = 2;
		Shoot();
		Assert.Equal(0, P.pistolAmmo);
		Assert.Equal(1, Count("flare(Clone)"));
		Assert.Equal(2, enemy.got.Count);
		// With this option on, firing empty spends nothing and marks the pistol's slot image in
		// EMPTY_COLOR.
		FileBasedPrefs.SetInt("ToggleChangeWeaponOnEmpty", 1);
		Shoot();
		Assert.Equal(0, P.pistolAmmo);
		Assert.Equal(Color.red, sw.weaponImages[2].color); // findNextWeapon marked it empty
	}

	[Fact]
	public void WEAPON_2_pick_up_a_weapon()
	{
		Rig();
		// 10 shells of a 40 maximum.
		P.shotgunAmmo = 10;
		P.shotgunAmmoMax = 40;
		// The first shotgun pickup grants the weapon, switches to slot 4, plays the pickup sound
		// and shows its message.
		Pickup<SCRIPT_PICKUP_SHOTGUN>();
		Host.Step(2);
		Assert.Equal(1, P.gotShotgun);
		Assert.Equal(4, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.True(sw.shotgun.activeSelf);
		Assert.False(sw.dagger.activeSelf);
		Assert.Contains(player.weaponPickup, player.soundSource.oneShots);
		Assert.Contains(LocalizationText.GetText("lblPickupShotgun"), Messages());
		// A second pickup gives only ammo: 3 shells, shown as (3).
		Pickup<SCRIPT_PICKUP_SHOTGUN>();
		Host.Step(2);
		Assert.Equal(13, P.shotgunAmmo);
		Assert.Contains(LocalizationText.GetText("lblPickupShotgunAmmo") + "(3).", Messages());
		P.shotgunAmmo = 40;
		// At the 40 maximum the pickup stays in the scene and the ammo is unchanged.
		var full = Pickup<SCRIPT_PICKUP_SHOTGUN>();
		Host.Step(2);
		Assert.True(full);
		Assert.Equal(40, P.shotgunAmmo);
		Pickup<SCRIPT_PICKUP_SMG>(); // the SMG shows its own model
		Host.Step(2);
		Assert.Equal(6, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.True(sw.smg.activeSelf);
		Assert.False(sw.shotgun.activeSelf);
		var proxy = Pickup<SCRIPT_DYNAMITE_PROXY>(); // a stick an enemy dropped, armed after 1 s
		// Its trigger is off, so touch cannot take it. It is still expected to be gone after 1.2
		// s, having given the dynamite and switched to slot 8.
		proxy.GetComponent<BoxCollider>().enabled = false;
		Host.Seconds(1.2f);
		Assert.False(proxy);
		Assert.Equal(1, P.gotDynamite);
		Assert.Equal(8, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.True(sw.dynamite.activeSelf);
	}

	[Fact]
	public void WEAPON_3_walk_into_an_ammo_pickup()
	{
		// The perk raises the box's 10 rounds to 12: 10 + 12 = 22, and the message shows (12).
		FileBasedPrefs.SetInt("Perk_LeadCollector", 1);
		Rig();
		P.pistolAmmo = 10;
		P.pistolAmmoMax = 50;
		var box = Pickup<SCRIPT_AMMO_PISTOL>(new Vector3(0, 1, 2), a => a.ammoValue = 10);
		// A second of walking forward carries the player past z 1 and into the box at z 2.
		Host.Hold(KeyCode.W);
		Host.Seconds(1);
		Host.Release(KeyCode.W);
		Host.Step();
		Assert.True(player.transform.position.z > 1);
		Assert.False(box);
		Assert.Equal(22, P.pistolAmmo);
		Assert.Contains(LocalizationText.GetText("lblPickupPistolAmmo") + "(12).", Messages());
		// At the 50 maximum the box ahead is walked into but kept.
		P.pistolAmmo = 50;
		var kept = Pickup<SCRIPT_AMMO_PISTOL>(player.transform.position + Vector3.forward, a => a.ammoValue = 10);
		Host.Hold(KeyCode.W);
		Host.Seconds(0.5f);
		Host.Release(KeyCode.W);
		Host.Step();
		Assert.True(kept);
		Assert.Equal(50, P.pistolAmmo);
		P.gotCrossbow = 1;
		P.crossbowAmmo = 0;
		Draw(10);
		var crossbow = W<SCRIPT_WEAPON_CROSSBOW>(sw);
		// An empty clip, so the bolt pickup can be seen loading it.
		crossbow.currentAmmo = 0;
		var bolts = Pickup<SCRIPT_AMMO_CROSSBOW>(player.transform.position, a => a.ammoValue = 5);
		Host.Seconds(0.5f);
		Assert.True(bolts); // ignored in its first second
		Host.Seconds(0.7f);
		bolts.transform.position += Vector3.up * 10; // step off and on again
		Host.Step(2);
		bolts.transform.position = player.transform.position;
		Host.Step(2);
		// Taken on the second entry: 5 bolts in reserve and one loaded into the empty clip.
		Assert.False(bolts);
		Assert.Equal(5, P.crossbowAmmo);
		Assert.Equal(1, crossbow.currentAmmo); // reloaded
	}

	[Fact]
	public void WEAPON_12_dynamite_explodes_on_an_enemy_and_by_its_fuse()
	{
		Rig(s =>
		{
			var d = W<SCRIPT_WEAPON_DYNAMITE>(s);
			d.projectileOrigin = Origin(s);
			// Each stick carries a boom template as its explosion.
			d.projectile = Projectile<SCRIPT_PROJECTILE_DYNAMITE>("stick", p => p.explosionAir = Host.Prefab("boom"));
		});
		P.gotDynamite = 1;
		P.dynamiteAmmo = 2;
		// One enemy straight ahead at z 2, and one at x 2.5 behind a wall tagged Wall at x 1.5.
		// The blast must not reach through the wall.
		Dummy enemy = Target(new Vector3(0, 1, 2));
		Dummy behindWall = Target(new Vector3(2.5f, 1, 1.5f));
		Wall(new Vector3(1.5f, 1, 1.5f), "Wall", new Vector3(0.5f, 4, 4));
		Draw(8);
		// The stick meets the enemy and explodes within a second: one boom, no stick left, and one
		// explosive hit of 0.5 to 3.
		Shoot(1);
		Assert.Empty(behindWall.got);
		Assert.Equal(1, P.dynamiteAmmo);
		Assert.Equal(1, Count("boom(Clone)"));
		Assert.Equal(0, Count("stick(Clone)"));
		Assert.Single(enemy.got);
		Assert.StartsWith("ApplyExplosiveDamage", enemy.got[0]);
		Assert.InRange(enemy.damage, 0.5f, 3f);
		// With the enemy gone, the next stick lies until its fuse runs out. It is still there
		// after 1 s and gone within 4 more, making two booms.
		UnityEngine.Object.Destroy(enemy.gameObject);
		Host.Seconds(1);
		Shoot(1);
		Assert.Equal(0, P.dynamiteAmmo);
		Assert.Equal(1, Count("stick(Clone)"));
		Host.Seconds(4);
		Assert.Equal(0, Count("stick(Clone)"));
		Assert.Equal(2, Count("boom(Clone)"));
	}

	[Fact]
	public void WEAPON_18_explosive_smg_bullet()
	{
		// Places an enemy at z 5 and a pushable crate tagged Projectiles at (1,1,4), then spawns
		// the bullet at (0,1,4) with a mask over all layers. A frame later the bullet is gone and
		// the crate is pushed toward +x, away from it. Both targets are destroyed so the next call
		// starts clean, and the enemy's log is returned.
		Dummy Blast()
		{
			Dummy enemy = Target(new Vector3(0, 1, 5));
			Rigidbody crate = Target(new Vector3(1, 1, 4), "Projectiles", true).GetComponent<Rigidbody>();
			Host.Make<OBJ_SMG_EXPLOSIVE_BULLET>("bullet", b =>
			{
				b.transform.position = new Vector3(0, 1, 4);
				b.layerMask = ~0;
				b.explosionSprites = Host.Prefab("blast");
			});
			Host.Step();
			Assert.Null(GameObject.Find("bullet"));
			Assert.True(crate.velocity.x > 0);
			UnityEngine.Object.Destroy(crate.gameObject);
			UnityEngine.Object.Destroy(enemy.gameObject);
			Host.Step();
			return enemy;
		}
		Dummy first = Blast();
		Assert.Equal(2, first.damage, 3);
		// UnlockedGuns doubles the blast's damage on the enemy from 2 to 4, still as one explosive
		// hit.
		FileBasedPrefs.SetInt("UnlockedGuns", 1);
		Dummy second = Blast();
		Assert.Equal(4, second.damage, 3);
		Assert.StartsWith("ApplyExplosiveDamage", second.got.Single());
	}

	[Fact]
	public void WEAPON_8_shotgun_pellets_and_slug()
	{
		Rig(s =>
		{
			W<SCRIPT_WEAPON_SHOTGUN>(s).layerMask = Shots;
			W<SCRIPT_WEAPON_SHOTGUN>(s).weapons = s.gameObject;
		});
		P.gotShotgun = 1;
		P.shotgunAmmo = 5;
		Dummy enemy = Target(new Vector3(0, 1, 5));
		Draw(4);
		Shoot(1.5f);
		Assert.Equal(4, P.shotgunAmmo);
		// A plain shot lands five pellets of 1 each on the enemy at z 5.
		Assert.Equal(Enumerable.Repeat("ApplyDamage 1", 5), enemy.got);
		Assert.True(P.shotgunCanShoot);
		// Upgrade 1 adds a single hit whose damage, the total minus the five pellet points, is 15
		// to 24.
		up.shotgunUpgrade = 1;
		Shoot(1.5f);
		Assert.Equal(3, P.shotgunAmmo);
		Assert.Equal(6, enemy.got.Count);
		Assert.InRange(enemy.damage - 5, 15, 24);
		up.shotgunUpgrade = 2;
		Shoot(1.5f);
		Assert.Equal(2, P.shotgunAmmo);
		// Upgrade 2 leaves spreadFactor at 0.15.
		Assert.Equal(0.15f, W<SCRIPT_WEAPON_SHOTGUN>(sw).spreadFactor);
		// With no shells and shotgunCanShoot cleared, a click spends nothing and hits nothing.
		P.shotgunAmmo = 0;
		P.shotgunCanShoot = false;
		int before = enemy.got.Count;
		Shoot();
		Assert.Equal(0, P.shotgunAmmo);
		Assert.Equal(before, enemy.got.Count);
	}

	[Fact]
	public void WEAPON_9_super_shotgun()
	{
		Rig(s =>
		{
			var g = W<SCRIPT_WEAPON_SUPERSHOTGUN>(s);
			g.layerMask = Shots;
			g.origin = Origin(s);
			g.flakProjectile = Host.Prefab("flak");
		});
		P.gotSuperShotgun = 1;
		P.shotgunAmmo = 6;
		P.god = true; // still spends shells
		Dummy enemy = Target(new Vector3(0, 1, 2));
		Draw(5);
		// One press spends two shells and lands 10 hits on the enemy at z 2.
		Shoot(2);
		Assert.Equal(4, P.shotgunAmmo);
		Assert.Equal(10, enemy.got.Count);
		// With upgrade 1, one press spends the last four shells and adds 20 hits. An empty click
		// after that adds none.
		up.superShotgunUpgrade = 1;
		Shoot(2);
		Assert.Equal(0, P.shotgunAmmo);
		Assert.Equal(30, enemy.got.Count);
		Shoot(1);
		Assert.Equal(0, P.shotgunAmmo);
		Assert.Equal(30, enemy.got.Count);
		// With upgrade 2, two presses take 6 shells to 4 and leave two flak clones, with no new
		// hits on the enemy.
		player.GiveAmmoShotgun(6);
		up.superShotgunUpgrade = 2;
		Shoot(1);
		Shoot(1);
		Assert.Equal(4, P.shotgunAmmo);
		Assert.Equal(2, Count("flak(Clone)"));
		Host.Seconds(2);
		Assert.True(P.shotgunCanShoot);
		Assert.Equal(30, enemy.got.Count);
		// A flak pair that spends the last shells still reloads, so the next shells fire.
		P.shotgunAmmo = 2;
		Shoot(1);
		Shoot(2);
		player.GiveAmmoShotgun(2);
		Host.Step();
		Shoot(1);
		// Each flak press spends one shell: 2 to 0 over two presses, then 2 are given back and the
		// next press leaves 1.
		Assert.Equal(1, P.shotgunAmmo);
	}

	[Fact]
	public void WEAPON_14_crossbow_bolt_sticks_and_is_picked_up()
	{
		Rig(s =>
		{
			var c = W<SCRIPT_WEAPON_CROSSBOW>(s);
			c.projectileOrigin = Origin(s);
			// Bolts are box triggers without gravity, flagged as cast by the player.
			c.projectile = Projectile<SCRIPT_ARROW>("bolt", a => a.isCastedByPlayer = true, typeof(BoxCollider), false);
		});
		P.gotCrossbow = 1;
		P.crossbowAmmo = 5;
		GameObject wall = Wall(new Vector3(0, 1, 4));
		Draw(10);
		// The bolt flies to the wall at z 4 and sticks there with zero velocity.
		Shoot(0.1f);
		Assert.Equal(4, P.crossbowAmmo);
		Host.Seconds(1);
		var bolt = UnityEngine.Object.FindObjectOfType<SCRIPT_ARROW>();
		Assert.True(bolt.isStuck);
		Assert.Equal(Vector3.zero, bolt.GetComponent<Rigidbody>().velocity);
		Vector3 start = player.transform.position;
		// Standing on the bolt at once does not collect it. Returning a second later gives it back
		// (4 to 5) and removes it.
		player.transform.position = new Vector3(0, 1, 3); // over the bolt at once
		Host.Seconds(0.2f);
		Assert.Equal(4, P.crossbowAmmo);
		Assert.True(bolt);
		player.transform.position = start;
		Host.Seconds(1);
		player.transform.position = new Vector3(0, 1, 3); // again after its first second
		Host.Seconds(0.2f);
		Assert.Equal(5, P.crossbowAmmo);
		Assert.False(bolt);
		player.transform.position = start;
		UnityEngine.Object.Destroy(wall);
		// With the wall gone, a bolt hits an enemy at z 3 for 3.
		Dummy enemy = Target(new Vector3(0, 1, 3));
		Host.Step();
		Shoot(1);
		Assert.Equal(4, P.crossbowAmmo);
		Assert.Equal(new[] { "ApplyDamage 3" }, enemy.got);
		// Drawn with an empty clip, it refills during the draw and fires only once the draw ends.
		var crossbow = W<SCRIPT_WEAPON_CROSSBOW>(sw);
		crossbow.currentAmmo = 0;
		// Turning the crossbow off and on again runs its draw anew.
		crossbow.gameObject.SetActive(false);
		crossbow.gameObject.SetActive(true);
		Host.Seconds(0.2f);
		// A click 0.2 s into the draw does nothing. A later shot takes the reserve from 4 to 3.
		Shoot(0.1f);
		Assert.Equal(4, P.crossbowAmmo);
		Shoot(1);
		Assert.Equal(3, P.crossbowAmmo);
	}

	[Fact]
	public void WEAPON_15_flamethrower_fire_and_fuel()
	{
		Rig(s =>
		{
			var f = W<SCRIPT_FLAMETHROWER>(s);
			// Fire spawns 2 units ahead as a kinematic trigger sphere of radius 1.2.
			f.fireOrigin = Origin(s, 2);
			f.layermask = Shots;
			Rigidbody fire = Projectile<SCRIPT_FIRE>("fire");
			fire.isKinematic = true;
			fire.GetComponent<SphereCollider>().radius = 1.2f;
			f.fire = fire.gameObject;
		});
		P.gotFlamethrower = 1;
		P.fuelAmmo = 60;
		P.fuelAmmoMax = 75;
		// An enemy at z 3 and a crate tagged Decoration at (1,1,2), both within the flame's reach.
		Dummy enemy = Target(new Vector3(0, 1, 3));
		Dummy crate = Target(new Vector3(1, 1, 2), "Decoration");
		Draw(11);
		// Holding for a second burns 11 to 13 fuel out of 60.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(1);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		Assert.InRange(P.fuelAmmo, 47f, 49f);
		Assert.True(Count("fire(Clone)") > 0);
		// The enemy takes burn damage of 1 and never plain damage, while the decoration takes
		// ApplyDamage 2.
		Assert.StartsWith("ApplyBurnDamage 1", enemy.got[0]);
		Assert.Contains("ApplyDamage 2", crate.got);
		Assert.DoesNotContain(enemy.got, g => g.StartsWith("ApplyDamage"));
		// Every fire clone is gone after five seconds.
		Host.Seconds(5);
		Assert.Equal(0, Count("fire(Clone)"));
		int before = enemy.got.Count;
		// With upgrade 1, one click spends about one more fuel and adds exactly one burn of 2.
		up.flamerUpgrade = 1;
		Shoot();
		Assert.InRange(P.fuelAmmo, 46f, 48f);
		Assert.Equal("ApplyBurnDamage 2", enemy.got.Last());
		Assert.Equal(before + 1, enemy.got.Count);
		P.fuelAmmo = 30;
		// The pickup adds 20 to the 30 already held, giving 50 under the 75 maximum.
		Pickup<SCRIPT_FLAMETHROWER_PICKUP>(null, p => p.ammo = 20);
		Host.Step(2);
		Assert.Equal(50f, P.fuelAmmo);
		Assert.Contains(LocalizationText.GetText("lblPickupFuel") + "(20).", Messages());
	}

	[Fact]
	public void WEAPON_17_chain_reactor()
	{
		Rig(s =>
		{
			var r = W<SCRIPT_WEAPON_REACTOR>(s);
			r.projectileOrigin = Origin(s);
			// The ball's own projectile field points back at its template, and after the hit five
			// objects named ball exist.
			Rigidbody ball = Projectile<SCRIPT_PROJECTILE_REACTOR>("ball", b => b.explosion = Host.Prefab("blast"), typeof(CapsuleCollider), false);
			ball.GetComponent<SCRIPT_PROJECTILE_REACTOR>().projectile = ball;
			r.projectile = ball;
		});
		P.gotChainReactor = 1;
		P.chainReactorAmmo = 2;
		Dummy enemy = Target(new Vector3(0, 1, 8));
		SCRIPT_WEAPON_SWITCH.selectedWeapon = 13;
		sw.setSelectedWeapon();
		Shoot(0.1f); // while drawing
		Assert.Equal(0, Count("ball"));
		Host.Seconds(0.3f);
		Assert.True(P.chainReactorCanShoot);
		// A click clears chainReactorCanShoot at once, but the ball appears only 0.2 to 0.45 s
		// later, when the ammo is spent.
		Host.Hold(KeyCode.Mouse0);
		Host.Step();
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.2f);
		Assert.False(P.chainReactorCanShoot);
		// railgunCanShoot is still true after the reactor's shot.
		Assert.True(P.railgunCanShoot);
		Assert.Equal(0, Count("ball"));
		Host.Seconds(0.25f);
		Assert.Equal(1, P.chainReactorAmmo);
		Assert.Equal(1, Count("ball"));
		Host.Seconds(1);
		// The ball hits the enemy at z 8 for 30 explosive damage, leaves one blast and five balls,
		// and the reactor can fire again.
		Assert.Equal(new[] { "ApplyExplosiveDamage 30" }, enemy.got);
		Assert.Equal(1, Count("blast"));
		Assert.Equal(5, Count("ball"));
		Assert.True(P.chainReactorCanShoot);
	}

	[Fact]
	public void WEAPON_13_rocket_launcher()
	{
		Rig(s =>
		{
			var r = W<SCRIPT_WEAPON_ROCKETLAUNCHER>(s);
			r.layermask = Shots;
			r.projectileOrigin = Origin(s);
			r.projectile = Projectile<Rigidbody>("rocket", gravity: false);
			r.projectileUpgrade1 = Projectile<SCRIPT_ROCKET_SEEKER>("seeker", gravity: false);
			r.explosion = Host.Prefab("boom");
		});
		P.gotRocketLauncher = 1;
		P.rocketlauncherAmmo = 3;
		Dummy enemy = Target(new Vector3(0, 1, 10));
		enemy.gameObject.AddComponent<SpriteRenderer>();
		Draw(9);
		// A plain rocket spends one and leaves a rocket clone, but no hit is logged.
		Shoot(1);
		Assert.Equal(2, P.rocketlauncherAmmo);
		Assert.Equal(1, Count("rocket(Clone)"));
		// With upgrade 1 the shot hits for 35 to 39 explosive damage and makes one boom.
		up.rocketLauncherUpgrade = 1;
		Shoot(1);
		Assert.Equal(1, P.rocketlauncherAmmo);
		Assert.Matches("^ApplyExplosiveDamage 3[5-9]$", enemy.got.Single());
		Assert.Equal(1, Count("boom(Clone)"));
		// The enemy moves 4 units aside before upgrade 2's shot, so a seeker past x 0.5 half a
		// second later shows it turning.
		enemy.transform.position = new Vector3(4, 1, 10);
		up.rocketLauncherUpgrade = 2;
		Shoot(0.5f);
		Assert.Equal(0, P.rocketlauncherAmmo);
		Transform seeker = GameObject.Find("seeker(Clone)").transform;
		Assert.True(seeker.position.x > 0.5f); // turned to the enemy
		// Firing empty adds no projectile: one seeker and one rocket clone remain.
		Shoot(1);
		Assert.Equal(0, P.rocketlauncherAmmo);
		Assert.Equal(1, Count("seeker(Clone)"));
		Assert.Equal(1, Count("rocket(Clone)"));
	}

	[Fact]
	public void WEAPON_16_railgun_pierces_a_line_of_enemies()
	{
		Rig(s =>
		{
			W<SCRIPT_WEAPON_RAILGUN>(s).layermask = Shots;
			var l = W<SCRIPT_WEAPON_LASERGUN>(s);
			l.projectileOrigin = Origin(s);
			// At upgrade 0 a shot spends one cell and spawns a laser clone.
			l.projectile = Projectile<Rigidbody>("laser", gravity: false);
		});
		P.gotRailgun = 1;
		P.railgunAmmo = 10;
		Draw(12);
		Shoot(0.5f);
		Assert.Equal(9, P.railgunAmmo);
		Assert.Equal(1, Count("laser(Clone)"));
		// Upgrade 1 enables the railgun component in place of the lasergun.
		up.laserUpgrade = 1;
		Host.Seconds(0.5f);
		Assert.True(W<SCRIPT_WEAPON_RAILGUN>(sw).enabled);
		Assert.False(W<SCRIPT_WEAPON_LASERGUN>(sw).enabled);
		P.railgunAmmo = 10;
		Dummy[] line = { Target(new Vector3(0, 1, 5)), Target(new Vector3(0, 1, 7)), Target(new Vector3(0, 1, 9)) };
		// A rail shot spends 7 (10 to 3) and pierces all three enemies, each later one taking 5
		// less: first, first - 5, first - 10.
		Shoot(0.5f);
		Assert.Equal(3, P.railgunAmmo);
		float first = line[0].damage;
		Assert.InRange(first, 50, 59);
		Assert.Equal(new[] { first - 5, first - 10 }, new[] { line[1].damage, line[2].damage });
		// A wall in front takes the shot, and the first enemy gets nothing new.
		GameObject wall = Wall(new Vector3(0, 1, 4));
		Shoot(0.5f);
		Assert.Equal(0, P.railgunAmmo); // 3 - 7, held at 0 by the player
		Assert.Equal(1, line[0].got.Count);
		UnityEngine.Object.Destroy(wall);
		Host.Step();
		// With no cells left, no shot follows.
		Shoot(0.5f);
		Assert.Equal(0, P.railgunAmmo);
		Assert.Equal(1, line[0].got.Count);
	}

	[Fact]
	public void WEAPON_4_dagger_stab_and_throw()
	{
		Rig(s =>
		{
			var d = W<SCRIPT_WEAPON_DAGGER>(s);
			d.layermask = Shots;
			d.weapons = s.gameObject;
			// Six blank sprites for each of the four animations.
			d.spriteStab = d.spriteThrow = d.spriteRetrieve = d.spriteChargeThrow = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
			d.projectileOrigin = Origin(s);
			d.projectile = Projectile<SCRIPT_DAGGER>("thrown", x => x.magicParticle = Host.Prefab("magic"), typeof(BoxCollider), false);
		});
		// At strength 4 a stab is expected to deal 5.
		P.strength = 4;
		var dagger = W<SCRIPT_WEAPON_DAGGER>(sw);
		Dummy enemy = Target(new Vector3(0, 1, 2));
		Draw(0);
		Shoot();
		Assert.Equal(new[] { "ApplyDamage 5" }, enemy.got);
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.5f);
		Assert.Single(enemy.got); // released between a stab and a throw
		Assert.Equal(0, Count("thrown"));
		// The throw passes through the enemy and ends on the wall, its second contact.
		Wall(new Vector3(0, 1, 4));
		// A 0.6 s hold throws the dagger, and canAttack stays off while it is out. Two seconds
		// later it is gone, the enemy has one more hit, one magic effect exists and the instance
		// reference is cleared.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.6f);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		Assert.Equal(1, Count("thrown(Clone)"));
		Assert.False(dagger.canAttack);
		Host.Seconds(2);
		Assert.Equal(0, Count("thrown(Clone)"));
		Assert.Equal(2, enemy.got.Count);
		Assert.Equal(1, Count("magic(Clone)"));
		Assert.Null(dagger.instancedDagger);
		Assert.True(dagger.canAttack);
	}

	[Fact]
	public void WEAPON_5_axe_sweep()
	{
		Rig(s => W<SCRIPT_WEAPON_AXE>(s).layermask = Shots);
		P.strength = 4;
		P.health = 50;
		P.mana = 0;
		P.maxMana = 100;
		var axe = W<SCRIPT_WEAPON_AXE>(sw);
		// An enemy 1.5 ahead is within reach. A sweep hits it at least five times for 3 each and
		// counts one consecutive hit.
		Dummy enemy = Target(new Vector3(0, 1, 1.5f));
		Draw(1, 1.5f);
		Shoot(1.5f);
		Assert.True(enemy.got.Count >= 5);
		Assert.All(enemy.got, g => Assert.Equal("ApplyDamage 3", g));
		Assert.Equal(1, axe.consecutiveHits);
		// At 3 ahead it is out of reach: no hits, and the consecutive count drops to 0.
		enemy.transform.position = new Vector3(0, 1, 3);
		int n = enemy.got.Count;
		Shoot(1.5f);
		Assert.Equal(n, enemy.got.Count);
		Assert.Equal(0, axe.consecutiveHits);
		// Upgrade 1 extends the reach to 4 and heals 0.5 health per hit, starting from 50.
		up.axeUpgrade = 1;
		Shoot(1.5f);
		Assert.Equal(4, axe.MaxDistance);
		int healed = enemy.got.Count - n;
		Assert.True(healed > 0);
		Assert.Equal(50 + 0.5f * healed, P.health);
		// Upgrade 2 raises each hit to 4 and gives 0.5 mana per hit, starting from 0.
		up.axeUpgrade = 2;
		n = enemy.got.Count;
		Shoot(1.5f);
		Assert.True(enemy.got.Count > n);
		Assert.All(enemy.got.Skip(n), g => Assert.Equal("ApplyDamage 4", g));
		Assert.Equal(0.5f * (enemy.got.Count - n), P.mana);
	}

	[Fact]
	public void WEAPON_10_smg_single_akimbo_and_nails()
	{
		SCRIPT_WEAPON_SMG smg = null;
		SCRIPT_WEAPON_SMG_AKIMBO akimbo = null;
		Rig(s =>
		{
			// The slot's own SMG script is turned off and replaced by a single child and an akimbo
			// child with their own scripts. SCRIPT_SMG_UPGRADE switches between them.
			GameObject slot = s.smg;
			slot.GetComponent<SCRIPT_WEAPON_SMG>().enabled = false;
			GameObject single = Rigs.Child(slot, "single");
			GameObject two = Rigs.Child(slot, "akimbo");
			two.SetActive(false);
			foreach (GameObject g in new[] { single, two })
			{
				g.AddComponent<SpriteRenderer>();
				g.AddComponent<AudioSource>();
			}
			smg = single.AddComponent<SCRIPT_WEAPON_SMG>();
			akimbo = two.AddComponent<SCRIPT_WEAPON_SMG_AKIMBO>();
			var u = slot.AddComponent<SCRIPT_SMG_UPGRADE>();
			u.smgSingle = single;
			u.smgAkimbo = two;
			foreach (Component c in new Component[] { smg, akimbo, u })
				Host.Fill(c, createScripts: true);
			smg.layermask = akimbo.layermask = Shots;
			smg.nailsOrigin = Origin(s);
			// The nail's own particle system (playOnAwake) is its emitter: its particles land where its ray does.
			smg.projectileNails = Projectile<SCRIPT_NAIL_DAMAGE>("nail", n => n.emitter = n.gameObject.AddComponent<ParticleSystem>(), gravity: false).gameObject;
		});
		P.gotSMG = 1;
		P.smgAmmo = 30;
		Dummy enemy = Target(new Vector3(0, 1, 8));
		Draw(6);
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.5f);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		// Held for half a second, the single SMG fires at least three rounds, and each round is
		// one hit of 3.
		int spent = 30 - P.smgAmmo;
		Assert.True(spent >= 3);
		Assert.Equal(Enumerable.Repeat("ApplyDamage 3", spent), enemy.got);
		// Upgrade 1 shows the akimbo child. Its bursts spend an even number of rounds, each a hit
		// of 3 or 4, with one shell particle per round.
		up.smgUpgrade = 1;
		Host.Seconds(0.3f);
		Assert.True(akimbo.gameObject.activeSelf);
		Assert.False(smg.gameObject.activeSelf);
		int ammo = P.smgAmmo, hits = enemy.got.Count;
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		int burst = ammo - P.smgAmmo;
		Assert.True(burst >= 2 && burst % 2 == 0);
		Assert.Equal(burst, enemy.got.Count - hits);
		Assert.All(enemy.got.Skip(hits), g => Assert.Matches("^ApplyDamage [34]$", g));
		Assert.Equal(burst, Count("shellParticle(Clone)"));
		// In god mode a burst ends after its first shot, spends nothing, and the next one follows.
		P.god = true;
		ammo = P.smgAmmo;
		hits = enemy.got.Count;
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		P.god = false;
		Assert.Equal(ammo, P.smgAmmo);
		Assert.True(enemy.got.Count - hits >= 2);
		// Upgrade 2 brings back the single SMG firing nails: one nail clone per round, each a hit
		// of 3.
		up.smgUpgrade = 2;
		Host.Seconds(0.3f);
		Assert.True(smg.gameObject.activeSelf);
		ammo = P.smgAmmo;
		hits = enemy.got.Count;
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.3f);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		Assert.True(P.smgAmmo < ammo);
		Assert.Equal(ammo - P.smgAmmo, Count("nail(Clone)"));
		Assert.Equal(Enumerable.Repeat("ApplyDamage 3", ammo - P.smgAmmo), enemy.got.Skip(hits));
	}

	[Fact]
	public void WEAPON_7_wand_shot_rail_beam_and_frost()
	{
		Rig(s =>
		{
			var w = W<SCRIPT_WEAPON_WAND>(s);
			w.layermask = Shots;
			w.projectileOrigin = Origin(s);
			w.projectile = Projectile<SCRIPT_PROJECTILE>("orb", o => o.isCastedByPlayer = true, gravity: false);
		});
		P.gotWand = 1;
		P.mana = 20;
		P.maxMana = 100;
		// With these values a plain shot is expected to cost 1 mana, 20 to 19.
		P.manaDrain = 1;
		Dummy[] line = { Target(new Vector3(0, 1, 5)), Target(new Vector3(0, 1, 7)) };
		Draw(3);
		// A wall at z 4 stops the first orb before the enemies at 5 and 7 and leaves one bullet
		// hole.
		GameObject wall = Wall(new Vector3(0, 1, 4));
		Shoot();
		Assert.Equal(19f, P.mana);
		Assert.Equal(1, Count("orb(Clone)"));
		Host.Seconds(1);
		Assert.Equal(0, Count("orb(Clone)")); // the wall stopped it
		Assert.Equal(1, Count("bulletHole(Clone)"));
		Assert.Empty(line[0].got);
		UnityEngine.Object.Destroy(wall);
		// Two seconds held fires a beam that costs 3.3 to 3.5 mana and pierces both enemies, the
		// second taking 5 less.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(2);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(1);
		Assert.InRange(P.mana, 19 - 3.5f, 19 - 3.3f);
		float first = line[0].damage;
		Assert.InRange(first, 30, 39);
		Assert.Equal(first - 5, line[1].damage);
		Assert.Equal(0, Count("orb(Clone)"));
		float mana = P.mana;
		// A 0.6 s hold releases an orb that costs 1 mana, hits only the first enemy and deals 1.5
		// plus twice the charge.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.6f);
		float charge = W<SCRIPT_WEAPON_WAND>(sw).loading;
		Assert.True(charge > 0);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(1.5f);
		Assert.Equal(mana - 1, P.mana);
		Assert.Equal(2, line[0].got.Count);
		Assert.Equal(1.5f + charge * 2, line[0].last, 4); // the orb, raised by the charge
		Assert.Single(line[1].got);
		Assert.Equal(0, Count("orb(Clone)"));
		// The next full charge costs only its own charge.
		mana = P.mana;
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(2);
		Host.Release(KeyCode.Mouse0);
		Host.Seconds(1);
		Assert.InRange(P.mana, mana - 3.5f, mana - 3.3f);
		// With no mana the click spends nothing and adds no orb or hit.
		P.mana = 0;
		Shoot();
		Assert.Equal(0f, P.mana);
		Assert.Equal(3, line[0].got.Count);
		Assert.Equal(0, Count("orb(Clone)"));
		P.mana = 20;
		P.wandCanShoot = true;
		// Upgrade 1 drains mana while held, and after release lightDamage is back at 0.1.
		up.staffUpgrade = 1;
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(1);
		Assert.InRange(line[0].last, 0.505f, 0.515f); // risen from 0.1 by 0.01 a frame
		Assert.True(P.mana < 20);
		Host.Release(KeyCode.Mouse0);
		Host.Step(2);
		Assert.Equal(0.1f, W<SCRIPT_WEAPON_WAND>(sw).lightDamage);
		P.mana = 20;
		// Upgrade 2's shot costs 5 mana and sends freeze 4, then damage 20, to the first enemy.
		up.staffUpgrade = 2;
		int n = line[0].got.Count;
		Shoot(2);
		Assert.Equal(15f, P.mana);
		Assert.Equal(new[] { "ApplyFreeze 4", "ApplyDamage 20" }, line[0].got.Skip(n));
	}

	[Fact]
	public void WEAPON_11_minigun_and_deployed_turret()
	{
		Rig(s =>
		{
			var m = W<SCRIPT_MINIGUN>(s);
			m.layermask = Shots;
			m.spawnOrigin = Origin(s);
			// The turret template sits on layer 2 with a trigger, so rays pass through it, and
			// keeps only 8 sprites per animation.
			GameObject turret = Host.Prefab("turret");
			turret.tag = "Turret";
			turret.layer = 2;
			turret.AddComponent<BoxCollider>().isTrigger = true;
			turret.AddComponent<AudioSource>();
			turret.AddComponent<SpriteRenderer>();
			turret.AddComponent<LineRenderer>();
			GameObject flash = Host.Prefab("flash", turret.transform);
			flash.AddComponent<Light>();
			flash.AddComponent<SCRIPT_MUZZLEFLASH>();
			var t = turret.AddComponent<SCRIPT_AUTOTURRET>();
			Host.Fill(t);
			t.spritesIdle = t.spritesIdle.Take(8).ToArray();
			t.spritesShooting = t.spritesShooting.Take(8).ToArray();
			t.layermask = Shots;
			m.turretToSpawn = turret;
		});
		P.gotMinigun = 1;
		P.smgAmmo = 50;
		Dummy enemy = Target(new Vector3(0, 1, 10));
		Draw(7);
		// The minigun spins up first: no hits after 0.4 s. After that each hit is 4 and costs one
		// round.
		Host.Hold(KeyCode.Mouse0);
		Host.Seconds(0.4f);
		Assert.Empty(enemy.got); // spinning up
		Host.Seconds(0.6f);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		Assert.NotEmpty(enemy.got);
		Assert.All(enemy.got, g => Assert.Equal("ApplyDamage 4", g));
		Assert.Equal(50 - enemy.got.Count, P.smgAmmo);
		UnityEngine.Object.Destroy(enemy.gameObject);
		Host.Seconds(1);
		// Upgrade 1 deploys the turret: the minigun is taken away, DeployedMinigun is saved as 1
		// and another slot is selected.
		up.minigunUpgrade = 1;
		Shoot();
		var turretNow = UnityEngine.Object.FindObjectOfType<SCRIPT_AUTOTURRET>();
		Assert.NotNull(turretNow);
		Assert.Equal(0, P.gotMinigun);
		Assert.Equal(1, FileBasedPrefs.GetInt("DeployedMinigun"));
		Assert.NotEqual(7, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.False(sw.minigun.activeSelf);
		// Built inactive so its fields are filled and its health set to 100 before its scripts
		// wake.
		GameObject monster = new GameObject("monster");
		monster.SetActive(false);
		monster.tag = "Enemy";
		monster.transform.position = turretNow.transform.position + turretNow.transform.forward * 10 + new Vector3(0, 0.3f, 0); // where its sweep looks
		monster.AddComponent<UnityEngine.AI.NavMeshAgent>();
		monster.AddComponent<Rigidbody>().isKinematic = true;
		monster.AddComponent<BoxCollider>();
		monster.AddComponent<AudioSource>();
		var skeleton = monster.AddComponent<SCRIPT_ENEMY>();
		Host.Fill(skeleton);
		skeleton.health = 100;
		monster.SetActive(true);
		// The turret draws the player's 3 SMG rounds, each hit taking 3, so the monster's health
		// ends on a multiple of 3 below 100. smgCanShoot is off once the rounds are gone.
		P.smgAmmo = 3;
		Host.Seconds(1);
		Assert.Equal(0, P.smgAmmo);
		Assert.InRange(skeleton.health, 91f, 97f); // 3 a hit; the spread can miss
		Assert.Equal(0f, (100 - skeleton.health) % 3);
		Assert.False(P.smgCanShoot);
		// A boss that it locks onto is let go once dead, so the turret stops spending the ammo.
		skeleton.SendMessage("ApplyDamage", 1000f);
		var boss = EnemyTests.Enemy<SCRIPT_ENEMY_EGYPT_BOSS_BODY>(turretNow.transform.position + turretNow.transform.forward * 5, e =>
		{
			UnityEngine.Object.DestroyImmediate(e.GetComponent<CapsuleCollider>());
			e.hitCollider = e.gameObject.AddComponent<BoxCollider>();
		});
		// Refilled to 50. The turret locks onto the boss within half a second, and once the boss
		// is killed the ammo stays unchanged for the next second.
		P.smgAmmo = 50;
		Host.Seconds(0.5f);
		Assert.Same(boss.transform, turretNow.target);
		boss.SendMessage("ApplyDamage", 10000f);
		Host.Seconds(0.5f);
		int ammo = P.smgAmmo;
		Host.Seconds(1);
		Assert.Equal(ammo, P.smgAmmo);
		// Use picks the turret back up: it is removed, the key is cleared, and the minigun is
		// returned and drawn along with its pickup message.
		Host.Press(KeyCode.E);
		Host.Step();
		Assert.False(turretNow);
		Assert.Equal(0, FileBasedPrefs.GetInt("DeployedMinigun"));
		Assert.Equal(1, P.gotMinigun);
		Assert.Equal(7, SCRIPT_WEAPON_SWITCH.selectedWeapon);
		Assert.Contains(LocalizationText.GetText("lblPickupMinigun"), Messages());
	}
}
