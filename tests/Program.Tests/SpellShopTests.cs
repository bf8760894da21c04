/*
 * Drives a fully built player rig through simulated input and frames to check what each spell
 * costs and does, and how the upgrade, spell and perk shops spend points. Each test first writes
 * save values, then calls Player, which builds the level and player and fills the spells and
 * player fields. Only after that do Enter, Mana and Cast act on that rig. Enemies are Probe
 * objects that log every message the spells send them. Player state is static and read straight
 * from SCRIPT_PLAYER_SYSTEM, so tests set mana or ammo directly between casts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// SPELL-1 … SPELL-10 and SHOP-1 … SHOP-3: the player rig with its eight spell objects in the
// spell switch's order, the spell, upgrade and perk managers, each job run from its start.
public class SpellShopTests : World
{
	/// <summary>
	/// The order is the spell switch's slot order: the tuple assignment in Player and every
	/// spells[i] index depend on it, so reordering one without the other swaps spells between
	/// slots.
	/// </summary>
	static readonly Type[] SpellTypes = { typeof(SCRIPT_SPELL_STORMRAGE), typeof(SCRIPT_SPELL_HOLYGUARD), typeof(SCRIPT_SPELL_FREEZINGBLAST), typeof(SCRIPT_SPELL_MAGICLIGHT), typeof(SCRIPT_BOMBERMAN), typeof(SCRIPT_SPELL_SAMMONER), typeof(SPELL_SCRIPT_EXECUTOR), typeof(SCRIPT_SPELL_CURSE) };
	/// <summary>
	/// Null until Player's setup callback runs; afterwards it holds one object per SpellTypes
	/// entry, in the same order.
	/// </summary>
	GameObject[] spells;
	/// <summary>
	/// Set by Player; tests reach the spell, upgrade and perk managers through it.
	/// </summary>
	SCRIPT_PLAYER_SYSTEM player;

	// Records what the spells send to a target.
	public class Probe : MonoBehaviour
	{
		/// <summary>
		/// Holds the message name and argument in arrival order, so tests can count hits and
		/// compare exact values.
		/// </summary>
		public List<(string, float)> got = new List<(string, float)>();
		/// <summary>
		/// Nothing here calls these; they are reached by name through Unity's message dispatch,
		/// which also invokes private methods.
		/// </summary>
		void ApplyDamage(float d) { got.Add(("ApplyDamage", d)); }
		void ApplyExplosiveDamage(float d) { got.Add(("ApplyExplosiveDamage", d)); }
		void ApplyFreeze(float d) { got.Add(("ApplyFreeze", d)); }
	}

	// The save owns `owned` spells (0-based) with `active` chosen; the level is built by `level`,
	// the spell objects' prefabs and fields by `setup` before the player wakes.
	SCRIPT_PLAYER_SYSTEM Player(int[] owned, int active, Action level = null, Action<GameObject[]> setup = null)
	{
		// owned is 0-based but the key is 1-based: owned {1, 4, 7} writes HasSpell2, HasSpell5 and
		// HasSpell8.
		foreach (int s in owned)
			FileBasedPrefs.SetInt("HasSpell" + (s + 1), 1);
		// Stays 0-based: SPELL_2 saves 4 and expects selectedSpell to read 4.
		FileBasedPrefs.SetInt("Active Spell", active);
		FileBasedPrefs.SetFloat("ManaDrain", 1f);
		// The build list must be registered before the scene builder, so the level's name resolves
		// when it loads.
		Host.BuildList(Rigs.Scenes);
		Host.SceneBuilder("DUNGEONS_LEVEL_1", () =>
		{
			Rigs.Floor();
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			// Runs after the floor and event system exist, so level objects such as enemies and
			// stations are added to a complete scene.
			level?.Invoke();
		});
		player = Rigs.Player(setup: root =>
		{
			// Assumes the camera is the root's first child, and that the spell holder is the
			// camera's own first child.
			GameObject camera = root.transform.GetChild(0).gameObject;
			Transform origin = Rigs.Child(camera, "MagicSpellOrigin").transform;
			// Puts the spell origin one unit ahead of the camera in its local space.
			origin.localPosition = new Vector3(0, 0, 1);
			var light = Rigs.Child(camera, "MagicLight").AddComponent<SCRIPT_MUZZLEFLASH>();
			light.gameObject.AddComponent<Light>();
			spells = SpellTypes.Select(t =>
			{
				GameObject g = Rigs.Child(camera.transform.GetChild(0).gameObject, t.Name);
				g.AddComponent<SpriteRenderer>();
				Component c = g.AddComponent(t);
				Host.Fill(c, createScripts: true);
				// Only some spell types declare MagicSpellOrigin, hence the null-conditional.
				// magicLight has no such guard, so every type in SpellTypes needs a public
				// magicLight field or SetValue throws.
				t.GetField("MagicSpellOrigin")?.SetValue(c, origin);
				t.GetField("magicLight").SetValue(c, light);
				return g;
			}).ToArray();
			// Passing true also finds the switch on an inactive object.
			var sw = root.GetComponentInChildren<SCRIPT_SPELL_SWITCH>(true);
			(sw.stormRage, sw.holyGuard, sw.freezingBlast, sw.magicLight, sw.bomberman, sw.sammoner, sw.executor, sw.curse) = (spells[0], spells[1], spells[2], spells[3], spells[4], spells[5], spells[6], spells[7]);
			// SPELL_10 later finds this object with FindObjectOfType.
			Host.Fill(Rigs.Child(root, "Curse").AddComponent<SCRIPT_CURSE>());
			// Inactive blood managers are included, so each one under the player gets the same
			// slider setting.
			foreach (SCRIPT_BLOOD_MANAGER b in root.GetComponentsInChildren<SCRIPT_BLOOD_MANAGER>(true))
				Splats(b);
			// Runs after the spells are wired into the switch, so a test's setup can look them up
			// with Spell<T>. It also runs before the companions are added.
			setup?.Invoke(spells);
			Rigs.Companions(root);
		});
		return player;
	}

	// The blood-splats setting that caps the decal pool.
	static void Splats(SCRIPT_BLOOD_MANAGER b)
	{
		// The maximum must be set before the value; otherwise a value of 50 could be clamped by
		// the slider's previous maximum.
		b.bloodSplatsSlider.maxValue = 100;
		b.bloodSplatsSlider.value = 50;
	}

	// An enemy of the level that records what it is sent.
	static Probe Enemy(Vector3 at)
	{
		var g = new GameObject("Enemy");
		// The tag is what the spells look for. The kinematic body keeps physics from pushing the
		// enemy while its collider still registers hits.
		g.tag = "Enemy";
		g.transform.position = at;
		g.AddComponent<BoxCollider>();
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<UnityEngine.AI.NavMeshAgent>();
		return g.AddComponent<Probe>();
	}

	// A station trigger where the player stands.
	static GameObject Station(string tag)
	{
		var g = new GameObject(tag);
		// The name and the tag match the station kind. SHOP_1 leaves the station by moving the
		// player to x = 10.
		g.tag = tag;
		g.transform.position = new Vector3(0, 1, 0);
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	/// <summary>
	/// The frame step lets the player scripts see the new values before the next cast.
	/// </summary>
	static void Mana(float mana)
	{
		SCRIPT_PLAYER_SYSTEM.mana = mana;
		SCRIPT_PLAYER_SYSTEM.maxMana = 100;
		Host.Step();
	}

	// Holds UseMagic for `seconds`, then lets go.
	static void Cast(float seconds)
	{
		Host.Hold(KeyCode.Mouse1);
		Host.Seconds(seconds);
		Host.Release(KeyCode.Mouse1);
		// Two frames after release give the release time to be handled before the test asserts.
		Host.Step(2);
	}

	// Past the entry screen: any key after 0.2 s.
	static void Enter()
	{
		// 0.25 s clears the 0.2 s wait, so the key press counts.
		Host.Seconds(0.25f);
		Host.Press(KeyCode.F5);
		Host.Step();
	}

	static T Spell<T>(GameObject[] s) where T : Component
	{
		// Returns the component from the first spell object that has T; First throws if no object
		// carries it.
		return s.Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	[Fact]
	public void SPELL_2_choose_the_active_spell()
	{
		Player(new[] { 1, 4, 7 }, 4);
		var sw = player.spellsSwitch;
		// Of the owned slots 1, 4 and 7, only saved slot 4 starts active.
		Assert.Equal("FFFFTFFF", string.Concat(spells.Select(g => g.activeSelf ? "T" : "F")));
		Enter();
		// The wheel alone leaves the selection at 4; it moves only once E is also held.
		Host.SetAxis("Mouse ScrollWheel", 0.1f);
		Host.Step(2);
		Assert.Equal(4, SCRIPT_SPELL_SWITCH.selectedSpell);
		Host.Hold(KeyCode.E);
		Host.Step();
		Host.SetAxis("Mouse ScrollWheel", 0f);
		Host.Release(KeyCode.E);
		Host.Step();
		// The owned slots after 4 are {7}, so the selection lands on 7 rather than wrapping back
		// to 1.
		Assert.Equal(7, SCRIPT_SPELL_SWITCH.selectedSpell); // the next owned after the saved one
		Assert.Equal("FFFFFFFT", string.Concat(spells.Select(g => g.activeSelf ? "T" : "F")));
		Assert.Same(sw.spellIcons[7], sw.spellsHUD.sprite);
		Assert.Equal(LocalizationText.GetText("lblSpell8Name"), sw.spellNameLabel.text);
		Assert.Equal(7, FileBasedPrefs.GetInt("Active Spell"));
		Assert.True(sw.spellBar.activeSelf);
		// The spell bar is expected to hide within 1.1 s of the switch.
		Host.Seconds(1.1f);
		Assert.False(sw.spellBar.activeSelf);
	}

	[Fact]
	public void SPELL_1_pick_up_a_spell_scroll()
	{
		// The scroll is a trigger at (0, 1, 0), the same point as the stations, so the player
		// touches it without moving.
		Func<string, SCRIPT_SPELL_PICKUP> scroll = name => Host.Make<SCRIPT_SPELL_PICKUP>("Scroll", p =>
		{
			p.spellName = name;
			p.transform.position = new Vector3(0, 1, 0);
			p.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		});
		Player(new int[0], 0, () => scroll("Spell2Pickup"));
		Host.Step(2);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.availableSpell2);
		Assert.Equal(1, FileBasedPrefs.GetInt("AvailableSpell2"));
		Assert.Equal(LocalizationText.GetText("lblPickupSpell2"), player.announcer.text);
		Assert.Contains(player.infoBox.transform.Cast<Transform>(), t => t.GetComponent<Text>().text == LocalizationText.GetText("lblPickupSpell2"));
		Assert.Null(GameObject.Find("Scroll"));
		// After reloading, the picked-up scroll must not reappear, and itemsFound stays 0.
		Host.LoadScene("DUNGEONS_LEVEL_1");
		Host.Step();
		Assert.Null(GameObject.Find("Scroll"));
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.itemsFound);
		var wrong = scroll("HolyGuardPickup");
		Host.Step(2);
		// Unity's == returns true for a destroyed object, while Assert.Null would see a live C#
		// reference. So a scroll with an unmatched name is expected to be destroyed without
		// granting anything.
		Assert.True(wrong == null);
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.itemsFound);
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.availableSpell1 + SCRIPT_PLAYER_SYSTEM.availableSpell3);
	}

	[Fact]
	public void SPELL_3_storm_rage()
	{
		Probe enemy = null;
		Player(new[] { 0 }, 0, () =>
		{
			Splats(Host.Make<SCRIPT_BLOOD_MANAGER>("BLOODMANAGER"));
			enemy = Enemy(new Vector3(0, 1, 4));
		}, s =>
		{
			GameObject cloud = Host.Prefab("StormCloud");
			// A radius of 4 reaches the enemy placed 4 units ahead.
			cloud.AddComponent<SphereCollider>().isTrigger = true;
			cloud.GetComponent<SphereCollider>().radius = 4;
			var storm = cloud.AddComponent<SCRIPT_STORM>();
			Host.Fill(storm);
			GameObject flash = Host.Prefab("Flash", cloud.transform);
			flash.AddComponent<LineRenderer>();
			storm.lightningFlash = new[] { flash.AddComponent<SCRIPT_RAIL_DECREASE>() };
			Spell<SCRIPT_SPELL_STORMRAGE>(s).stormCloud = cloud;
		});
		Enter();
		Mana(50);
		// With no dynamite the storm must not cast, and mana stays at 50.
		SCRIPT_PLAYER_SYSTEM.dynamiteAmmo = 0;
		Cast(1.5f);
		Assert.Equal(50, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Null(Object.FindObjectOfType<SCRIPT_STORM>());
		SCRIPT_PLAYER_SYSTEM.dynamiteAmmo = 1;
		Cast(1.5f);
		// With one dynamite the cast costs 40 (50 → 10) and leaves the dynamite count at 1.
		Assert.Equal(10, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.dynamiteAmmo);
		var cloudMade = Object.FindObjectOfType<SCRIPT_STORM>();
		Assert.Equal(40, cloudMade.damage);
		Assert.Equal(1, cloudMade.maxLightning);
		Assert.InRange(cloudMade.lifetime, 9f, 10f);
		int hits = enemy.got.Count;
		Host.Seconds(1);
		// The cloud is expected to strike 3 or 4 times per second, each hit dealing 40.
		Assert.InRange(enemy.got.Count - hits, 3, 4);
		Assert.All(enemy.got, g => Assert.Equal(("ApplyDamage", 40f), g));
	}

	[Fact]
	public void SPELL_4_holy_guard()
	{
		Player(new[] { 1 }, 1);
		Enter();
		Mana(50);
		SCRIPT_SHIELD shield = player.scriptShield;
		var guard = Spell<SCRIPT_SPELL_HOLYGUARD>(spells);
		Cast(0.2f);
		// Holy guard costs 20 (50 → 30) and gives a shield that absorbs 10.
		Assert.Equal(30, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.True(shield.getActivated());
		Assert.Equal(10, shield.getAbsorbAmount());
		Assert.True(shield.colorCorrection.colorFilter);
		Assert.Equal(Color.blue, shield.colorCorrection.colorForColorFilter);
		Assert.Equal(0.5f, shield.colorCorrection.colorFilterIntensity);
		Assert.True(shield.shieldHUD.activeSelf);
		Assert.True(shield.soundSource.isPlaying && shield.soundSource.loop);
		Assert.True(guard.audioSource.isPlaying && guard.audioSource.clip == guard.audioClip);
		Assert.Equal(70, guard.spellUsageSliderRight.value);
		Assert.Equal(10, guard.spellUsageSliderLeft.value);
		Cast(0.3f);
		// A second cast while the shield is up costs nothing and does not change the absorb
		// amount.
		Assert.Equal(30, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Equal(10, shield.getAbsorbAmount());
	}

	[Fact]
	public void SPELL_6_magic_light()
	{
		Player(new[] { 3 }, 3);
		Enter();
		// At zero mana holding the button neither plays sound nor changes the sprite.
		Mana(0);
		var light = Spell<SCRIPT_SPELL_MAGICLIGHT>(spells);
		Host.Hold(KeyCode.Mouse1);
		Host.Seconds(0.3f);
		Assert.False(light.audioSource.isPlaying);
		Assert.Same(light.spriteNone, light.GetComponent<SpriteRenderer>().sprite);
		Host.Release(KeyCode.Mouse1);
		Mana(10);
		Host.Hold(KeyCode.Mouse1);
		Host.Seconds(0.3f);
		Assert.True(light.magicLight.GetComponent<Light>().enabled);
		Assert.True(light.audioSource.isPlaying && light.audioSource.clip == light.magic4);
		Assert.Contains(light.GetComponent<SpriteRenderer>().sprite, light.MagicSpell4);
		// At 10 mana the light runs for 0.3 s without spending mana.
		Assert.Equal(10, SCRIPT_PLAYER_SYSTEM.mana);
		Host.Release(KeyCode.Mouse1);
		Host.Step();
		Assert.False(light.audioSource.isPlaying);
		Assert.Same(light.spriteNone, light.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void SPELL_10_curse()
	{
		Player(new[] { 7 }, 7);
		Enter();
		Mana(50);
		// An active shield blocks the curse, so mana stays at 50.
		player.scriptShield.createShield(10);
		Cast(0.3f);
		Assert.Equal(50, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.False(SCRIPT_CURSE.curseActive);
		player.scriptShield.disableShield();
		Cast(0.3f);
		// Without the shield the curse costs 40 (50 → 10).
		Assert.Equal(10, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.True(SCRIPT_CURSE.curseActive);
		Assert.Equal(5f, SCRIPT_CURSE.curseMaxTime);
		var curse = Object.FindObjectOfType<SCRIPT_CURSE>();
		Assert.True(curse.curseHUD.activeSelf && curse.curseOverlay.activeSelf);
		SCRIPT_PLAYER_SYSTEM.health = 100;
		player.SendMessage("ApplyDamage", 10);
		// While cursed, 10 damage costs 20 health (100 → 80).
		Assert.Equal(80, SCRIPT_PLAYER_SYSTEM.health);
		Host.Seconds(3);
		Assert.True(SCRIPT_CURSE.curseActive);
		// Emptying mana ends the curse on the next frame, before its 5 s maximum.
		SCRIPT_PLAYER_SYSTEM.mana = 0;
		Host.Step();
		Assert.False(SCRIPT_CURSE.curseActive);
		Assert.False(curse.curseHUD.activeSelf || curse.curseOverlay.activeSelf);
	}

	[Fact]
	public void SPELL_8_summoner()
	{
		FileBasedPrefs.SetInt("Capacity", 10);
		FileBasedPrefs.SetInt("GotPistol", 1);
		Player(new[] { 5 }, 5);
		Enter();
		player.spellsManager.sammonerBasePistolAmmo = 5;
		Mana(5);
		var summoner = Spell<SCRIPT_SPELL_SAMMONER>(spells);
		// With weapon slot 1 selected the summon costs nothing; with slot 2 it costs 1 mana (5 →
		// 4). Pistol ammo then rises by the base of 5 plus 4 more.
		SCRIPT_WEAPON_SWITCH.selectedWeapon = 1;
		int ammo = SCRIPT_PLAYER_SYSTEM.pistolAmmo;
		Cast(0.3f);
		Assert.Equal(5, SCRIPT_PLAYER_SYSTEM.mana);
		SCRIPT_WEAPON_SWITCH.selectedWeapon = 2;
		Cast(0.3f);
		Assert.Equal(ammo + 5 + 4, SCRIPT_PLAYER_SYSTEM.pistolAmmo);
		Assert.Equal(4, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Equal(3, summoner.particles.particleCount);
	}

	[Fact]
	public void SPELL_5_freezing_blast()
	{
		Probe enemy = null;
		Player(new[] { 2 }, 2, () =>
		{
			Splats(Host.Make<SCRIPT_BLOOD_MANAGER>("BLOODMANAGER"));
			enemy = Enemy(new Vector3(0, 1, 4));
		}, s =>
		{
			GameObject orb = Host.Prefab("FrostOrb");
			orb.AddComponent<Rigidbody>().useGravity = false;
			orb.AddComponent<SphereCollider>().isTrigger = true;
			orb.GetComponent<SphereCollider>().radius = 0.3f;
			Host.Fill(orb.AddComponent<SCRIPT_SPELL_FROST>());
			Spell<SCRIPT_SPELL_FREEZINGBLAST>(s).MagicSpell3ProjectileSmall = orb.GetComponent<Rigidbody>();
		});
		Enter();
		Mana(5);
		// 5 mana is too little for the blast; at 50 it costs 10 (50 → 40).
		Cast(0.3f);
		Assert.Equal(5, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Null(Object.FindObjectOfType<SCRIPT_SPELL_FROST>());
		Mana(50);
		Cast(0.2f);
		Assert.Equal(40, SCRIPT_PLAYER_SYSTEM.mana);
		var frost = Object.FindObjectOfType<SCRIPT_SPELL_FROST>();
		Assert.Equal("FrostOrb(Clone)", frost.name);
		// The orb is expected to leave at 10 units per second along +z.
		Assert.Equal(new Vector3(0, 0, 10), frost.GetComponent<Rigidbody>().velocity);
		Host.Seconds(1.5f);
		Assert.Contains(("ApplyFreeze", 5f), enemy.got);
		// Within 1.5 s the orb freezes the enemy for 5 and leaves more than 8 frost decals.
		Assert.True(Object.FindObjectsOfType<Transform>().Count(t => t.name == "frostDecal(Clone)") > 8);
		Assert.True(frost != null);
		// The orb still exists at 4.7 s in total and is gone by 5.7 s.
		Host.Seconds(3.2f);
		Assert.True(frost != null);
		Host.Seconds(1);
		Assert.True(frost == null);
	}

	[Fact]
	public void SPELL_7_bomberman()
	{
		FileBasedPrefs.SetInt("DynamiteUpgrade", 2);
		Player(new[] { 4 }, 4, null, s =>
		{
			GameObject bomb = Host.Prefab("ProxBomb");
			bomb.AddComponent<Rigidbody>();
			bomb.AddComponent<SphereCollider>().radius = 0.1f;
			var trigger = bomb.AddComponent<BoxCollider>();
			trigger.isTrigger = true;
			trigger.enabled = false;
			Host.Fill(bomb.AddComponent<SCRIPT_DYNAMITE_PROXY>());
			Spell<SCRIPT_BOMBERMAN>(s).proxBomb = bomb.GetComponent<Rigidbody>();
		});
		Enter();
		Mana(20);
		SCRIPT_PLAYER_SYSTEM.dynamiteAmmo = 0;
		Cast(0.3f);
		// With no dynamite the bomb is not thrown, and mana stays at 20.
		Assert.Equal(20, SCRIPT_PLAYER_SYSTEM.mana);
		SCRIPT_PLAYER_SYSTEM.dynamiteAmmo = 3;
		Host.Hold(KeyCode.Mouse1);
		Host.Seconds(0.2f);
		Host.Release(KeyCode.Mouse1);
		var proxy = Object.FindObjectOfType<SCRIPT_DYNAMITE_PROXY>();
		// Throwing costs 10 mana and one dynamite (3 → 2). The z speed of 30 is compared rounded
		// to whole units.
		Assert.Equal(10, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.dynamiteAmmo);
		Assert.Equal(30, proxy.GetComponent<Rigidbody>().velocity.z, 0);
		// A wall ahead stops it, and it comes to rest there.
		var wall = new GameObject("Wall");
		wall.transform.position = proxy.transform.position + new Vector3(0, 0, 6);
		wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
		Host.Seconds(0.7f);
		// The bomb's trigger is expected to stay disabled at 0.7 s and to be enabled by 1.1 s,
		// after it stops at the wall.
		Assert.False(proxy.GetComponent<BoxCollider>().enabled);
		Host.Seconds(0.4f);
		Assert.True(proxy.GetComponent<BoxCollider>().enabled);
		Probe enemy = Enemy(proxy.transform.position + new Vector3(0.6f, 0, 0));
		Host.Step(2);
		Assert.Equal("ApplyExplosiveDamage", enemy.got.Single().Item1);
		// The expected damage falls linearly over 3 units: 0.6 away gives 3 × (1 − 0.2) = 2.4,
		// checked to 3 decimals. The bomb is then destroyed and leaves an explosion.
		Assert.Equal(3 * (1 - 0.6f / 3), enemy.got.Single().Item2, 3);
		Assert.True(proxy == null);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
	}

	[Fact]
	public void SPELL_9_executor()
	{
		FileBasedPrefs.SetInt("Strength", 1);
		Probe enemy = null;
		Player(new[] { 6 }, 6, () => enemy = Enemy(new Vector3(0, 1, 1.5f)));
		Enter();
		Mana(70);
		Host.Hold(KeyCode.Mouse1);
		Host.Step();
		// The first held frame costs 10 (70 → 60) but deals no damage; the single 24.2 hit arrives
		// only after release.
		Assert.Equal(60, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Empty(enemy.got);
		Host.Step(6);
		Host.Release(KeyCode.Mouse1);
		Host.Step();
		Assert.Equal(("ApplyDamage", 24.2f), enemy.got.Single());
		Assert.NotNull(GameObject.Find("bloodParticle(Clone)"));
		enemy.transform.position = new Vector3(0, 1, 3);
		// At 3 units the enemy is out of reach: the cast still costs 10, but no second hit is
		// logged.
		Cast(0.2f);
		Assert.Equal(50, SCRIPT_PLAYER_SYSTEM.mana);
		Assert.Single(enemy.got);
	}

	// Walks into a station and presses Use.
	static void Open()
	{
		// Enter is needed first; otherwise the E press is swallowed by the entry screen.
		Enter();
		Host.Press(KeyCode.E);
		Host.Step();
	}

	[Fact]
	public void SHOP_1_weapon_upgrade()
	{
		FileBasedPrefs.SetInt("UnlockPoints", 3);
		FileBasedPrefs.SetInt("GotPistol", 1);
		FileBasedPrefs.SetInt("Active Weapon", 2);
		GameObject hubWindow = null;
		Player(new int[0], 0, () =>
		{
			hubWindow = new GameObject("HubUpgrades");
			hubWindow.SetActive(false);
			Station("Upgrades").AddComponent<SCRIPT_HUB_UPGRADES>().upgradesWindow = hubWindow;
		});
		SCRIPT_MANAGER_UPGRADES shop = player.upgradesManager;
		Open();
		Assert.True(shop.getUpgradesOpened() && shop.upgradesWindow.activeSelf && hubWindow.activeSelf);
		shop.NextPage();
		Host.Step();
		Assert.True(shop.UpgradesPage2.activeSelf && !shop.UpgradesPage1.activeSelf);
		shop.SelectedUpgradePistol1();
		Assert.True(shop.upgradeButton.activeSelf);
		// With BuyWarning unset, the check shows the confirm window and sets BuyWarning to 1
		// instead of buying.
		shop.checkConfirmUpgrade();
		Assert.True(shop.confirmWindow.activeSelf);
		Assert.Equal(1, FileBasedPrefs.GetInt("BuyWarning"));
		Assert.Equal(3, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		shop.buyUpgrade();
		// Pistol upgrade 1 costs 2 points (3 → 1). The next upgrade is refused with one point
		// left, and the count of upgraded weapons stays 1.
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Assert.Equal(1, shop.getPistolUpgrade());
		Assert.Same(shop.buySound, shop.soundSource.oneShots.Last());
		Assert.Equal("", shop.currentSelectedUpgrade);
		Assert.False(shop.upgradeButton.activeSelf || shop.confirmWindow.activeSelf);
		shop.SelectedUpgradePistol2();
		shop.checkConfirmUpgrade();
		Assert.Same(shop.cannotBuySound, shop.soundSource.oneShots.Last());
		Assert.Equal(1, shop.getPistolUpgrade());
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Assert.Equal(1, SteamManager.Handler.GetStatInt("upgradedWeapons")); // counts the one bought
		Host.Step();
		var pistol = Object.FindObjectOfType<SCRIPT_WEAPON_PISTOL>();
		Assert.Equal(600, pistol.knockbackForce);
		Assert.Same(pistol.spritesUpgrade1[0], pistol.GetComponent<SpriteRenderer>().sprite);
		// The purchase changes the pistol at once, but the save is written only by SavePrefs.
		Assert.Equal(0, FileBasedPrefs.GetInt("PistolUpgrade"));
		player.SavePrefs();
		Assert.Equal(1, FileBasedPrefs.GetInt("PistolUpgrade"));
		Host.Press(KeyCode.Escape);
		Assert.False(shop.getUpgradesOpened());
		// Moving off the station's trigger is expected to close the hub window on the next frame.
		player.transform.position = new Vector3(10, 1, 0);
		Host.Step();
		Assert.False(hubWindow.activeSelf);
	}

	[Fact]
	public void SHOP_2_spell_purchase()
	{
		FileBasedPrefs.SetInt("AvailableSpell2", 1);
		FileBasedPrefs.SetInt("UnlockPoints", 2);
		FileBasedPrefs.SetInt("BuyWarning", 1);
		Player(new int[0], 0, () => Station("Spells"));
		SCRIPT_MANAGER_SPELLS shop = player.spellsManager;
		Open();
		Assert.True(shop.getSpellsOpened() && shop.spellsWindow.activeSelf);
		shop.selectedSpell2();
		// With 2 points the buy button stays hidden and the purchase is refused.
		Assert.False(shop.upgradeButton.activeSelf);
		shop.checkConfirmSpell();
		Assert.Same(shop.cannotBuySound, shop.soundSource.oneShots.Last());
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.hasSpell2);
		Assert.Equal(2, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		SCRIPT_PLAYER_SYSTEM.unlockPoints = 3;
		shop.selectedSpell2();
		Assert.True(shop.upgradeButton.activeSelf);
		// With BuyWarning already 1, the check buys straight away: 3 points → 0, and slot 1
		// becomes active.
		shop.checkConfirmSpell();
		Assert.Same(shop.buySound, shop.soundSource.oneShots.Last());
		Assert.Equal(0, SCRIPT_PLAYER_SYSTEM.unlockPoints);
		Assert.Equal(1, SCRIPT_PLAYER_SYSTEM.hasSpell2);
		Assert.Equal(1, SCRIPT_SPELL_SWITCH.selectedSpell);
		Assert.Equal("FTFFFFFF", string.Concat(spells.Select(g => g.activeSelf ? "T" : "F")));
		Assert.False(shop.upgradeButton.activeSelf);
		// As with the upgrade, HasSpell2 reaches the save only through SavePrefs.
		Assert.Equal(0, FileBasedPrefs.GetInt("HasSpell2"));
		player.SavePrefs();
		Assert.Equal(1, FileBasedPrefs.GetInt("HasSpell2"));
		shop.cancelConfirmUpgrade();
		// Cancelling is expected to reset BuyWarning to 0 and close the confirm window.
		Assert.Equal(0, FileBasedPrefs.GetInt("BuyWarning"));
		Assert.False(shop.confirmWindow.activeSelf);
	}

	[Fact]
	public void SHOP_3_perks()
	{
		FileBasedPrefs.SetInt("PerkPoint", 1);
		FileBasedPrefs.SetInt("Vitality", 4);
		Player(new int[0], 0);
		SCRIPT_MANAGER_PERKS perks = player.perkManager;
		Enter();
		// At Vitality 4, perk 9 shows locked and buying it is refused.
		Assert.Same(perks.lockedSprite, perks.perk_9_ui.sprite);
		perks.Perk9Selected();
		Assert.Equal(LocalizationText.GetText("lblPerk9Desc"), perks.perk_desc.text);
		Assert.False(perks.buyPerkButton.activeSelf);
		perks.buyPerk();
		Assert.Same(perks.cannotBuySound, perks.soundSource.oneShots.Last());
		Assert.Equal(0, perks.perk_9_bought);
		Assert.Equal(1, perks.perkPoint);
		SCRIPT_PLAYER_SYSTEM.vitality = 5;
		// Raising vitality to 5 makes the perk show available after one frame.
		Host.Step();
		Assert.Same(perks.availableSprite, perks.perk_9_ui.sprite);
		perks.Perk9Selected();
		Assert.True(perks.buyPerkButton.activeSelf);
		perks.buyPerk();
		Assert.Equal(1, perks.perk_9_bought);
		// Buying raises both health and max health to 130, spends the point and saves
		// Perk_Vitality. The -1 default proves PerkPoint was written as 0 rather than left unset.
		Assert.Equal(130, SCRIPT_PLAYER_SYSTEM.health);
		Assert.Equal(130, SCRIPT_PLAYER_SYSTEM.maxHealth);
		Assert.Equal(0, perks.perkPoint);
		Assert.Equal(1, FileBasedPrefs.GetInt("Perk_Vitality"));
		Assert.Equal(0, FileBasedPrefs.GetInt("PerkPoint", -1));
		Assert.False(perks.buyPerkButton.activeSelf);
		Host.Step();
		Assert.Same(perks.boughtSprite, perks.perk_9_ui.sprite);
	}
}
