/*
 * Builds single effect and UI components with Host.Make, advances time with Host steps and
 * seconds, and checks sprites, lights, pools and lifetimes against expected values. FX_1 and FX_5
 * first enter a level through LevelTests.Enter; FX_5 does so to reach the music manager under the
 * player. Objects spawned by instantiation are found by their (Clone) names, and Art gives each
 * frame its own sprite so frames can be compared by reference.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// FX jobs: effects and small UI pieces as a level holds them.
public class EffectsTests : World
{
	/// <summary>
	/// Makes n distinct named sprites so that assertions can tell animation frames apart.
	/// </summary>
	static Sprite[] Art(int n)
	{
		return Enumerable.Range(0, n).Select(i => new Sprite { name = "frame" + i }).ToArray();
	}

	/// <summary>
	/// Counts active objects by exact name; FindObjectsOfType skips inactive ones.
	/// </summary>
	static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}

	[Fact]
	public void FX_1_blood_holes_decal_budget()
	{
		LevelTests.Enter();
		// The rig's weapons got a blood manager of their own; the level's one is BLOODMANAGER.
		UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<SCRIPT_BLOOD_MANAGER>().gameObject);
		// The pools are static and outlive scenes; this run starts with them empty.
		SCRIPT_BLOOD_MANAGER.decalPool = new UnityScript.Lang.Array();
		SCRIPT_BLOOD_MANAGER.firePool = new UnityScript.Lang.Array();
		// The splat budget slider is set to 30 of 100 at creation; it is lowered to 20 and then to
		// 0 further down.
		var blood = Host.Make<SCRIPT_BLOOD_MANAGER>("BLOODMANAGER", b => { b.bloodSplatsSlider.maxValue = 100; b.bloodSplatsSlider.value = 30; });
		var wall = new GameObject("Wall") { tag = "Map" };
		wall.transform.position = new Vector3(0, 1, 5);
		wall.AddComponent<BoxCollider>().size = new Vector3(10, 4, 1);
		// The wall box is 1 deep and centred at z 5, so a ray from the origin along +z hits its
		// near face at z 4.5. The hole is expected there, pointing back along the surface normal
		// and parented to the wall.
		Assert.True(Physics.Raycast(new Vector3(0, 1, 0), Vector3.forward, out RaycastHit hit));
		blood.InstantiateBloodRaycast(hit, false);
		Transform hole = GameObject.Find("bulletHole(Clone)").transform;
		Assert.Equal(new Vector3(0, 1, 4.5f), hole.position);
		Assert.True(Vector3.Distance(Vector3.back, hole.up) < 1e-4f);
		Assert.Same(wall.transform, hole.parent);
		Assert.Equal(1, Count("sparkParticle(Clone)"));
		// A hole spawned near the wall marks it; one near an enemy leaves none.
		GameObject holePrefab = Host.Prefab("Hole");
		var imp = new GameObject("Imp") { tag = "Enemy" };
		imp.transform.position = new Vector3(3, 2.5f, 0);
		imp.AddComponent<BoxCollider>();
		// The first scorch, at z 4 in front of the wall, is expected to put a hole on the face at
		// z 4.5. The second sits 1 unit from the Imp and leaves none, so exactly one Hole clone
		// exists.
		foreach (Vector3 at in new[] { new Vector3(0, 2.5f, 4), new Vector3(3, 2.5f, -1) })
			Host.Make<SCRIPT_CREATE_HOLE>("Scorch", h => { h.transform.position = at; h.decalHole = holePrefab; });
		Host.Step();
		Assert.Equal(new Vector3(0, 2.5f, 4.5f), GameObject.Find("Hole(Clone)").transform.position);
		Assert.Equal(1, Count("Hole(Clone)"));
		UnityEngine.Object.Destroy(imp);
		// A melee skeleton at z 2 now stands in front of the wall, so the same ray hits it and
		// yields a spark-hit particle and no blood.
		var skeleton = LevelTests.Monster<SCRIPT_ENEMY>(new Vector3(0, 1, 2), e => e.skeletonMelee = true);
		Assert.True(Physics.Raycast(new Vector3(0, 1, 0), Vector3.forward, out hit));
		blood.InstantiateBloodRaycast(hit, false);
		Assert.Equal(1, Count("sparkHitParticle(Clone)"));
		Assert.Equal(0, Count("bloodParticle(Clone)"));
		UnityEngine.Object.Destroy(skeleton.gameObject);
		Host.Step();
		// 20 decals that pool themselves, 5 blood drops that leave one on the wall each; then the
		// slider goes down to 20.
		var decals = Enumerable.Range(0, 20).Select(i => Host.Make<SCRIPT_ADD_TO_POOL>("Decal").gameObject).ToList();
		var drop = Host.Make<SCRIPT_PARTICLE_SPAWN>("BloodDrop", d => { d.transform.position = new Vector3(-2, 1, 0); d.emitter = d.gameObject.AddComponent<ParticleSystem>(); d.decalToSpawn = new[] { Host.Prefab("Splat") }; });
		for (int i = 0; i < 5; i++)
		{
			drop.emitter.Emit(1);
			Host.Step();
		}
		// 20 self-pooling decals plus one splat per drop make 25. Lowering the slider to 20
		// removes one entry per step, oldest first: 24 after one step and 20 after five more, with
		// decals 0 to 4 destroyed and decal 5 still alive.
		Assert.Equal(25, SCRIPT_BLOOD_MANAGER.decalPool.length);
		blood.bloodSplatsSlider.value = 20;
		Host.Step();
		Assert.Equal(24, SCRIPT_BLOOD_MANAGER.decalPool.length);
		Host.Step(5);
		Assert.Equal(20, SCRIPT_BLOOD_MANAGER.decalPool.length);
		Assert.Equal(5, decals.Count(d => !d));
		Assert.False(decals[4]);
		Assert.True(decals[5]);
		// With the slider at 0 the pool empties, and a new splat goes as soon as it lands.
		blood.bloodSplatsSlider.value = 0;
		// 21 steps are enough to drain the 20 remaining entries at one per step. A splat from the
		// next drop is then expected gone within two steps of landing.
		Host.Step(21);
		drop.emitter.Emit(1);
		Host.Step(2);
		Assert.Equal(0, SCRIPT_BLOOD_MANAGER.decalPool.length);
		Assert.Equal(0, Count("Splat(Clone)"));
		// Napalm leaves a fire per hit; fires are capped at 50, the oldest goes first.
		var napalm = Host.Make<SCRIPT_SPAWN_NAPALM>("Napalm", n => { n.transform.position = new Vector3(2, 1, 0); n.emitter = n.gameObject.AddComponent<ParticleSystem>(); n.Napalm = Host.Prefab("Fire"); });
		// 51 hits against a cap of 50, so both the pool and the live Fire clones stop at 50.
		for (int i = 0; i < 51; i++)
		{
			napalm.emitter.Emit(1);
			Host.Step();
		}
		Assert.Equal(50, SCRIPT_BLOOD_MANAGER.firePool.length);
		Assert.Equal(50, Count("Fire(Clone)"));
	}

	[Fact]
	public void FX_2_animated_sprites_images_billboards()
	{
		var torch = Host.Make<SCRIPT_ANIMATED_SPRITE>("Torch", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.sprites = Art(4); });
		var dying = Host.Make<SCRIPT_ANIMATED_SPRITE>("Puff", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.playsOnce = s.canDisappear = true; s.frameRate = 0.1f; s.dyingSprites = Art(3); });
		var icon = Host.Make<SCRIPT_ANIMATED_IMAGE>("Icon", s => { s.gameObject.AddComponent<Image>(); s.sprites = Art(4); s.frameRate = 2; });
		var statue = Host.Make<SCRIPT_BILLBOARD_3D>("Statue", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.Idle = Art(8); s.transform.localRotation = Quaternion.Euler(0, 100, 0); });
		// One step in, the one-shot puff shows its first dying frame. With frameRate 0.1 and 3
		// frames, it is expected to be destroyed before 1.3 seconds pass.
		Host.Step();
		Assert.Equal(dying.dyingSprites[0], dying.GetComponent<SpriteRenderer>().sprite);
		Host.Seconds(1.3f);
		// The expected torch frame follows time plus the random start offset, divided by 0.3 s per
		// frame, modulo 4 frames. The image multiplies by its frameRate of 2 instead.
		Assert.Equal(torch.sprites[(int)((Time.time + torch.randomStartTime) / 0.3f % 4)], torch.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(icon.sprites[(int)((Time.time + icon.randomStartTime) * 2) % 4], icon.GetComponent<Image>().sprite);
		// With 8 idle frames and the statue turned 100 degrees about y, frame 2 is expected.
		Assert.Equal(statue.Idle[2], statue.GetComponent<SpriteRenderer>().sprite);
		Assert.False(dying);
	}

	[Fact]
	public void FX_3_lights()
	{
		var flash = Host.Make<SCRIPT_MUZZLEFLASH>("Muzzle", m => m.gameObject.AddComponent<Light>().intensity = 2);
		// Half a second after creation the flash light is expected to be off; PlayMuzzle turns it
		// on at once.
		Host.Seconds(0.5f);
		Light light = flash.GetComponent<Light>();
		Assert.False(light.enabled);
		flash.PlayMuzzle();
		Assert.True(light.enabled);
		Host.Step();
		// One step later the intensity of 2 is expected to have fallen by 35/60, to about 1.417,
		// checked to 3 decimals.
		Assert.Equal(2 - 35f / 60, light.intensity, 3);
		var lamp = Host.Make<SCRIPT_DISABLE_ON_SETTING>("Lamp", l => l.gameObject.AddComponent<Light>());
		// Quality level 1 is expected to switch the lamp's light off and level 3 to switch it back
		// on, each on the next step.
		QualitySettings.SetQualityLevel(1);
		Host.Step();
		Assert.False(lamp.GetComponent<Light>().enabled);
		QualitySettings.SetQualityLevel(3);
		Host.Step();
		Assert.True(lamp.GetComponent<Light>().enabled);
		var traffic = Host.Make<SCRIPT_TRAFFIC_LIGHT>("TrafficLight", t => t.lightRed.enabled = false);
		Func<string> state = () => (traffic.lightRed.enabled ? "R" : "") + (traffic.lightOrange.enabled ? "O" : "") + (traffic.lightGreen.enabled ? "G" : "");
		string seen = "";
		// Samples are taken at cumulative times of 0.5, 1.5, 21, 22, 31.5 and 32.5 s, giving
		// orange, red, red, red with orange, green, then orange. The light starts with red
		// disabled.
		foreach (float t in new[] { 0.5f, 1f, 19.5f, 1f, 9.5f, 1f })
		{
			Host.Seconds(t);
			seen += state() + " ";
		}
		Assert.Equal("O R R RO G O ", seen);
		Assert.Equal(traffic.spriteOrange, traffic.spriteRenderer.sprite);
	}

	[Fact]
	public void FX_4_ui_blinking_moving_info_lines()
	{
		var blink = Host.Make<SCRIPT_UI_BLINKING>("PressAnyKey", b => b.gameObject.AddComponent<Text>());
		Text text = blink.GetComponent<Text>();
		string seen = "";
		Host.Seconds(0.2f);
		// Samples at 0.2, 0.6, 1.0 and 1.4 s land alternately in on and off phases.
		for (int i = 0; i < 4; i++)
		{
			seen += text.enabled ? "on " : "off ";
			Host.Seconds(0.4f);
		}
		Assert.Equal("on off on off ", seen);
		var clouds = Host.Make<SCRIPT_UI_MOVING>("Clouds", m => m.speedX = 0.5f);
		// A speedX of 0.5 for 2 s gives a texture offset near 1, compared to one decimal.
		Host.Seconds(2f);
		Assert.Equal(1f, clouds.material.mainTextureOffset.x, 1);
		var line = Host.Make<SCRIPT_UI_INFO>("Info", i => i.gameObject.AddComponent<Text>());
		line.createMessage("x", Color.yellow);
		Assert.Equal("x", line.GetComponent<Text>().text);
		// At 5.5 s the text is about half faded; by 6.1 s the line object is expected to be
		// destroyed.
		Host.Seconds(5.5f);
		Assert.InRange(line.GetComponent<Text>().color.a, 0.4f, 0.6f);
		Host.Seconds(0.6f);
		Assert.False(line);
	}

	[Fact]
	public void FX_5_music_by_scene()
	{
		SCRIPT_PLAYER_SYSTEM p = LevelTests.Enter("CASTLE_LEVEL_2");
		SCRIPT_MANAGER_MUSIC music = p.GetComponentInChildren<SCRIPT_MANAGER_MUSIC>();
		// CASTLE_LEVEL_2 selects music_castle_2 and its track label. Loading GRAVEYARD_LEVEL_2 and
		// passing its entry screen swaps both.
		Assert.Equal(music.music_castle_2, music.musicSource.clip);
		Assert.Equal("Medieval 09 - Gatherum", music.lblCurrentTrack.text);
		Host.LoadScene("GRAVEYARD_LEVEL_2");
		Host.Seconds(0.3f);
		Host.Press(KeyCode.Space);
		Host.Step(2);
		Assert.Equal(music.music_graveyard_2, music.musicSource.clip);
		Assert.Equal("Medieval 06 - Bastille", music.lblCurrentTrack.text);
		// The intermission clip replaces the level track but leaves the label on the last level
		// track.
		music.playIntermission();
		Host.Step(2);
		Assert.Equal(music.music_intermission, music.musicSource.clip);
		Assert.Equal("Medieval 06 - Bastille", music.lblCurrentTrack.text);
	}

	[Fact]
	public void FX_6_particle_and_clean_up_pieces()
	{
		var holder = Host.Make<SCRIPT_DESTROY_EMPTY>("Gibs");
		var last = new GameObject("Gib");
		last.transform.SetParent(holder.transform);
		Host.Step();
		Assert.True(holder);
		// Destroy takes effect at the end of the frame, so two steps are given: one for the child
		// to go and one for the holder to find itself empty.
		UnityEngine.Object.Destroy(last);
		Host.Step(2);
		Assert.False(holder);
		// With a 0.5 s duration and three particles, the object is expected alive at 1.2 s and
		// gone by 1.6 s.
		var smoke = Host.Make<SCRIPT_DESTROY_EMPTY_PS>("Smoke", e => e.gameObject.AddComponent<ParticleSystem>().main.duration = 0.5f);
		smoke.GetComponent<ParticleSystem>().Emit(3);
		Host.Seconds(1.2f);
		Assert.True(smoke);
		Host.Seconds(0.4f);
		Assert.False(smoke);
		var item = Host.Make<SCRIPT_ITEM_PHYSICS>("Potion", i => i.transform.position = new Vector3(3, 4, 3));
		// Dropped from y 4, the item is near y 2 after one second and rests at y 1.5 after two,
		// marked alreadyDone.
		Host.Seconds(1f);
		Assert.Equal(2f, item.transform.position.y, 1);
		Host.Seconds(1f);
		Assert.Equal(new Vector3(3, 1.5f, 3), item.transform.position);
		Assert.True(item.alreadyDone);
		var boom = Host.Make<SCRIPT_EXPLOSION>("Explosion");
		// The explosion object is expected to live between 2.9 and 3.1 s.
		Host.Seconds(2.9f);
		Assert.True(boom);
		Host.Seconds(0.2f);
		Assert.False(boom);
		var pickup = Host.Make<SCRIPT_FLOATING>("Pickup", f => f.transform.localPosition = new Vector3(0, 1, 0));
		float low = 1, high = 1;
		// Over 120 steps the pickup bobs around its start height of 1, reaching 0.8 and 1.2.
		for (int i = 0; i < 120; i++)
		{
			Host.Step();
			low = Mathf.Min(low, pickup.transform.localPosition.y);
			high = Mathf.Max(high, pickup.transform.localPosition.y);
		}
		Assert.Equal(0.8f, low, 2);
		Assert.Equal(1.2f, high, 2);
	}
}
