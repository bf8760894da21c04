/*
 * Drives the menu's settings manager and the per-scene graphics script through their public
 * handlers, then checks what each one writes to FileBasedPrefs, to its labels and to Unity's
 * global audio, screen, quality and display state. Most facts start from MenuSettings. Keys saved
 * before that call stand for an earlier session. Changes follow the menu's own pattern: set a
 * slider, toggle or dropdown, then call the matching handler. Screen changes also need
 * applySettings and a few stepped frames before the saved keys catch up.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : World
{
	// The menu's settings manager (on "MainMenuCamera"), with the player the menu scene holds.
	static SCRIPT_MANAGER_SETTINGS MenuSettings()
	{
		// Prefs written before this call are what the loaded manager reads, which is how facts
		// stage an earlier session's save.
		return MenuScene.Load().managerSettings;
	}

	// Waits past the entry screen of a level and presses a key to start playing.
	static void Enter()
	{
		Host.Seconds(0.3f);
		Host.Press(KeyCode.F1);
		Host.Step(2);
	}

	[Fact]
	public void SET_1_audio_volume_and_speaker_mode()
	{
		FileBasedPrefs.SetFloat("MusicVolume", -20); // saved in an earlier session
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		// The slider takes the saved decibel value, and the label is expected to read 50% at -20.
		Assert.Equal((-20f, "50%"), (s.musicSlider.value, s.txtMusic.text));
		s.musicSlider.value = -10;
		// RegulateMusic copies the slider into three places: the label (75% at -10), the
		// MusicVolume key and the mixer's musicVol parameter.
		s.RegulateMusic();
		Assert.Equal("75%", s.txtMusic.text);
		Assert.Equal(-10f, FileBasedPrefs.GetFloat("MusicVolume"));
		Assert.True(s.musicMixer.GetFloat("musicVol", out float vol) && vol == -10);

		// At the slider's minimum the label shows the localised Off text instead of a percentage,
		// and both the key and the mixer hold -80.
		s.musicSlider.value = s.musicSlider.minValue;
		s.RegulateMusic();
		Assert.Equal(LocalizationText.GetText("lblOff"), s.txtMusic.text);
		Assert.Equal(-80f, FileBasedPrefs.GetFloat("MusicVolume"));
		Assert.True(s.musicMixer.GetFloat("musicVol", out vol) && vol == -80);

		// The clip is playing before the mode change so the last check can show music survives the
		// one audio reset that the change causes.
		s.musicSource.clip = new AudioClip("theme", 60);
		s.musicSource.Play();
		int resets = AudioSettings.resets;
		// With maxValue 4, value 3 selects 5.1 Surround. RegulateAudioMode sets the label and
		// applyAudioSettings applies the mode.
		s.sliderAudioMode.maxValue = 4;
		s.sliderAudioMode.value = 3;
		s.RegulateAudioMode();
		s.applyAudioSettings();
		Assert.Equal("5.1 Surround", s.txtAudioMode.text);
		Assert.Equal(AudioSpeakerMode.Mode5point1, AudioSettings.speakerMode);
		Assert.Equal(resets + 1, AudioSettings.resets);
		Assert.True(s.musicSource.isPlaying);

		// After a restart a fresh store reads the saved volume back from its file.
		string folder = Application.persistentDataPath;
		// A different folder gives a store with no file, so HasKey is false. Switching back shows
		// the value is read from the file in the first folder.
		Application.persistentDataPath = Path.Combine(folder, "elsewhere");
		Assert.False(FileBasedPrefs.HasKey("MusicVolume"));
		Application.persistentDataPath = folder;
		Assert.Equal(-80f, FileBasedPrefs.GetFloat("MusicVolume"));
	}

	[Fact]
	public void SET_2_screen_and_quality()
	{
		PlayerPrefs.SetInt("UnitySelectMonitor", 2); // a third monitor, no longer connected
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		Host.Step(3); // the first run of a fresh save picks the largest mode, fullscreen
		// The largest mode is expected to be 1920x1080, saved as Resolution index 3, and the
		// missing third monitor leaves display 0 active.
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.True(Display.displays[0].active);
		Assert.Equal(3, FileBasedPrefs.GetInt("Resolution"));
		Assert.Equal(1, FileBasedPrefs.GetInt("Fullscreen"));
		int level = QualitySettings.GetQualityLevel();
		// Apply is disabled first to show that setQuality re-enables it. The Quality key still
		// holds 2 afterwards, so both the level and its save wait for Apply.
		s.btnApplySettings.interactable = false;
		s.sliderQuality.maxValue = 2;
		s.sliderQuality.value = 0;
		s.setQuality(); // without Apply: only the label changes
		Assert.Equal(LocalizationText.GetText("lblLow"), s.txtQuality.text);
		Assert.True(s.btnApplySettings.interactable);
		Assert.Equal(level, QualitySettings.GetQualityLevel());
		Assert.Equal(2, FileBasedPrefs.GetInt("Quality"));

		// Display 1, resolution index 2, windowed and sync off are staged through their handlers
		// and only take effect in applySettings.
		s.dropdownDisplay.value = 1;
		s.SelectDisplay();
		s.dropdownResolution.value = 2;
		s.SelectResolution();
		s.toggleFullscreen.isOn = false;
		s.setToggleFullscreen();
		s.toggleFramerate.isOn = false;
		s.toggleSyncFramerate();
		// Expected result: 1280x720 windowed, frame rate 300 and quality 0. At quality 0 the post
		// effects are disabled and their four toggles locked.
		s.applySettings();
		Assert.False(s.btnApplySettings.interactable);
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
		Assert.False(Screen.fullScreen);
		Assert.Equal(300, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.False(s.effects.enabled);
		Assert.False(s.toggleBloom.interactable || s.toggleSSAO.interactable || s.toggleMB.interactable || s.toggleRR.interactable);
		Assert.Equal(0, FileBasedPrefs.GetInt("Quality"));
		// Fullscreen still reads 1 right after Apply and turns 0 two frames later, so screen keys
		// must be checked only after stepping.
		Assert.Equal(1, FileBasedPrefs.GetInt("Fullscreen"));
		Host.Step(2);
		Assert.Equal(0, FileBasedPrefs.GetInt("Fullscreen"));
		Assert.Equal(2, FileBasedPrefs.GetInt("Resolution"));
		Assert.Equal(0, FileBasedPrefs.GetInt("SyncFramerate", -1));
		// Choosing display 1 is saved in Unity's UnitySelectMonitor key as well as activating that
		// display.
		Assert.Equal(1, PlayerPrefs.GetInt("UnitySelectMonitor"));
		Assert.True(Display.displays[1].active);

		// A later start keeps the player's mode, and the menu's settings hold it: Apply after
		// changing only the quality writes it back.
		Host.Reset(Application.persistentDataPath);
		// A reset on the same data path keeps the save. An Apply that changes only the quality
		// must write back the saved 1280x720 windowed mode, not the first-run largest mode.
		s = MenuSettings();
		Host.Step(3);
		s.sliderQuality.value = 1;
		s.setQuality();
		s.applySettings();
		Host.Step(2);
		Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(2, FileBasedPrefs.GetInt("Resolution"));
		Assert.Equal(0, FileBasedPrefs.GetInt("Fullscreen"));

		// So does the menu loaded again with a saved display that is not the last in the list.
		s.dropdownDisplay.value = 0;
		s.dropdownResolution.value = 2;
		s.applySettings();
		Host.Step(2);
		s = MenuSettings();
		Host.Step(3);
		// Both dropdowns are expected to come back at the saved indices 0 and 2, with the screen
		// still at 1280x720.
		Assert.Equal((1280, 720, 0, 2), (Screen.width, Screen.height, s.dropdownDisplay.value, s.dropdownResolution.value));
		Assert.Equal(2, FileBasedPrefs.GetInt("Resolution"));
	}

	[Fact]
	public void SET_3_post_effect_toggles()
	{
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		// Each toggle writes 0 or 1 to the Bloom key and flips bloom on the post-processing
		// profile. The -1 default shows that the key really exists.
		s.toggleBloom.isOn = false;
		s.setToggleBloom();
		Assert.Equal(0, FileBasedPrefs.GetInt("Bloom", -1));
		Assert.False(s.effects.profile.bloom.enabled);
		s.toggleBloom.isOn = true;
		s.setToggleBloom();
		Assert.Equal(1, FileBasedPrefs.GetInt("Bloom", -1));
		Assert.True(s.effects.profile.bloom.enabled);
	}

	[Fact]
	public void SET_4_retro_shader_crt_and_colour()
	{
		FileBasedPrefs.SetInt("ShaderCRT", 3); // chosen in an earlier session
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		string[] names = { "CRT", "LCD", "Monitor", "Retro", "Custom" };
		Preset[] presets = { s.shaderCRTPreset_CRT, s.shaderCRTPreset_LCD, s.shaderCRTPreset_Monitor, s.shaderCRTPreset_Retro, s.shaderCRTPreset_Custom };
		// A saved ShaderCRT of 3 selects presets[2], the Monitor preset, so the stored value is
		// the preset index plus one and 0 means off.
		Assert.Same(presets[2], s.shaderCRT.curPreset);
		// Each ChangeCRTShader call moves on one preset: Monitor to Retro (saved 4), then Custom
		// (saved 5). The call after Custom turns the shader off and saves 0.
		for (int i = 3; i < 5; i++)
		{
			s.ChangeCRTShader();
			Assert.Equal("CRT Shader : " + names[i], s.shaderCRTText.text);
			Assert.Same(presets[i], s.shaderCRT.curPreset);
			Assert.True(s.shaderCRT.enabled);
			Assert.Equal(i + 1, FileBasedPrefs.GetInt("ShaderCRT"));
		}
		s.ChangeCRTShader();
		Assert.Equal("CRT Shader : " + LocalizationText.GetText("lblOff"), s.shaderCRTText.text);
		Assert.False(s.shaderCRT.enabled);
		Assert.Equal(0, FileBasedPrefs.GetInt("ShaderCRT", -1));

		// Turning the retro shader on saves 1, enables it and unlocks its strength, resolution and
		// palette sliders.
		s.toggleShader.isOn = true;
		s.setToggleShader();
		Assert.Equal(1, FileBasedPrefs.GetInt("Shader"));
		Assert.True(s.shader.enabled);
		Assert.True(s.sliderRetroShaderStrength.interactable && s.sliderRetroShaderResolution.interactable && s.sliderRetroShaderPalette.interactable);

		// maxValue is raised first so the slider can hold 1.2. The value then reaches the colour
		// correction and the Saturation key unchanged.
		s.sliderSaturation.maxValue = 2;
		s.sliderSaturation.value = 1.2f;
		s.RegulateSaturation();
		Assert.Equal(1.2f, s.colorCorrection.saturation);
		Assert.Equal(1.2f, FileBasedPrefs.GetFloat("Saturation"));
	}

	[Fact]
	public void SET_5_gameplay_preferences()
	{
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		var player = GameObject.FindWithTag("Player");
		var weapons = player.GetComponentInChildren<SCRIPT_WEAPON_SWITCH>(true);
		Transform view = player.GetComponentInChildren<SimpleSmoothMouseLook>().transform;
		// Feeds one frame of upward mouse input and returns how far the view's forward vector
		// rose. Its sign shows whether the look is inverted.
		float LookUp()
		{
			float before = view.forward.y;
			Host.SetAxis("Mouse Y", 5);
			Host.Step();
			Host.SetAxis("Mouse Y", 0);
			return view.forward.y - before;
		}

		// A fresh save has no Crosshair key: the crosshair stays hidden in a level.
		Host.LoadScene("DUNGEONS_LEVEL_1");
		Enter();
		Assert.False(weapons.crosshairHUD.enabled);
		float plain = LookUp();
		float heading = player.transform.eulerAngles.y;
		Host.SetAxis("Mouse X", 5);
		Host.Step();
		Host.SetAxis("Mouse X", 0);
		Assert.Equal(heading + 5, player.transform.eulerAngles.y, 2); // the mouse turns the player

		// The settings change in the menu between two visits to the level. The same player
		// reference is asserted on after each load.
		Host.LoadScene("SCENE_MENU");
		Host.Step();
		// Fetched by name here because the menu is loaded directly rather than through
		// MenuSettings.
		s = GameObject.Find("MainMenuCamera").GetComponent<SCRIPT_MANAGER_SETTINGS>();
		s.toggleCrosshair.isOn = true;
		s.setToggleCrosshairs();
		s.toggleHoldToRun.isOn = true;
		s.setHoldToRun();
		s.toggleIYA.isOn = true;
		s.setToggleIYA();
		Assert.Equal(1, FileBasedPrefs.GetInt("Crosshair"));
		Assert.Equal(1, FileBasedPrefs.GetInt("ToggleHoldToRun"));
		Assert.True(player.GetComponent<SCRIPT_PLAYER_MOVEMENT>().holdToRun);

		Host.LoadScene("DUNGEONS_LEVEL_1");
		Enter();
		Assert.True(weapons.crosshairHUD.enabled);
		float inverted = LookUp();
		// plain must be non-zero for the sign comparison to mean anything. With inversion on, the
		// same upward input must move the view the other way.
		Assert.True(plain != 0 && System.Math.Sign(plain) == -System.Math.Sign(inverted));
	}

	[Fact]
	public void SET_6_language()
	{
		SCRIPT_MANAGER_SETTINGS s = MenuSettings();
		// LanguageUI is expected to colour the chosen language's button with selected and every
		// other button with notSelected.
		var buttons = Host.Make<LanguageUI>("LanguageOptions", l =>
		{
			l.settings = s;
			l.selected = Color.red;
			l.notSelected = Color.white;
		});
		// The label is built inactive so that Fill and labelName are set before it wakes. Once
		// activated it shows Display in the starting language with the standard font.
		var label = new GameObject("lblDisplay");
		label.SetActive(false);
		label.AddComponent<Text>().fontSize = 22;
		var languageUI = label.AddComponent<SCRIPT_LANGUAGE_UI>();
		Host.Fill(languageUI);
		languageUI.labelName = "lblDisplay";
		label.SetActive(true);
		Host.Step();
		Assert.Equal("Display", label.GetComponent<Text>().text);
		Assert.Same(languageUI.standardFont, label.GetComponent<Text>().font);

		// Index 5 selects RU and is saved as CurrentLanguage. The display dropdown, CRT label and
		// quality label are then expected in the new language.
		s.SetLanguage(5);
		Host.Step();
		Assert.Equal("RU", LocalizationText.GetLanguage());
		Assert.Equal(5, FileBasedPrefs.GetInt("CurrentLanguage"));
		string display = LocalizationText.GetText("lblDisplay");
		Assert.NotEqual("Display", display);
		Assert.Equal(display + " 1", s.dropdownDisplay.options[0].text);
		Assert.Equal("CRT Shader : " + LocalizationText.GetText("lblOff"), s.shaderCRTText.text);
		Assert.Equal(LocalizationText.GetText("lblHigh"), s.txtQuality.text);
		Assert.Equal(Color.red, buttons.btnRU.color);
		foreach (Image b in new[] { buttons.btnEN, buttons.btnPL, buttons.btnDE, buttons.btnFR, buttons.btnES, buttons.btnZN, buttons.btnBR })
			Assert.Equal(Color.white, b.color);
		Assert.Equal(display, label.GetComponent<Text>().text);
		// The label switches to the Russian font but keeps its own size of 22.
		Assert.Same(languageUI.russianFont, label.GetComponent<Text>().font);
		Assert.Equal(22, label.GetComponent<Text>().fontSize);

		// An unknown index in the save leaves the language as it was on the next scene load.
		FileBasedPrefs.SetInt("CurrentLanguage", 9);
		Host.LoadScene("DUNGEONS_LEVEL_1");
		Assert.Equal("RU", LocalizationText.GetLanguage());
	}

	[Fact]
	public void SET_7_field_of_view()
	{
		SCRIPT_FOV_MANAGER fov = null;
		// The setup gives the FOV manager a 60 to 110 slider and its camera and weapon-holder
		// links. On a fresh save the stored values come back as 70 and an offset of 0.
		Rigs.Player(setup: root =>
		{
			fov = root.GetComponentInChildren<SCRIPT_FOV_MANAGER>(true);
			fov.fovSlider.minValue = 60;
			fov.fovSlider.maxValue = 110;
			fov.cameraMain = root.GetComponentInChildren<Camera>(true);
			fov.fovObj = fov.cameraMain.transform.Find("WeaponHolder");
		});
		Assert.Equal(70, FileBasedPrefs.GetInt("player_fov"));
		Assert.Equal(0f, FileBasedPrefs.GetFloat("player_fov_pos", -1));

		// changeFov at 88 sets the field, the camera, the label and the saved key to 88. It also
		// moves the weapon holder to z -0.06 and saves that offset, checked to four places.
		fov.fovSlider.value = 88;
		fov.changeFov();
		Assert.Equal(88, fov.fov);
		Assert.Equal(88f, fov.cameraMain.fov);
		Assert.Equal(-0.06f, fov.fovObj.localPosition.z, 4);
		Assert.Equal(88, FileBasedPrefs.GetInt("player_fov"));
		Assert.Equal(-0.06f, FileBasedPrefs.GetFloat("player_fov_pos"), 4);
		Assert.Equal("88", fov.fovText.text);

		// Writing 130 to fov directly bypasses the slider. After one frame it is clamped to the
		// slider's maximum of 110 and the camera follows.
		fov.fov = 130;
		Host.Step();
		Assert.Equal(110, fov.fov);
		Assert.Equal(110f, fov.cameraMain.fov);
	}

	[Fact]
	public void SET_8_per_scene_graphics()
	{
		// Once the graphics script runs, these keys are expected to give a 640x480 retro shader at
		// strength 1 and the Monitor CRT preset. Saturation and music volume reach the colour
		// correction and the mixer.
		FileBasedPrefs.SetInt("Shader", 2);
		FileBasedPrefs.SetInt("ShaderCRT", 3);
		FileBasedPrefs.SetFloat("Saturation", 1.2f);
		FileBasedPrefs.SetFloat("MusicVolume", -20);
		var g = Host.Make<SCRIPT_SET_GRAPHICS>("Graphics");
		Host.Step();
		Assert.True(g.shader.enabled);
		Assert.Equal(640, g.shader.horizontalResolution);
		Assert.Equal(480, g.shader.verticalResolution);
		Assert.Equal(1f, g.shader.strength);
		Assert.True(g.shaderCRT.enabled);
		Assert.Same(g.shaderCRTPreset_Monitor, g.shaderCRT.curPreset);
		Assert.Equal(1.2f, g.colorCorrection.saturation);
		Assert.True(g.musicMixer.GetFloat("musicVol", out float vol) && vol == -20);

		FileBasedPrefs.DeleteAll(); // a fresh save
		// With no keys at all both shaders stay off, so a missing key means disabled.
		g = Host.Make<SCRIPT_SET_GRAPHICS>("Graphics");
		Host.Step();
		Assert.False(g.shader.enabled);
		Assert.False(g.shaderCRT.enabled);
	}

	[Fact]
	public void SET_9_aspect_ratio_of_a_resolution()
	{
		// The expected ratios are the sizes divided by their greatest common divisor: 120 for
		// 1920x1080 and 256 for 1024x768.
		Assert.Equal(new Vector2(16, 9), CalcAspectRatio.GetAspectRatio(1920, 1080));
		Assert.Equal(new Vector2(4, 3), CalcAspectRatio.GetAspectRatio(1024, 768));
	}
}
