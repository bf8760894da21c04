/*
 * Loads, shows, applies and saves the game's options: screen mode, quality, post effects, colour
 * correction, retro pixel and CRT shaders, audio, controls, HUD and language. Each option has an
 * int or float field that mirrors a FileBasedPrefs key. InitialSettings copies older PlayerPrefs
 * entries across and builds the display and resolution lists. SetStartValues then writes defaults
 * for missing keys, reads the stored values into the fields and UI while ignoreValueChanges mutes
 * the handlers, and applies screen and quality. After that the public handlers, wired to UI
 * events, change fields; most save at once, but screen and quality wait for applySettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[System.Serializable]
public class SCRIPT_MANAGER_SETTINGS : MonoBehaviour
{
  
	/// <summary>
	/// When onlyApplySettings is true, SetStartValues and applyQualitySettings skip every slider,
	/// text and button assignment and only read, apply and save the stored values.
	/// </summary>
	[Header("UI OPTIONS")]//
    public bool onlyApplySettings = false;
	/// <summary>
	/// Its culling mask switches between the UI and UI_MENU layers together and UI_MENU alone,
	/// following the HUD toggle.
	/// </summary>
	public Camera hudCamera;
	/// <summary>
	/// May be left unassigned; the minimap code checks for null before showing or hiding it.
	/// </summary>
	public GameObject minimap;	
	/// <summary>
	/// May be left unassigned; when set, it receives the hold-to-run choice both at start and when
	/// the toggle changes.
	/// </summary>
	public SCRIPT_PLAYER_MOVEMENT movementScript;
	/// <summary>
	/// Index 0 to 7, turned into a language code by setCurrentLanguage and saved under
	/// CurrentLanguage.
	/// </summary>
	public int currentLanguage = 0;
	/// <summary>
	/// Index into resolutions, which is also the dropdown index because FindResolutions adds one
	/// option per array entry in order. applyScreenSettings reads resolutions[selectedResolution],
	/// so it must be below resolutions.Length.
	/// </summary>
	private int selectedResolution;
	/// <summary>
	/// Index into Display.displays. Unlike the other screen values it is kept in PlayerPrefs under
	/// UnitySelectMonitor rather than in FileBasedPrefs.
	/// </summary>
	private int selectedDisplay;
	/// <summary>
	/// 1 means fullscreen and 0 windowed; it is passed to Screen.SetResolution as the fullscreen
	/// flag.
	/// </summary>
	private int selectedFullscreen;
	/// <summary>
	/// 1 ties Application.targetFrameRate to the chosen resolution's refresh rate; 0 sets it to
	/// 300.
	/// </summary>
	private int syncFramerate;
	/// <summary>
	/// Quality level 0, 1 or 2. Only level 2 turns on the post-processing behaviour and its effect
	/// toggles.
	/// </summary>
	private int selectedQuality;
	/// <summary>
	/// 1 turns the retro pixel shader and lightSource on; any other value turns them off.
	/// </summary>
	private int shaderOption;
	/// <summary>
	/// 0 disables the CRT component; 1 to 5 select the CRT, LCD, Monitor, Retro and Custom presets
	/// in that order.
	/// </summary>
	private int shaderCRTOption;
	private int ssaoOption;
	private int reflectionsOption;
	private int bloomOption;
	private int motionBlurOption;
	/// <summary>
	/// Stored under BloodDecalsAmount, which defaults to 200 when the key is missing.
	/// </summary>
	private int maxBloodDecals;
	private int crosshairOption;
	private int enemybarOption;
	/// <summary>
	/// The 7 only holds until SetStartValues loads the Sensivity key, and it stays 7 in
	/// onlyApplySettings mode because that load is skipped there.
	/// </summary>
	private int mouseSensivity = 7;
	private int invertMouseOption;
	private int lockYAxisOption;
	private int toggleHUDOption;
	/// <summary>
	/// Read from HeadbobAmount in SetStartValues and returned by GetHeadbobAmount, so it is also
	/// available in onlyApplySettings mode.
	/// </summary>
	private float headbobAmount;
	private int holdToRunOption;
	private int minimapOption;
	private int changeWeaponOnEmptyOption;
	/// <summary>
	/// Strength 0 to 1 taken from the slider, defaulting to 0.5 when RetroShaderStr is missing.
	/// </summary>
	private float retroShaderStrengthOption;
	/// <summary>
	/// 0 is the native screen size and 1 to 4 are the fixed downscaled sizes shown as x2, x4, x6
	/// and x8.
	/// </summary>
	private int retroShaderResolutionOption;
	/// <summary>
	/// Index 0 to 9 into the ten colormap fields; any other value leaves the shader's current
	/// colormap in place.
	/// </summary>
	private int retroShaderPaletteOption;
	
	//Video
	public Toggle toggleFullscreen;
	/// <summary>
	/// Its interactable state marks pending screen or quality changes; the selection handlers
	/// enable it and applySettings disables it.
	/// </summary>
	public Button btnApplySettings;
	public Toggle toggleFramerate;
	public Slider sliderResolution;
	public Dropdown dropdownResolution;
	public Dropdown dropdownDisplay;
	public Text txtResolution;
	public Slider sliderQuality;
	public Text txtQuality;
	
	public Slider sliderSaturation;
	public Text txtSaturation;
	public Slider sliderSharpness;
	public Text txtSharpness;
	public Slider sliderBrightness;
	public Text txtBrightness;
	public Slider sliderTemperature;
	public Text txtTemperature;
	public Slider sliderThreshold;
	public Text txtThreshold;
	
	public Toggle toggleSSAO;
	public Toggle toggleRR;
	public Toggle toggleBloom;
	public Toggle toggleMB;
	
	//RETRO
	public Toggle toggleShader;
	public Slider sliderRetroShaderPalette;
	public Text txtRetroShaderPalette;
	public Slider sliderRetroShaderStrength;
	public Text txtRetroShaderStrength;
	public Slider sliderRetroShaderResolution;
	public Text txtRetroShaderResolution;
	public Text shaderCRTText;
	public Slider shaderCRTCurveSlider;
	public Text txtShaderCRTCurve;
	public Slider horizontalScanlineStrengthSlider;
	public Text txtHorizontalScanlineStrength;
	public Slider verticalScanlineStrengthSlider;
	public Text txtVerticalScanlineStrength;
	public Slider scanlineSizeSlider;
	public Text txtScanlineSize;
	public Slider scanlineSpacingSlider;
	public Text txtScanlineSpacing;
	public Slider movScanlineStrengthSlider;
	public Text txtMovScanlineStrength;
	public Slider movScanlineSizeSlider;
	public Text txtMovScanlineSize;
	public Slider movScanlineSpeedSlider;
	public Text txtMovScanlineSpeed;
	public Slider noiseStrengthSlider;
	public Text txtNoise;
	public Slider distortionStrengthSlider;
	public Text txtDistortion;
	public Slider jitterSlider;
	public Text txtJitter;
	public Slider wobbleSlider;
	public Text txtWobble;

	/// <summary>
	/// Steps 0 to 4 map to Mono, Stereo, Quad, 5.1 and 7.1 in RegulateAudioMode.
	/// </summary>
	public Slider sliderAudioMode;
	public Text txtAudioMode;
	public Slider sfxSlider;
	public Text txtSFX;
	public Slider musicSlider;
	public Text txtMusic;
	public Toggle toggleCrosshair;
	public Toggle toggleEL;
	public Toggle toggleIYA;
	public Toggle toggleLYA;
	public Toggle toggleHUD;
	public Toggle toggleMinimap;
	public Toggle toggleChangeWeaponOnEmpty;
	public Toggle toggleHoldToRun;
	public Slider mouseSensivitySlider;
	public Text txtMouseSensivity;
	public Slider bloodDecalsSlider;
	public Text bloodDecalsText;
	public Slider headbobAmountSlider;
	public Text headbobAmountText;

    [Header("AUDIO")]
	public AudioMixer sfxMixer;
	public AudioMixer musicMixer;
	/// <summary>
	/// Filled from AudioSettings.GetConfiguration in SetStartValues, so applyAudioSettings changes
	/// only the speaker mode and keeps the other settings as Unity reported them.
	/// </summary>
	public AudioConfiguration audioConfig;
	/// <summary>
	/// Staged by RegulateAudioMode and applied only when applyAudioSettings resets the audio
	/// system. It is not written to prefs.
	/// </summary>
	public AudioSpeakerMode speakerMode;
	public AudioSource soundSource;
	public AudioSource musicSource;
	public AudioClip selectAudio;
	public AudioClip clickAudio;
	
	private int voiceValue;
	private int sfxValue;
	private int musicValue;
	/// <summary>
	/// Replaced from Screen.resolutions by each FindResolutions call, so stored indices refer to
	/// the list as it was when they were chosen.
	/// </summary>
	public Resolution[] resolutions;
	/// <summary>
	/// Filled from Display.displays by FindDisplays and used to build the display dropdown.
	/// </summary>
	public Display[] displays;

	[Header("COMPONENTS")]
	public PostProcessingHandler ppHandler;
	/// <summary>
	/// Its saturation, sharpness, brightness, temperature and threshold are written both from saved
	/// prefs and live from the sliders.
	/// </summary>
	public Uniarts.ColorCorrection.ColorCorrectionPro colorCorrection;
	/// <summary>
	/// Enabled by shaderOption. Its horizontal and vertical resolution, strength and colormap
	/// follow the retro shader options.
	/// </summary>
	public AlpacaSound.RetroPixelPro.RetroPixelPro shader;
	/// <summary>
	/// Ten colormaps; setRetroShaderOnStart and setRetroShaderPalette pick one by
	/// retroShaderPaletteOption from 0 to 9, in the order of their if chains rather than the order
	/// declared here.
	/// </summary>
	public AlpacaSound.RetroPixelPro.Colormap paletteC64;
	public AlpacaSound.RetroPixelPro.Colormap paletteC64Ext;
	public AlpacaSound.RetroPixelPro.Colormap paletteCGA16;
	public AlpacaSound.RetroPixelPro.Colormap paletteGameboy;
	public AlpacaSound.RetroPixelPro.Colormap paletteEndesga16;
	public AlpacaSound.RetroPixelPro.Colormap paletteEndesga36;
	public AlpacaSound.RetroPixelPro.Colormap paletteMatriax8c;
	public AlpacaSound.RetroPixelPro.Colormap palettePico8;
	public AlpacaSound.RetroPixelPro.Colormap paletteZxspectrum;
	public AlpacaSound.RetroPixelPro.Colormap paletteAmstradcpc;
	/// <summary>
	/// The CRT effect component. Its curPreset is set to one of the five presets below by
	/// shaderCRTOption.
	/// </summary>
	public SimpleCRT shaderCRT;
	public Preset shaderCRTPreset_CRT;
	public Preset shaderCRTPreset_LCD;
	public Preset shaderCRTPreset_Monitor;
	public Preset shaderCRTPreset_Retro;
	/// <summary>
	/// The only preset edited at runtime: the CRT sliders write into it and SetStartValues fills it
	/// from the CRT_ keys.
	/// </summary>
	public Preset shaderCRTPreset_Custom;
	/// <summary>
	/// Enabled at quality 2 and disabled at 0 and 1 by applyQualitySettings.
	/// </summary>
	public UnityEngine.PostProcessing.PostProcessingBehaviour effects;
	public SCRIPT_VO_WHEN_SPOTTED lifebarScript;
	/// <summary>
	/// Optional; it is enabled and disabled together with the retro shader.
	/// </summary>
	public Light lightSource;
	/// <summary>
	/// Raised only during SetStartValues. Programmatic slider and toggle assignments fire their
	/// change events, and the guarded handlers then return at once instead of saving the values
	/// being loaded.
	/// </summary>
	private bool ignoreValueChanges = false;
	public UnityEngine.EventSystems.EventSystem currentEventSystem;
	public bool isMenu;
	
	//Start
	public virtual void InitialSettings()
	{
		// The order matters. importSaves may write CurrentLanguage and other keys that
		// SetStartValues reads. Both lists must exist before SetStartValues assigns dropdown
		// indices and starts the screen coroutine that indexes resolutions. The four set...OnStart
		// calls at the end repeat work that SetStartValues already did when the UI is shown, but
		// now ignoreValueChanges is false.
		Debug.Log("Checking for Initial Graphic Settings...");
		importSaves();
		FindDisplays();
		FindResolutions();
		SetStartValues();
		InitialResCheck();
		setEffectsOnStart();
		setRetroShaderOnStart();
		setCRTShaderOnStart();
		setMiscOnStart();
	}

	public virtual void InitialResCheck()
	{
		// Runs its block only while the stored flag reads 0, forcing fullscreen and the last entry
		// of the resolution list on that start. The flag is then set to 1 so later starts keep the
		// saved choice. This coroutine starts after the one in SetStartValues, so its
		// Screen.SetResolution request is the later one.
		if (FileBasedPrefs.GetInt("InitialResCheck") == 0)
		{
			FindResolutions();
			selectedFullscreen = 1;
			selectedResolution = resolutions.Length - 1;
			StartCoroutine(applyScreenSettings());
			FileBasedPrefs.SetInt("InitialResCheck", 1);
		}
	}
	
	//Resolution Selection
	public virtual void FindResolutions()
	{
		// Each resolution becomes one dropdown option labelled with Resolution.ToString, added in
		// array order, so option i always matches resolutions[i]. Assigning value on every pass
		// leaves the last option selected until a caller sets another.
		resolutions = Screen.resolutions;
		if (dropdownResolution != null)
		{
			dropdownResolution.ClearOptions();
			string display = null;
			for (int i = 0; i < resolutions.Length; i++)
			{
				display = resolutions[i].ToString();
				dropdownResolution.options.Add(new Dropdown.OptionData(display));
				dropdownResolution.options[i].text = display;
				dropdownResolution.value = i;
			}
		}
	}

	public virtual void FindDisplays()
	{
		// Labels are the localized lblDisplay text plus a 1-based number, so with three displays
		// indices 0, 1 and 2 show numbers 1, 2 and 3. That keeps each dropdown index equal to its
		// Display.displays index.
		displays = Display.displays;

		if (dropdownDisplay != null)
		{
			dropdownDisplay.ClearOptions();
			string display = null;
			for (int i = 0; i < displays.Length; i++)
			{
				display = LocalizationText.GetText("lblDisplay") + " " + (i + 1);
				dropdownDisplay.options.Add(new Dropdown.OptionData(display));
				dropdownDisplay.options[i].text = display;
				dropdownDisplay.value = i;
			}
			// Refreshes the caption, which otherwise could keep showing text from the options that
			// ClearOptions removed.
			dropdownDisplay.RefreshShownValue();
		}
	}
	
	public virtual void SetStartValues()
	{
		// Stays raised until the final line, so every slider, toggle and dropdown assignment below
		// reaches the guarded handlers while they ignore it.
		ignoreValueChanges = true;
        
		#region Set PlayerPrefs if they don't exist

		// The language is set before any localized text is fetched further down (Off labels,
		// quality names, native resolution label), so those labels appear in the stored language.
		if (FileBasedPrefs.HasKey("CurrentLanguage")) {
			currentLanguage = FileBasedPrefs.GetInt("CurrentLanguage");
			setCurrentLanguage();
		}
        
		// Defaults are written only for missing keys, so existing choices survive. Keys without a
		// default here, such as Shader, ShaderCRT, Crosshair, the CRT_ and colour keys, are read
		// below with whatever FileBasedPrefs returns for an absent key.
		if (!FileBasedPrefs.HasKey("Sensivity"))
			FileBasedPrefs.SetInt("Sensivity", 50);

		if (!FileBasedPrefs.HasKey("BloodDecalsAmount"))
			FileBasedPrefs.SetInt("BloodDecalsAmount", 200);

		if (!FileBasedPrefs.HasKey("ToggleHUD"))
			FileBasedPrefs.SetInt("ToggleHUD", 1);
		
		if (!FileBasedPrefs.HasKey("ToggleHoldToRun"))
			FileBasedPrefs.SetInt("ToggleHoldToRun", 0);
		
		if (!FileBasedPrefs.HasKey("ToggleMinimap"))
			FileBasedPrefs.SetInt("ToggleMinimap", 1);
		
		if (!FileBasedPrefs.HasKey("ToggleChangeWeaponOnEmpty"))
			FileBasedPrefs.SetInt("ToggleChangeWeaponOnEmpty", 1);
		
		if (!FileBasedPrefs.HasKey("RetroShaderStr"))
			FileBasedPrefs.SetFloat("RetroShaderStr", 0.5f);
		
		//Gfx
		if (!FileBasedPrefs.HasKey("Quality"))
			FileBasedPrefs.SetInt("Quality", 2);
		
		if (!FileBasedPrefs.HasKey("Threshold"))
			FileBasedPrefs.SetFloat("Threshold", 0.1f);
		
		if (!FileBasedPrefs.HasKey("AmbientOcclusion"))
			FileBasedPrefs.SetInt("AmbientOcclusion", 1);
        
		if (!FileBasedPrefs.HasKey("RealtimeReflections"))
			FileBasedPrefs.SetInt("RealtimeReflections", 1);
        
		if (!FileBasedPrefs.HasKey("Bloom"))
			FileBasedPrefs.SetInt("Bloom", 1);
        
		if (!FileBasedPrefs.HasKey("MotionBlur"))
			FileBasedPrefs.SetInt("MotionBlur", 1);
		
		//Screen
		if (!FileBasedPrefs.HasKey("Fullscreen")) {
			// A missing Fullscreen key means fullscreen, and it is saved at once so later starts
			// take the else branch.
			selectedFullscreen = 1;

			FileBasedPrefs.SetInt("Fullscreen", selectedFullscreen);
		} else {
			selectedFullscreen = FileBasedPrefs.GetInt("Fullscreen");
		}
		
		if (!FileBasedPrefs.HasKey("Resolution")){
			// Index 0 is the first entry of Screen.resolutions. On the first start InitialResCheck
			// replaces it with the last entry.
			selectedResolution = 0;

			FileBasedPrefs.SetInt("Resolution", selectedResolution);
		} else {
			selectedResolution = FileBasedPrefs.GetInt("Resolution");
		}
		
		// The monitor is read from and written to PlayerPrefs, while the other screen values use
		// FileBasedPrefs.
		if (!PlayerPrefs.HasKey("UnitySelectMonitor")){
			PlayerPrefs.SetInt("UnitySelectMonitor", 0);
			selectedDisplay = 0;
		} else {
			selectedDisplay = PlayerPrefs.GetInt("UnitySelectMonitor");
		}
		// A monitor saved on a setup with more displays than are now connected falls back to the
		// first one.
		if (selectedDisplay >= Display.displays.Length)
			selectedDisplay = 0;
		
		// Framerate sync defaults to off, which makes applyScreenSettings target 300 frames per
		// second.
		if (!FileBasedPrefs.HasKey("SyncFramerate")) {
			syncFramerate = 0;

			FileBasedPrefs.SetInt("SyncFramerate", syncFramerate);
		} else {
			syncFramerate = FileBasedPrefs.GetInt("SyncFramerate");
		}
		
		// No default is written for HeadbobAmount; it is read directly whether or not the key
		// exists.
		headbobAmount = FileBasedPrefs.GetFloat("HeadbobAmount");

		if (!onlyApplySettings)
		{
			//Slider Start Values

			headbobAmountSlider.value = headbobAmount;
			headbobAmountText.text = "" + headbobAmount;

			// The custom CRT preset is always filled from the CRT_ keys, even when another preset
			// is active, so switching to Custom later shows the user's values. Scanline size and
			// spacing are saved as floats and cast back, so a stored 3.0 becomes 3.
			shaderCRTPreset_Custom.screenCurve = FileBasedPrefs.GetFloat("CRT_Curve");
			shaderCRTPreset_Custom.horizontalScanlineStrength = FileBasedPrefs.GetFloat("CRT_HorizontalScanlineStrength");
			shaderCRTPreset_Custom.verticalScanlineStrength = FileBasedPrefs.GetFloat("CRT_VerticalScanlineStrength");
			shaderCRTPreset_Custom.scanlineSize = (int)FileBasedPrefs.GetFloat("CRT_ScanlineSize");
			shaderCRTPreset_Custom.scanlineSpacing = (int)FileBasedPrefs.GetFloat("CRT_ScanlineSpacing");
			shaderCRTPreset_Custom.movScanlineStrength = FileBasedPrefs.GetFloat("CRT_MovScanlineStrength");
			shaderCRTPreset_Custom.movScanlineSize = FileBasedPrefs.GetFloat("CRT_MovScanlineSize");
			shaderCRTPreset_Custom.movScanlineSpeed = FileBasedPrefs.GetFloat("CRT_MovScanlineSpeed");
			shaderCRTPreset_Custom.noiseStrength = FileBasedPrefs.GetFloat("CRT_NoiseStrength");
			shaderCRTPreset_Custom.noiseDistortion = FileBasedPrefs.GetFloat("CRT_Distortion");
			shaderCRTPreset_Custom.jitter = FileBasedPrefs.GetFloat("CRT_Jitter");
			shaderCRTPreset_Custom.wobble = FileBasedPrefs.GetFloat("CRT_Wobble");
		
			// Assigning dropdown values raises their change events. ignoreValueChanges does not
			// guard SelectResolution, so it also runs and enables the Apply button, which is
			// disabled again below. SelectDisplay returns at once, so the resolution list is not
			// rebuilt over the saved resolution.
			dropdownResolution.value = selectedResolution;
			dropdownDisplay.value = selectedDisplay;

			// Each CRT slider and its label take the preset value. Because ignoreValueChanges is
			// raised, the Regulate handlers fired by these assignments do not save again.
			txtShaderCRTCurve.text = ""+ shaderCRTPreset_Custom.screenCurve;
			shaderCRTCurveSlider.value = shaderCRTPreset_Custom.screenCurve;

			txtHorizontalScanlineStrength.text = ""+ shaderCRTPreset_Custom.screenCurve;
			horizontalScanlineStrengthSlider.value = shaderCRTPreset_Custom.horizontalScanlineStrength;
			txtHorizontalScanlineStrength.text = "" + shaderCRTPreset_Custom.horizontalScanlineStrength;
		
			verticalScanlineStrengthSlider.value = shaderCRTPreset_Custom.verticalScanlineStrength;
			txtVerticalScanlineStrength.text = "" + shaderCRTPreset_Custom.verticalScanlineStrength;
		
			scanlineSizeSlider.value = shaderCRTPreset_Custom.scanlineSize;
			txtScanlineSize.text = "" + shaderCRTPreset_Custom.scanlineSize;
		
			scanlineSpacingSlider.value = shaderCRTPreset_Custom.scanlineSpacing;
			txtScanlineSpacing.text = "" + shaderCRTPreset_Custom.scanlineSpacing;

			movScanlineStrengthSlider.value = shaderCRTPreset_Custom.movScanlineStrength;
			txtMovScanlineStrength.text = "" + shaderCRTPreset_Custom.movScanlineStrength;

			movScanlineSizeSlider.value = shaderCRTPreset_Custom.movScanlineSize;
			txtMovScanlineSize.text = "" + shaderCRTPreset_Custom.movScanlineSize;
		
			movScanlineSpeedSlider.value = shaderCRTPreset_Custom.movScanlineSpeed;
			txtMovScanlineSpeed.text = "" + shaderCRTPreset_Custom.movScanlineSpeed;

			noiseStrengthSlider.value = shaderCRTPreset_Custom.noiseStrength;
			txtNoise.text = "" + shaderCRTPreset_Custom.noiseStrength;
		
			distortionStrengthSlider.value = shaderCRTPreset_Custom.noiseDistortion;
			txtDistortion.text = "" + shaderCRTPreset_Custom.noiseDistortion;
		
			jitterSlider.value = shaderCRTPreset_Custom.jitter;
			txtJitter.text = "" + shaderCRTPreset_Custom.jitter;
		
			wobbleSlider.value = shaderCRTPreset_Custom.wobble;
			txtWobble.text = "" + shaderCRTPreset_Custom.wobble;
		}

		// These reads come after the default block, so keys such as Quality, AmbientOcclusion and
		// ToggleHUD have at least their defaults here.
		selectedQuality = FileBasedPrefs.GetInt("Quality");
		shaderOption = FileBasedPrefs.GetInt("Shader");
		shaderCRTOption = FileBasedPrefs.GetInt("ShaderCRT");
		ssaoOption = FileBasedPrefs.GetInt("AmbientOcclusion");
		reflectionsOption = FileBasedPrefs.GetInt("RealtimeReflections");
		bloomOption = FileBasedPrefs.GetInt("Bloom");
		motionBlurOption = FileBasedPrefs.GetInt("MotionBlur");
		crosshairOption = FileBasedPrefs.GetInt("Crosshair");
		enemybarOption = FileBasedPrefs.GetInt("EnemyLifebar");
		invertMouseOption = FileBasedPrefs.GetInt("InvertMouse");
		lockYAxisOption = FileBasedPrefs.GetInt("LockMouse");
		holdToRunOption = FileBasedPrefs.GetInt("ToggleHoldToRun");
		minimapOption = FileBasedPrefs.GetInt("ToggleMinimap");
		changeWeaponOnEmptyOption = FileBasedPrefs.GetInt("ToggleChangeWeaponOnEmpty");

		retroShaderResolutionOption = FileBasedPrefs.GetInt("RetroShaderRes");
		retroShaderStrengthOption = FileBasedPrefs.GetFloat("RetroShaderStr");
		retroShaderPaletteOption = FileBasedPrefs.GetInt("RetroShaderPalette");
        
		maxBloodDecals = FileBasedPrefs.GetInt("BloodDecalsAmount");

		if (!onlyApplySettings)
		{
			// The slider and its label show the stored count; the count itself is kept in
			// maxBloodDecals.
			bloodDecalsSlider.value = maxBloodDecals;
			bloodDecalsText.text = "" + maxBloodDecals;
		}

		toggleHUDOption = FileBasedPrefs.GetInt("ToggleHUD");

		// colorCorrection gets the stored colour values first and the sliders copy them. A slider
		// clamps an assigned value to its own range, so the label, built from the slider, can show
		// a clamped number while colorCorrection keeps the stored one.
		if (!onlyApplySettings)
		{
			//COLORS
			colorCorrection.saturation = FileBasedPrefs.GetFloat("Saturation");
			colorCorrection.sharpness = FileBasedPrefs.GetFloat("Sharpness");
			colorCorrection.brightness = FileBasedPrefs.GetFloat("Brightness");
			colorCorrection.temperature = FileBasedPrefs.GetFloat("Temperature");
			colorCorrection.threshold = FileBasedPrefs.GetFloat("Threshold");

			sliderSaturation.value = colorCorrection.saturation;
			sliderSharpness.value = colorCorrection.sharpness;
			sliderBrightness.value = colorCorrection.brightness;
			sliderTemperature.value = colorCorrection.temperature;
			sliderThreshold.value = colorCorrection.threshold;

			txtSaturation.text = "" + sliderSaturation.value;
			txtSharpness.text = "" + sliderSharpness.value;
			txtBrightness.text = "" + sliderBrightness.value;
			txtTemperature.text = "" + sliderTemperature.value;
			txtThreshold.text = "" + sliderThreshold.value;

			// Only the slider positions are set here; setRetroShaderOnStart, called later in this
			// method, applies the resolution and palette to the shader and writes their labels.
			sliderRetroShaderPalette.value = retroShaderPaletteOption;
			sliderRetroShaderResolution.value = retroShaderResolutionOption;

			// Strength goes through the slider before it reaches the shader, so an out-of-range
			// stored value reaches the shader clamped to the slider's range.
			sliderRetroShaderStrength.value = retroShaderStrengthOption;
			shader.strength = sliderRetroShaderStrength.value;
			txtRetroShaderStrength.text = "" + shader.strength;
		}

		if (!onlyApplySettings)
		{
			// Sensitivity is loaded only when the UI exists; in onlyApplySettings mode the field
			// keeps its initial 7.
			mouseSensivity = FileBasedPrefs.GetInt("Sensivity");
			mouseSensivitySlider.value = mouseSensivity;
			txtMouseSensivity.text = "" + mouseSensivity;
		}
		
		//Sounds
		if (!onlyApplySettings)
		{
			// The stored float is truncated to int. If the slider clamps it to its minimum, the
			// label shows the localized Off text, but the mixer still receives the unclamped
			// stored value, for example the -80 that RegulateSFX saves for off.
			sfxValue = (int) FileBasedPrefs.GetFloat("SFXVolume");
			sfxSlider.value = sfxValue;
			if (sfxSlider.value == sfxSlider.minValue) {
				txtSFX.text = LocalizationText.GetText("lblOff");
			}
			else {
				// Integer arithmetic that comes to (value + 40) × 2.5, truncated. A value of 0
				// gives 40×40×100 = 160000, then /100 = 1600, then /16 = 100, so 100%. A value of
				// -20 gives 50%.
				int newVal = (sfxValue + 40) * 40 * 100 / 100 / 16;
				txtSFX.text = string.Empty + newVal + "%";
			}
			sfxMixer.SetFloat("sfxVol", sfxValue);
		}

		if (!onlyApplySettings)
		{
			
			// Same handling as the SFX block, with the MusicVolume key, the music slider and the
			// musicVol mixer parameter.
			musicValue = (int) FileBasedPrefs.GetFloat("MusicVolume");
			musicSlider.value = musicValue;
			if (musicSlider.value == musicSlider.minValue) {
				txtMusic.text = LocalizationText.GetText("lblOff");
			}
			else {
				int newVal = ((musicValue + 40) * 40 * 100) / 100 / 16;
				txtMusic.text = string.Empty + newVal + "%";
			}
			musicMixer.SetFloat("musicVol", musicValue);
		}
		// The current configuration is kept so that applyAudioSettings can change only the speaker
		// mode.
		audioConfig = AudioSettings.GetConfiguration ();
		speakerMode = audioConfig.speakerMode;
		#endregion
		
		// The loaded screen and quality values are applied right away. The coroutine runs up to
		// its first yield within this call and finishes two frames later.
		StartCoroutine(applyScreenSettings());
		applyQualitySettings();

		if (!onlyApplySettings)
		{
			setCRTShaderOnStart();
			setEffectsOnStart();
			setRetroShaderOnStart();
			setMiscOnStart();
			// Just-loaded values match what is applied, so there is nothing pending for Apply.
			// This also turns off the button that the dropdown assignments above may have enabled.
			btnApplySettings.interactable = false;
		}
		ignoreValueChanges = false;
	}

	#region EFFECTS
	private void setEffectsOnStart()
	{
		// Only the value 1 counts as on for these four effects; any other stored value leaves the
		// toggle off. ppHandler.UpdateEffects runs after all four toggles are set.
		if (ssaoOption == 1)
			toggleSSAO.isOn = true;
		else
			toggleSSAO.isOn = false;
        
		if (bloomOption == 1)
			toggleBloom.isOn = true;
		else
			toggleBloom.isOn = false;
        
		if (reflectionsOption == 1)
			toggleRR.isOn = true;
		else
			toggleRR.isOn = false;
        
		if (motionBlurOption == 1)
			toggleMB.isOn = true;
		else
			toggleMB.isOn = false;

		ppHandler.UpdateEffects();
	}
	#endregion

	
	//Apply Video Settings
	public virtual void applySettings()
	{
		// Commits the pending display, resolution, fullscreen and sync choices through the
		// coroutine, then the quality level, and marks nothing pending.
		StartCoroutine(applyScreenSettings());
        
		applyQualitySettings();
		btnApplySettings.interactable = false;
	}

	public virtual void applyAudioSettings()
	{
		// Only speakerMode changes in the kept configuration. Resetting the audio system with it
		// stops playing sources, so the music source is started again afterwards.
		audioConfig.speakerMode = speakerMode;
		AudioSettings.Reset (audioConfig);
		musicSource.Play ();
	}

	#region Set Screen Settings
	private IEnumerator applyScreenSettings()
	{
		// The monitor index is saved before Display.Activate, so it persists even if the rest of
		// the coroutine does not finish.
		PlayerPrefs.SetInt("UnitySelectMonitor", selectedDisplay);
		// Display.displays is indexed by the saved monitor number, which SetStartValues keeps
		// within the current display count.
		Display.displays[selectedDisplay].Activate();
		
		// Width, height and refresh rate all come from the same resolutions entry;
		// selectedFullscreen 1 gives true and anything else false.
		Screen.SetResolution(resolutions[selectedResolution].width,resolutions[selectedResolution].height, selectedFullscreen == 1 ? true : false, resolutions[selectedResolution].refreshRate);

		if (syncFramerate == 1){
			// With sync on, the frame cap equals the refresh rate of the chosen entry, for example
			// 60 for a 60 Hz mode.
			Application.targetFrameRate = resolutions[selectedResolution].refreshRate;

			if (!onlyApplySettings)
				toggleFramerate.isOn = true;
		} else {
			Application.targetFrameRate = 300;
		}
		
		// Unity carries out a resolution change only when the current frame ends. After these
		// waits Screen.width and Screen.height show the new size, which setRetroShaderOnStart
		// below uses for the native size and the aspect ratio.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		// The screen values are saved only after the waits. If the coroutine is stopped first, for
		// example because its GameObject is deactivated, the new values are applied but not
		// stored.
		FileBasedPrefs.SetInt("Fullscreen", selectedFullscreen);
		FileBasedPrefs.SetInt("Resolution", selectedResolution);
		FileBasedPrefs.SetInt("SyncFramerate", syncFramerate);

		if (!onlyApplySettings)
		{
			toggleFullscreen.isOn = selectedFullscreen == 1 ? true : false;

			setRetroShaderOnStart();

			// Selects the fullscreen toggle so that keyboard or gamepad navigation has a focused
			// control after the settings are applied.
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(toggleFullscreen.gameObject);
		}
	}
	#endregion
	
	private int PickNativeResolution() {
		// Searches resolutions linearly for the first entry whose width and height match
		// Screen.currentResolution, ignoring refresh rate, and returns its index. It returns 0
		// when none matches or the list is empty.
		int nativeResolutionHeight = Screen.currentResolution.height;
		int nativeResolutionWidth = Screen.currentResolution.width;
		int nativeResolution = 0;
		for(;nativeResolution < resolutions.Length;){
			if(resolutions[nativeResolution].height == nativeResolutionHeight && resolutions[nativeResolution].width == nativeResolutionWidth){
				return nativeResolution;	
			}
			nativeResolution++;
		}
		return 0;
	}
	
	#region Set Retro Shader

	private void setRetroShaderOnStart()
	{
		// The toggle, shader, optional light and the three retro sliders all follow shaderOption,
		// so the sliders can only be used while the shader is on.
		if (shaderOption == 1){
			toggleShader.isOn = true;
			shader.enabled = true;
			if(lightSource != null) lightSource.enabled = true;
			sliderRetroShaderStrength.interactable = true;
			sliderRetroShaderResolution.interactable = true;
			sliderRetroShaderPalette.interactable = true;
		} else {
			toggleShader.isOn = false;
			shader.enabled = false;
			if(lightSource != null) lightSource.enabled = false;
			sliderRetroShaderStrength.interactable = false;
			sliderRetroShaderResolution.interactable = false;
			sliderRetroShaderPalette.interactable = false;
		}

		// Only exact 4:3 and 16:9 results pick a fixed size below. For other ratios options 1 to 4
		// leave the shader's resolution as it was and change only the label.
		var aspectRatio = CalcAspectRatio.GetAspectRatio(Screen.width, Screen.height);

		// Each option has a size for each ratio. For example, option 2 on a 16:9 screen gives 512
		// by 288 with label x4, and option 4 on 4:3 gives 256 by 192 with label x8.
		if (retroShaderResolutionOption == 4) {
			if (aspectRatio.Equals(new Vector2(4, 3))) {
				shader.horizontalResolution = 256;
				shader.verticalResolution = 192;
			}else if(aspectRatio.Equals(new Vector2(16,9))){
				shader.horizontalResolution = 256;
				shader.verticalResolution = 144;
			}
			txtRetroShaderResolution.text = "x8";
		}else if (retroShaderResolutionOption == 3) {
			if (aspectRatio.Equals(new Vector2(4, 3))) {
				shader.horizontalResolution = 320;
				shader.verticalResolution = 200;
			} else if (aspectRatio.Equals(new Vector2(16, 9))) {
				shader.horizontalResolution = 384;
				shader.verticalResolution = 216;
			}
			txtRetroShaderResolution.text = "x6";
		} else if (retroShaderResolutionOption == 2) {
			if (aspectRatio.Equals(new Vector2(4, 3))) {
				shader.horizontalResolution = 384;
				shader.verticalResolution = 288;
			} else if (aspectRatio.Equals(new Vector2(16, 9))) {
				shader.horizontalResolution = 512;
				shader.verticalResolution = 288;
			}
			txtRetroShaderResolution.text = "x4";
		} else if (retroShaderResolutionOption == 1) {
			if (aspectRatio.Equals(new Vector2(4, 3))) {
				shader.horizontalResolution = 640;
				shader.verticalResolution = 480;
			} else if (aspectRatio.Equals(new Vector2(16, 9))) {
				shader.horizontalResolution = 640;
				shader.verticalResolution = 360;
			}
			txtRetroShaderResolution.text = "x2";
		} else if (retroShaderResolutionOption == 0) {
			// Option 0 uses the current screen size for every aspect ratio, which is why this
			// method runs again after the screen coroutine's waits.
			shader.horizontalResolution = Screen.width;
			shader.verticalResolution = Screen.height;
			txtRetroShaderResolution.text = "" + LocalizationText.GetText("lblNative");
		}
        

		// Each index 0 to 9 sets one colormap and a fixed label; indices outside that range leave
		// both unchanged.
		if (retroShaderPaletteOption == 0) {

			shader.colormap = paletteC64;
			txtRetroShaderPalette.text = "C64";

		} else if (retroShaderPaletteOption == 1) {

			shader.colormap = paletteC64Ext;
			txtRetroShaderPalette.text = "C64 Extended";

		} else if (retroShaderPaletteOption == 2) {

			shader.colormap = paletteAmstradcpc;
			txtRetroShaderPalette.text = "AMSTRAD-CPC";

		} else if (retroShaderPaletteOption == 3) {

			shader.colormap = paletteCGA16;
			txtRetroShaderPalette.text = "CGA16";

		} else if (retroShaderPaletteOption == 4) {

			shader.colormap = paletteEndesga16;
			txtRetroShaderPalette.text = "EDESGA-16";

		} else if (retroShaderPaletteOption == 5) {

			shader.colormap = paletteEndesga36;
			txtRetroShaderPalette.text = "ENDESGA-36";
            
		} else if (retroShaderPaletteOption == 6) {

			shader.colormap = paletteGameboy;
			txtRetroShaderPalette.text = "GAMEBOY";

		} else if (retroShaderPaletteOption == 7) {

			shader.colormap = palettePico8;
			txtRetroShaderPalette.text = "PICO-8";

		} else if (retroShaderPaletteOption == 8) {

			shader.colormap = paletteZxspectrum;
			txtRetroShaderPalette.text = "ZX-SPECTRUM";

		} else if (retroShaderPaletteOption == 9) {

			shader.colormap = paletteMatriax8c;
			txtRetroShaderPalette.text = "MATRIAX8C";
		}
	}
    
	private void setCRTShaderOnStart()
	{
		//CRT Shader
		if (shaderCRTOption == 0) {
			shaderCRTText.text = "CRT Shader : " + LocalizationText.GetText("lblOff");
			shaderCRT.enabled = false;
		} else {
			shaderCRT.enabled = true;
		}
        
		if (shaderCRTOption == 1) {
			shaderCRTText.text = "CRT Shader : CRT";

			shaderCRT.curPreset = shaderCRTPreset_CRT;
		} else if (shaderCRTOption == 2) {
			shaderCRTText.text = "CRT Shader : LCD";

			shaderCRT.curPreset = shaderCRTPreset_LCD;
		} else if (shaderCRTOption == 3) {
			shaderCRTText.text = "CRT Shader : Monitor";

			shaderCRT.curPreset = shaderCRTPreset_Monitor;
		} else if (shaderCRTOption == 4) {
			shaderCRTText.text = "CRT Shader : Retro";

			shaderCRT.curPreset = shaderCRTPreset_Retro;
		} else if (shaderCRTOption == 5) {
			shaderCRTText.text = "CRT Shader : Custom";

			shaderCRT.curPreset = shaderCRTPreset_Custom;
		}
	}
	#endregion

	//Set Minor Settings
	private void setMiscOnStart() {
		// For these flags any nonzero value counts as on, while the HUD, minimap and hold-to-run
		// checks further down require exactly 1.
		if (crosshairOption == 0)
			toggleCrosshair.isOn = false;
		else
			toggleCrosshair.isOn = true;
        
		if (enemybarOption == 0)
			toggleEL.isOn = false;
		else
			toggleEL.isOn = true;
        
		if (invertMouseOption == 0)
			toggleIYA.isOn = false;
		else
			toggleIYA.isOn = true;

		if (lockYAxisOption == 0)
			toggleLYA.isOn = false;
		else
			toggleLYA.isOn = true;

		if (holdToRunOption == 0)
			toggleHoldToRun.isOn = false;
		else
			toggleHoldToRun.isOn = true;
		
		if (changeWeaponOnEmptyOption == 0)
			toggleChangeWeaponOnEmpty.isOn = false;
		else
			toggleChangeWeaponOnEmpty.isOn = true;

		if (toggleHUDOption == 1) {
			toggleHUD.isOn = true;
			// The two layer bits are shifted separately and combined. If UI were layer 5 and
			// UI_MENU layer 8, the mask would be 32 | 256 = 288. Turning the HUD off keeps only
			// UI_MENU and disables the three dependent toggles without changing their stored
			// values.
			hudCamera.cullingMask = 1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("UI_MENU");
			toggleCrosshair.interactable = true;
			toggleEL.interactable = true;
			toggleMinimap.interactable = true;
		}
		else {
			toggleHUD.isOn = false;
			hudCamera.cullingMask = 1 << LayerMask.NameToLayer("UI_MENU");
			toggleCrosshair.interactable = false;
			toggleEL.interactable = false;
			toggleMinimap.interactable = false;
		}

		// The minimap object follows the flag only when it is assigned; the toggle is set either
		// way.
		if (minimapOption == 1)
		{
			toggleMinimap.isOn = true;
			if (minimap != null)
				minimap.SetActive(true);
		}
		else
		{
			toggleMinimap.isOn = false;
			if (minimap != null)
				minimap.SetActive(false);
		}

		// Sets the toggle again after the earlier check and passes the choice to the movement
		// script, which the earlier check did not do.
		if (holdToRunOption == 1)
		{
			toggleHoldToRun.isOn = true;
			if (movementScript != null)
				movementScript.ToggleHoldToRun(true);
		}
		else
		{
			toggleHoldToRun.isOn = false;
			if (movementScript != null)
				movementScript.ToggleHoldToRun(false);
		}
	}
    
	//APPLY QUALITY SETTINGS
	private void applyQualitySettings()
	{
		// Levels 0 and 1 disable the post-processing behaviour and grey out the four effect
		// toggles without changing their stored values; level 2 re-enables them. SetQualityLevel
		// is called with true, which applies expensive changes as well. Any other value leaves the
		// quality level untouched but is still saved.
		if (selectedQuality == 0) {
			QualitySettings.SetQualityLevel(0, true);
			if (onlyApplySettings == false)
			{
				effects.enabled = false;
				toggleBloom.interactable = false;
				toggleSSAO.interactable = false;
				toggleMB.interactable = false;
				toggleRR.interactable = false;
				txtQuality.text = LocalizationText.GetText("lblLow");
			}
		} else if (selectedQuality == 1) {
			QualitySettings.SetQualityLevel(1, true);
			if (onlyApplySettings == false)
			{
				effects.enabled = false;
				toggleBloom.interactable = false;
				toggleSSAO.interactable = false;
				toggleMB.interactable = false;
				toggleRR.interactable = false;
				txtQuality.text = LocalizationText.GetText("lblMedium");
			}
		} else if (selectedQuality == 2) {
			QualitySettings.SetQualityLevel(2, true);
			if (onlyApplySettings == false)
			{
				effects.enabled = true;
				toggleBloom.interactable = true;
				toggleSSAO.interactable = true;
				toggleMB.interactable = true;
				toggleRR.interactable = true;
				txtQuality.text = LocalizationText.GetText("lblHigh");
			}
		}

		// The slider is synced to the applied level so that it matches after language changes and
		// on start.
		if (onlyApplySettings == false)
			sliderQuality.value = selectedQuality;

		// Quality is saved only here, when it is applied; setQuality just stages it.
		FileBasedPrefs.SetInt("Quality", selectedQuality);
	}

	//SET DEFAULT SHADER COLOR SETTINGS
	public virtual void setDefaultColorSettings()
	{
		// Resets the sliders to neutral values: 0 for four of them and 0.1 for threshold, which
		// matches the default SetStartValues writes for a missing Threshold key. colorCorrection
		// and the labels then take their values from the sliders.
		sliderSaturation.value = 0;
		FileBasedPrefs.SetFloat("Saturation", colorCorrection.saturation);

		sliderSharpness.value = 0;
		FileBasedPrefs.SetFloat("Sharpness", colorCorrection.sharpness);

		sliderBrightness.value = 0;
		FileBasedPrefs.SetFloat("Brightness", colorCorrection.brightness);

		sliderTemperature.value = 0;
		FileBasedPrefs.SetFloat("Temperature", colorCorrection.temperature);

		sliderThreshold.value = 0.1f;
		FileBasedPrefs.SetFloat("Threshold", colorCorrection.threshold);

		colorCorrection.saturation = sliderSaturation.value;
		colorCorrection.sharpness = sliderSharpness.value;
		colorCorrection.brightness = sliderBrightness.value;
		colorCorrection.temperature = sliderTemperature.value;
		colorCorrection.threshold = sliderThreshold.value;

		txtSaturation.text = "" + sliderSaturation.value;
		txtSharpness.text = "" + sliderSharpness.value;
		txtBrightness.text = "" + sliderBrightness.value;
		txtTemperature.text = "" + sliderTemperature.value;
		txtThreshold.text = "" + sliderThreshold.value;
	}

	//REGULATE SLIDERS
	public virtual void SelectResolution()
	{
		// Stores the dropdown index as the resolution index; that is valid because FindResolutions
		// keeps both lists in the same order. Nothing is applied until applySettings.
		selectedResolution = dropdownResolution.value;
		dropdownResolution.value = selectedResolution;
		dropdownResolution.RefreshShownValue();
		btnApplySettings.interactable = true;
	}

	public virtual void SelectDisplay()
	{
		if (ignoreValueChanges)
			return;

		// The display change is only staged. The resolution list is rebuilt from
		// Screen.resolutions afterwards, and the rebuilt dropdown is left on its last entry.
		selectedDisplay = dropdownDisplay.value;
		dropdownDisplay.value = selectedDisplay;
		dropdownDisplay.RefreshShownValue();

		btnApplySettings.interactable = true;
		FindResolutions ();
		dropdownDisplay.RefreshShownValue();
	}

	public virtual void toggleSyncFramerate()
	{
		if (ignoreValueChanges)
			return;

		// Only stages the choice; applyScreenSettings uses it and saves SyncFramerate when Apply
		// is pressed.
		if (toggleFramerate.isOn == true)
			syncFramerate = 1;
		else
			syncFramerate = 0;

		btnApplySettings.interactable = true;
	}

	public virtual void setToggleFullscreen()
	{
		if (ignoreValueChanges)
			return;

		// Staged the same way as framerate sync; Fullscreen is saved only by applyScreenSettings.
		if (toggleFullscreen.isOn == true)
			selectedFullscreen = 1;
		else
			selectedFullscreen = 0;

		btnApplySettings.interactable = true;
	}

	public virtual void setQuality()
	{
		if (ignoreValueChanges)
			return;

		// The slider value is truncated to an int level, and only the label changes here.
		// QualitySettings is applied when applySettings or SetLanguage calls applyQualitySettings.
		selectedQuality = (int)sliderQuality.value;

		if (selectedQuality == 0)
			txtQuality.text = LocalizationText.GetText("lblLow");
		else if (selectedQuality == 1)
			txtQuality.text = LocalizationText.GetText("lblMedium");
		else if (selectedQuality == 2)
			txtQuality.text = LocalizationText.GetText("lblHigh");

		btnApplySettings.interactable = true;
	}

	public virtual void setToggleShader()
	{
		if (ignoreValueChanges)
			return;

		// Unlike the screen options, the retro shader toggle takes effect and is saved
		// immediately, without the Apply button.
		if (toggleShader.isOn == true)
		{
			shaderOption = 1;

			shader.enabled = true;
			if(lightSource != null) lightSource.enabled = true;
			sliderRetroShaderStrength.interactable = true;
			sliderRetroShaderResolution.interactable = true;
			sliderRetroShaderPalette.interactable = true;
		} else {
			shaderOption = 0;

			shader.enabled = false;
			if(lightSource != null) lightSource.enabled = false;
			sliderRetroShaderStrength.interactable = false;
			sliderRetroShaderResolution.interactable = false;
			sliderRetroShaderPalette.interactable = false;
		}

		FileBasedPrefs.SetInt("Shader", shaderOption);
	}

	public virtual void ChangeCRTShader()
	{
		if (ignoreValueChanges)
			return;

		// Steps forward through six modes and wraps, so 5 becomes 0 (off) and 0 becomes 1 (CRT). A
		// negative stored value such as -3 becomes -2 after the increment, which is below 0 and is
		// set to 5.
		shaderCRTOption++;

		if (shaderCRTOption > 5)
			shaderCRTOption = 0;
		if (shaderCRTOption < 0)
			shaderCRTOption = 5;

		FileBasedPrefs.SetInt("ShaderCRT", shaderCRTOption);

		if (shaderCRTOption == 0) {
			shaderCRTText.text = "CRT Shader : " + LocalizationText.GetText("lblOff");
			shaderCRT.enabled = false;
		} else {
			shaderCRT.enabled = true;
		}
        
		if (shaderCRTOption == 1) {
			shaderCRTText.text = "CRT Shader : CRT";

			shaderCRT.curPreset = shaderCRTPreset_CRT;
		} else if (shaderCRTOption == 2) {
			shaderCRTText.text = "CRT Shader : LCD";

			shaderCRT.curPreset = shaderCRTPreset_LCD;
		} else if (shaderCRTOption == 3) {
			shaderCRTText.text = "CRT Shader : Monitor";

			shaderCRT.curPreset = shaderCRTPreset_Monitor;
		} else if (shaderCRTOption == 4) {
			shaderCRTText.text = "CRT Shader : Retro";

			shaderCRT.curPreset = shaderCRTPreset_Retro;
		} else if (shaderCRTOption == 5) {
			shaderCRTText.text = "CRT Shader : Custom";

			shaderCRT.curPreset = shaderCRTPreset_Custom;
		}
	}

	public virtual void RegulateCRTCurve()
	{
		if (ignoreValueChanges)
			return;

		// The CRT sliders write straight into the custom preset and save their CRT_ key at once.
		// They do not switch the active preset; setCRTToCustom does that.
		shaderCRTPreset_Custom.screenCurve = shaderCRTCurveSlider.value;
		txtShaderCRTCurve.text = "" + shaderCRTPreset_Custom.screenCurve;

		FileBasedPrefs.SetFloat("CRT_Curve", shaderCRTPreset_Custom.screenCurve);
	}

	public virtual void RegulateCRTScanlinesStaticHor()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.horizontalScanlineStrength = horizontalScanlineStrengthSlider.value;
		txtHorizontalScanlineStrength.text = "" + shaderCRTPreset_Custom.horizontalScanlineStrength;

		FileBasedPrefs.SetFloat("CRT_HorizontalScanlineStrength", shaderCRTPreset_Custom.horizontalScanlineStrength);
	}

	public virtual void RegulateCRTScanlinesStaticVer()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.verticalScanlineStrength = verticalScanlineStrengthSlider.value;
		txtVerticalScanlineStrength.text = "" + shaderCRTPreset_Custom.verticalScanlineStrength;

		FileBasedPrefs.SetFloat("CRT_VerticalScanlineStrength", shaderCRTPreset_Custom.verticalScanlineStrength);
	}

	public virtual void RegulateCRTScanlinesStaticSize()
	{
		if (ignoreValueChanges)
			return;

		// The slider value is truncated before it is stored, so 2.6 becomes 2, which is saved as
		// the float 2.0 and cast back to 2 on the next start.
		shaderCRTPreset_Custom.scanlineSize = (int)scanlineSizeSlider.value;
		txtScanlineSize.text = "" + shaderCRTPreset_Custom.scanlineSize;

		FileBasedPrefs.SetFloat("CRT_ScanlineSize", shaderCRTPreset_Custom.scanlineSize);
	}

	public virtual void RegulateCRTScanlinesStaticSpacing()
	{
		if (ignoreValueChanges)
			return;

		// Truncated and saved the same way as scanline size.
		shaderCRTPreset_Custom.scanlineSpacing = (int)scanlineSpacingSlider.value;
		txtScanlineSpacing.text = "" + shaderCRTPreset_Custom.scanlineSpacing;

		FileBasedPrefs.SetFloat("CRT_ScanlineSpacing", shaderCRTPreset_Custom.scanlineSpacing);
	}

	public virtual void RegulateCRTMovScanlinesStrength()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.movScanlineStrength = movScanlineStrengthSlider.value;
		txtMovScanlineStrength.text = "" + shaderCRTPreset_Custom.movScanlineStrength;

		FileBasedPrefs.SetFloat("CRT_MovScanlineStrength", shaderCRTPreset_Custom.movScanlineStrength);
	}

	public virtual void RegulateCRTMovScanlinesSize()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.movScanlineSize = movScanlineSizeSlider.value;
		txtMovScanlineSize.text = "" + shaderCRTPreset_Custom.movScanlineSize;

		FileBasedPrefs.SetFloat("CRT_MovScanlineSize", shaderCRTPreset_Custom.movScanlineSize);
	}

	public virtual void RegulateCRTMovScanlinesSpeed()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.movScanlineSpeed = movScanlineSpeedSlider.value;
		txtMovScanlineSpeed.text = "" + shaderCRTPreset_Custom.movScanlineSpeed;

		FileBasedPrefs.SetFloat("CRT_MovScanlineSpeed", shaderCRTPreset_Custom.movScanlineSpeed);
	}

	public virtual void RegulateCRTNoise()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.noiseStrength = noiseStrengthSlider.value;
		txtNoise.text = "" + shaderCRTPreset_Custom.noiseStrength;

		FileBasedPrefs.SetFloat("CRT_NoiseStrength", shaderCRTPreset_Custom.noiseStrength);
	}

	public virtual void RegulateCRTDistortion()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.noiseDistortion = distortionStrengthSlider.value;
		txtDistortion.text = "" + shaderCRTPreset_Custom.noiseDistortion;

		FileBasedPrefs.SetFloat("CRT_Distortion", shaderCRTPreset_Custom.noiseDistortion);
	}

	public virtual void RegulateCRTJitter()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.jitter = jitterSlider.value;
		txtJitter.text = "" + shaderCRTPreset_Custom.jitter;

		FileBasedPrefs.SetFloat("CRT_Jitter", shaderCRTPreset_Custom.jitter);
	}

	public virtual void RegulateCRTWobble()
	{
		if (ignoreValueChanges)
			return;

		shaderCRTPreset_Custom.wobble = wobbleSlider.value;
		txtWobble.text = "" + shaderCRTPreset_Custom.wobble;

		FileBasedPrefs.SetFloat("CRT_Wobble", shaderCRTPreset_Custom.wobble);
	}

	public virtual void setCRTToCustom()
	{
		if (ignoreValueChanges)
			return;

		// Forces the component on with the custom preset and saves mode 5, so the next
		// ChangeCRTShader press wraps to 0 and turns CRT off.
		shaderCRT.enabled = true;

		shaderCRT.curPreset = shaderCRTPreset_Custom;
		shaderCRTText.text = "CRT Shader : Custom";

		shaderCRTOption = 5;
		FileBasedPrefs.SetInt("ShaderCRT", shaderCRTOption);
	}

	public virtual void RegulateSaturation()
	{
		if (ignoreValueChanges)
			return;

		// Colour changes apply to colorCorrection live and are saved at once; the label shows the
		// raw slider value.
		colorCorrection.saturation = sliderSaturation.value;
		txtSaturation.text = "" + sliderSaturation.value;

		FileBasedPrefs.SetFloat("Saturation", colorCorrection.saturation);
	}

	public virtual void RegulateSharpness()
	{
		if (ignoreValueChanges)
			return;

		colorCorrection.sharpness = sliderSharpness.value;
		txtSharpness.text = "" + sliderSharpness.value;

		FileBasedPrefs.SetFloat("Sharpness", colorCorrection.sharpness);
	}

	public virtual void RegulateBrightness()
	{
		if (ignoreValueChanges)
			return;

		colorCorrection.brightness = sliderBrightness.value;
		txtBrightness.text = "" + sliderBrightness.value;

		FileBasedPrefs.SetFloat("Brightness", colorCorrection.brightness);
	}

	public virtual void RegulateTemp()
	{
		if (ignoreValueChanges)
			return;

		colorCorrection.temperature = sliderTemperature.value;
		txtTemperature.text = "" + sliderTemperature.value;

		FileBasedPrefs.SetFloat("Temperature", colorCorrection.temperature);
	}
    
	public virtual void RegulateThreshold()
	{
		if (ignoreValueChanges)
			return;

		colorCorrection.threshold = sliderThreshold.value;
		txtThreshold.text = "" + sliderThreshold.value;

		FileBasedPrefs.SetFloat("Threshold", colorCorrection.threshold);
	}

	public virtual void SetBloodDecalsAmount()
	{
		if (ignoreValueChanges)
			return;

		// The slider value is truncated to a whole number of decals before it is shown and saved.
		maxBloodDecals = (int)bloodDecalsSlider.value;
		bloodDecalsText.text = "" + maxBloodDecals;

		FileBasedPrefs.SetInt("BloodDecalsAmount", maxBloodDecals);
	}

	public virtual void SetHeadbobAmount()
	{
		if (ignoreValueChanges)
			return;

		// Stored as a float and kept in headbobAmount, which GetHeadbobAmount returns.
		headbobAmount = headbobAmountSlider.value;
		headbobAmountText.text = "" + headbobAmount;

		FileBasedPrefs.SetFloat("HeadbobAmount", headbobAmount);
	}

	public virtual void setToggleSSAO()
	{
		if (ignoreValueChanges)
			return;

		// Each effect toggle saves its 0 or 1 first and then calls ppHandler.UpdateEffects, so the
		// handler runs after the new value is stored.
		if (toggleSSAO.isOn == true)
			ssaoOption = 1;
		else
			ssaoOption = 0;

		FileBasedPrefs.SetInt("AmbientOcclusion", ssaoOption);
		ppHandler.UpdateEffects();
	}

	public virtual void setToggleRR()
	{
		if (ignoreValueChanges)
			return;

		if (toggleRR.isOn == true)
			reflectionsOption = 1;
		else
			reflectionsOption = 0;

		FileBasedPrefs.SetInt("RealtimeReflections", reflectionsOption);
		ppHandler.UpdateEffects();
	}

	public virtual void setToggleBloom()
	{
		if (ignoreValueChanges)
			return;

		bloomOption++;

		// The toggle state alone decides the stored value, 1 when on and 0 when off.
		if (toggleBloom.isOn == true)
			bloomOption = 1;
		else
			bloomOption = 0;
		
		FileBasedPrefs.SetInt("Bloom", bloomOption);
		ppHandler.UpdateEffects();
	}

	public virtual void setToggleMB()
	{
		if (ignoreValueChanges)
			return;

		if (toggleMB.isOn == true)
			motionBlurOption = 1;
		else
			motionBlurOption = 0;

		FileBasedPrefs.SetInt("MotionBlur", motionBlurOption);
		ppHandler.UpdateEffects();
	}

	public virtual void setToggleCrosshairs()
	{
		if (ignoreValueChanges)
			return;

		if (toggleCrosshair.isOn == true)
			crosshairOption = 1;
		else
			crosshairOption = 0;

		FileBasedPrefs.SetInt("Crosshair", crosshairOption);
	}

	public virtual void setToggleEL()
	{
		if (ignoreValueChanges)
			return;

		if (toggleEL.isOn == true)
			enemybarOption = 1;
		else
			enemybarOption = 0;

		FileBasedPrefs.SetInt("EnemyLifebar", enemybarOption);
		// The lifebar script is told to refresh only when one is assigned; the preference is saved
		// either way.
		if (lifebarScript != null)
			lifebarScript.setLifebar();
	}

	public virtual void setToggleIYA()
	{
		if (ignoreValueChanges)
			return;

		if (toggleIYA.isOn == true)
			invertMouseOption = 1;
		else
			invertMouseOption = 0;

		FileBasedPrefs.SetInt("InvertMouse", invertMouseOption);
	}

	public virtual void setToggleLYA()
	{
		if (ignoreValueChanges)
			return;

		if (toggleLYA.isOn == true)
			lockYAxisOption = 1;
		else
			lockYAxisOption = 0;

		FileBasedPrefs.SetInt("LockMouse", lockYAxisOption);
	}

	public virtual void setToggleMinimap()
	{
		if (ignoreValueChanges)
			return;

		// Both branches set the object's active state when it is assigned, so the minimap shows or
		// hides at once as well as being saved.
		if (toggleMinimap.isOn == true)
		{
			minimapOption = 1;
			if (minimap != null)
				minimap.SetActive(true);
		}
		else
		{
			minimapOption = 0;
			if (minimap != null)
				minimap.SetActive(false);
		}

		FileBasedPrefs.SetInt("ToggleMinimap", minimapOption);
	}

	public virtual void setHoldToRun()
	{
		if (ignoreValueChanges)
			return;

		// The movement script receives the new mode at once when one is assigned, in addition to
		// the saved flag.
		if (toggleHoldToRun.isOn == true)
		{
			holdToRunOption = 1;
			if (movementScript != null)
				movementScript.ToggleHoldToRun(true);
		}
		else
		{
			holdToRunOption = 0;
			if (movementScript != null)
				movementScript.ToggleHoldToRun(false);
		}

		FileBasedPrefs.SetInt("ToggleHoldToRun", holdToRunOption);
	}

	public virtual void setChangeWeaponOnEmpty()
	{
		if (ignoreValueChanges)
			return;

		if (toggleChangeWeaponOnEmpty.isOn == true)
			changeWeaponOnEmptyOption = 1;
		else
			changeWeaponOnEmptyOption = 0;

		FileBasedPrefs.SetInt("ToggleChangeWeaponOnEmpty", changeWeaponOnEmptyOption);
	}

	public virtual void setToggleHUD()
	{
		if (ignoreValueChanges)
			return;

		// Uses the same layer masks and dependent-toggle handling as setMiscOnStart, but also
		// saves ToggleHUD.
		if (toggleHUD.isOn == true)
		{
			toggleHUDOption = 1;
			hudCamera.cullingMask = 1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("UI_MENU");
			toggleCrosshair.interactable = true;
			toggleEL.interactable = true;
			toggleMinimap.interactable = true;
		}
		else
		{
			toggleHUDOption = 0;
			hudCamera.cullingMask = 1 << LayerMask.NameToLayer("UI_MENU");
			toggleCrosshair.interactable = false;
			toggleEL.interactable = false;
			toggleMinimap.interactable = false;
		}

		FileBasedPrefs.SetInt("ToggleHUD", toggleHUDOption);
	}

	public virtual void RegulateSFX()
	{
		if (ignoreValueChanges)
			return;

		// At the slider minimum the stored value is -80 whatever the slider's minimum is, and the
		// label shows the localized Off text. The mixer is set from the value read back from
		// prefs, so it receives exactly what was stored.
		if (sfxSlider.value == sfxSlider.minValue) {
			sfxValue = -80;
			txtSFX.text = LocalizationText.GetText("lblOff");

			FileBasedPrefs.SetFloat("SFXVolume", sfxValue);
			sfxMixer.SetFloat("sfxVol", FileBasedPrefs.GetFloat("SFXVolume"));
		} else {
			sfxValue = (int)sfxSlider.value;
			// For example, a slider at -21 gives 19×40×100 = 76000, then /100 = 760, then /16 =
			// 47, so 47%. The 47.5 is truncated by integer division.
			int newVal = (sfxValue + 40) * 40 * 100 / 100 / 16;
			txtSFX.text = string.Empty + newVal + "%";

			FileBasedPrefs.SetFloat("SFXVolume", sfxValue);
			sfxMixer.SetFloat("sfxVol", FileBasedPrefs.GetFloat("SFXVolume"));
		}
	}

	public virtual void RegulateMusic()
	{
		if (ignoreValueChanges)
			return;

		// Same handling as RegulateSFX, with the MusicVolume key, the music slider and the
		// musicVol mixer parameter.
		if (musicSlider.value == musicSlider.minValue) {
			musicValue = -80;
			txtMusic.text = LocalizationText.GetText("lblOff");

			FileBasedPrefs.SetFloat("MusicVolume", musicValue);
			musicMixer.SetFloat("musicVol", FileBasedPrefs.GetFloat("MusicVolume"));
		} else {
			musicValue = (int)musicSlider.value;
			int newVal = (musicValue + 40) * 40 * 100 / 100 / 16;
			txtMusic.text = string.Empty + newVal + "%";

			FileBasedPrefs.SetFloat("MusicVolume", musicValue);
			musicMixer.SetFloat("musicVol", FileBasedPrefs.GetFloat("MusicVolume"));
		}
	}

	public virtual void RegulateSensivity()
	{
		if (ignoreValueChanges)
			return;

		// Truncated to int, shown and saved under the Sensivity key.
		mouseSensivity = (int)mouseSensivitySlider.value;
		txtMouseSensivity.text = "" + mouseSensivity;

		FileBasedPrefs.SetInt("Sensivity", mouseSensivity);
	}

	public virtual void RegulateAudioMode()
	{
		if (ignoreValueChanges)
			return;

		// Exact values 0 to 4 choose the mode and its label; any other value leaves speakerMode
		// unchanged. Nothing is applied or saved until applyAudioSettings.
		if (sliderAudioMode.value == 0)
		{
			speakerMode = AudioSpeakerMode.Mono;
			txtAudioMode.text = "Mono";
		}
		else if (sliderAudioMode.value == 1)
		{
			speakerMode = AudioSpeakerMode.Stereo;
			txtAudioMode.text = "Stereo";
		}
		else if (sliderAudioMode.value == 2)
		{
			speakerMode = AudioSpeakerMode.Quad;
			txtAudioMode.text = "Quad";
		}
		else if (sliderAudioMode.value == 3)
		{
			speakerMode = AudioSpeakerMode.Mode5point1;
			txtAudioMode.text = "5.1 Surround";
		}
		else if (sliderAudioMode.value == 4)
		{
			speakerMode = AudioSpeakerMode.Mode7point1;
			txtAudioMode.text = "7.1 Surround";
		}
	}

	public  virtual void setRetroShaderPalette()
	{
		if (ignoreValueChanges)
			return;

		// Truncates the slider to an index, sets the colormap and label, then saves the index.
		retroShaderPaletteOption = (int)sliderRetroShaderPalette.value;


		if (retroShaderPaletteOption == 0)
		{

			shader.colormap = paletteC64;
			txtRetroShaderPalette.text = "C64";

		}
		else if (retroShaderPaletteOption == 1)
		{

			shader.colormap = paletteC64Ext;
			txtRetroShaderPalette.text = "C64 Extended";

		}
		else if (retroShaderPaletteOption == 2)
		{

			shader.colormap = paletteAmstradcpc;
			txtRetroShaderPalette.text = "AMSTRAD-CPC";

		}
		else if (retroShaderPaletteOption == 3)
		{

			shader.colormap = paletteCGA16;
			txtRetroShaderPalette.text = "CGA16";

		}
		else if (retroShaderPaletteOption == 4)
		{

			shader.colormap = paletteEndesga16;
			txtRetroShaderPalette.text = "EDESGA-16";

		}
		else if (retroShaderPaletteOption == 5)
		{

			shader.colormap = paletteEndesga36;
			txtRetroShaderPalette.text = "ENDESGA-36";

		}
		else if (retroShaderPaletteOption == 6)
		{

			shader.colormap = paletteGameboy;
			txtRetroShaderPalette.text = "GAMEBOY";

		}
		else if (retroShaderPaletteOption == 7)
		{

			shader.colormap = palettePico8;
			txtRetroShaderPalette.text = "PICO-8";

		}
		else if (retroShaderPaletteOption == 8)
		{

			shader.colormap = paletteZxspectrum;
			txtRetroShaderPalette.text = "ZX-SPECTRUM";

		}
		else if (retroShaderPaletteOption == 9)
		{

			shader.colormap = paletteMatriax8c;
			txtRetroShaderPalette.text = "MATRIAX8C";
		}

		FileBasedPrefs.SetInt("RetroShaderPalette", retroShaderPaletteOption);
		// setRetroShaderOnStart then reapplies the toggle state, resolution and palette from the
		// fields, so the palette is set a second time with the same result.
		setRetroShaderOnStart();
	}

	public virtual void setRetroShaderResolution()
	{
		if (ignoreValueChanges)
			return;

		// Uses the same resolution table and aspect-ratio checks as setRetroShaderOnStart, but
		// reads the option from the slider and saves it.
		retroShaderResolutionOption = (int)sliderRetroShaderResolution.value;

		var aspectRatio = CalcAspectRatio.GetAspectRatio(Screen.width, Screen.height);

		if (retroShaderResolutionOption == 4)
		{
			if (aspectRatio.Equals(new Vector2(4, 3))) {
				shader.horizontalResolution = 256;
				shader.verticalResolution = 192;
			}else if(aspectRatio.Equals(new Vector2(16,9))){
				shader.horizontalResolution = 256;
				shader.verticalResolution = 144;
			}
			txtRetroShaderResolution.text = "x8";
		}
		else if (retroShaderResolutionOption == 3)
		{
			if (aspectRatio.Equals(new Vector2(4, 3)))
			{
				shader.horizontalResolution = 320;
				shader.verticalResolution = 200;
			}
			else if (aspectRatio.Equals(new Vector2(16, 9)))
			{
				shader.horizontalResolution = 384;
				shader.verticalResolution = 216;
			}
			txtRetroShaderResolution.text = "x6";
		}
		else if (retroShaderResolutionOption == 2)
		{
			if (aspectRatio.Equals(new Vector2(4, 3)))
			{
				shader.horizontalResolution = 384;
				shader.verticalResolution = 288;
			}
			else if (aspectRatio.Equals(new Vector2(16, 9)))
			{
				shader.horizontalResolution = 512;
				shader.verticalResolution = 288;
			}
			txtRetroShaderResolution.text = "x4";
		}
		else if (retroShaderResolutionOption == 1)
		{
			if (aspectRatio.Equals(new Vector2(4, 3)))
			{
				shader.horizontalResolution = 640;
				shader.verticalResolution = 480;
			}
			else if (aspectRatio.Equals(new Vector2(16, 9)))
			{
				shader.horizontalResolution = 640;
				shader.verticalResolution = 360;
			}
			txtRetroShaderResolution.text = "x2";
		}
		else if (retroShaderResolutionOption == 0)
		{
			shader.horizontalResolution = Screen.width;
			shader.verticalResolution = Screen.height;
			txtRetroShaderResolution.text = "" + LocalizationText.GetText("lblNative");
		}

		// After saving, setRetroShaderOnStart applies the whole retro state again from the fields,
		// including the resolution just set.
		FileBasedPrefs.SetInt("RetroShaderRes", retroShaderResolutionOption);
		setRetroShaderOnStart();
	}

	public virtual void setRetroShaderStrength()
	{
		if (ignoreValueChanges)
			return;

		// Strength goes to the shader live and is saved as a float.
		shader.strength = sliderRetroShaderStrength.value;
		txtRetroShaderStrength.text = "" + shader.strength;

		FileBasedPrefs.SetFloat("RetroShaderStr", shader.strength);
	}

	#region Set Language
	public virtual void SetLanguage(int selectedLanguage)
	{
		// The language is switched before the refresh calls so that they fetch labels in the new
		// language: display names, the CRT Off label, quality names and the native resolution
		// label. applyQualitySettings also applies whatever quality the slider last staged.
		// setRetroShaderResolution refreshes the resolution label only while ignoreValueChanges is
		// false.
		currentLanguage = selectedLanguage;
		setCurrentLanguage() ;
		FindDisplays() ;
		setCRTShaderOnStart();
		applyQualitySettings();
		setRetroShaderResolution();
		FileBasedPrefs.SetInt("CurrentLanguage", currentLanguage);

	}

	public virtual void setCurrentLanguage()
	{
		// Maps indices 0 to 7 to language codes. Any other value sets nothing and keeps the
		// previous language.
		if (currentLanguage == 0)
			LocalizationText.SetLanguage("EN");
		if (currentLanguage == 1)
			LocalizationText.SetLanguage("PL");
		if (currentLanguage == 2)
			LocalizationText.SetLanguage("DE");
		if (currentLanguage == 3)
			LocalizationText.SetLanguage("FR");
		if (currentLanguage == 4)
			LocalizationText.SetLanguage("ES");
		if (currentLanguage == 5)
			LocalizationText.SetLanguage("RU");	
		if (currentLanguage == 6)
			LocalizationText.SetLanguage("ZH");
		if (currentLanguage == 7)
			LocalizationText.SetLanguage("BR-PT");
	}
	#endregion
	
	#region Check for old PlayerPrefs
	public virtual void  importSaves() // Convert from PlayerPrefs to FileBasedPrefs for safety
	{
    
		// Each line copies one key from PlayerPrefs only when FileBasedPrefs lacks it and
		// PlayerPrefs has it, so a value already in FileBasedPrefs is kept and the PlayerPrefs
		// copy is left in place. CurrentLevel is the one key copied as a string.
		if(!FileBasedPrefs.HasKey("ProgressSaved") && PlayerPrefs.HasKey("ProgressSaved")) 			FileBasedPrefs.SetInt("ProgressSaved", PlayerPrefs.GetInt("ProgressSaved"));   
		if(!FileBasedPrefs.HasKey("CurrentLevel") && PlayerPrefs.HasKey("CurrentLevel")) 				FileBasedPrefs.SetString("CurrentLevel", PlayerPrefs.GetString("CurrentLevel"));
		if(!FileBasedPrefs.HasKey("Perk_MeleeMaster") && PlayerPrefs.HasKey("Perk_MeleeMaster")) 		FileBasedPrefs.SetInt("Perk_MeleeMaster", PlayerPrefs.GetInt("Perk_MeleeMaster"));
		if(!FileBasedPrefs.HasKey("Perk_TreasureHunter") && PlayerPrefs.HasKey("Perk_TreasureHunter")) FileBasedPrefs.SetInt("Perk_TreasureHunter", PlayerPrefs.GetInt("Perk_TreasureHunter"));
		if(!FileBasedPrefs.HasKey("Perk_QuickHealer") && PlayerPrefs.HasKey("Perk_QuickHealer")) 		FileBasedPrefs.SetInt("Perk_QuickHealer", PlayerPrefs.GetInt("Perk_QuickHealer"));
		if(!FileBasedPrefs.HasKey("Perk_Student") && PlayerPrefs.HasKey("Perk_Student")) 				FileBasedPrefs.SetInt("Perk_Student", PlayerPrefs.GetInt("Perk_Student"));
		if(!FileBasedPrefs.HasKey("Perk_ShotgunExpert") && PlayerPrefs.HasKey("Perk_ShotgunExpert")) 	FileBasedPrefs.SetInt("Perk_ShotgunExpert", PlayerPrefs.GetInt("Perk_ShotgunExpert"));
		if(!FileBasedPrefs.HasKey("Perk_Pyromaniac") && PlayerPrefs.HasKey("Perk_Pyromaniac")) 		FileBasedPrefs.SetInt("Perk_Pyromaniac", PlayerPrefs.GetInt("Perk_Pyromaniac"));
		if(!FileBasedPrefs.HasKey("Perk_LeadCollector") && PlayerPrefs.HasKey("Perk_LeadCollector")) 	FileBasedPrefs.SetInt("Perk_LeadCollector", PlayerPrefs.GetInt("Perk_LeadCollector"));
		if(!FileBasedPrefs.HasKey("Perk_Ghost") && PlayerPrefs.HasKey("Perk_Ghost")) 					FileBasedPrefs.SetInt("Perk_Ghost", PlayerPrefs.GetInt("Perk_Ghost"));
		if(!FileBasedPrefs.HasKey("Perk_Vitality") && PlayerPrefs.HasKey("Perk_Vitality")) 				FileBasedPrefs.SetInt("Perk_Vitality", PlayerPrefs.GetInt("Perk_Vitality"));
		if(!FileBasedPrefs.HasKey("Perk_MagicPotential") && PlayerPrefs.HasKey("Perk_MagicPotential"))FileBasedPrefs.SetInt("Perk_MagicPotential", PlayerPrefs.GetInt("Perk_MagicPotential"));
		if(!FileBasedPrefs.HasKey("Perk_SoulStealer") && PlayerPrefs.HasKey("Perk_SoulStealer")) 		FileBasedPrefs.SetInt("Perk_SoulStealer", PlayerPrefs.GetInt("Perk_SoulStealer"));
		if(!FileBasedPrefs.HasKey("Perk_Sprinter") && PlayerPrefs.HasKey("Perk_Sprinter")) 				FileBasedPrefs.SetInt("Perk_Sprinter", PlayerPrefs.GetInt("Perk_Sprinter"));
		if(!FileBasedPrefs.HasKey("SavedGame") && PlayerPrefs.HasKey("SavedGame"))						FileBasedPrefs.SetInt("SavedGame", PlayerPrefs.GetInt("SavedGame"));
		if(!FileBasedPrefs.HasKey("UnlockPointsTotal") && PlayerPrefs.HasKey("UnlockPointsTotal"))		FileBasedPrefs.SetInt("UnlockPointsTotal",PlayerPrefs.GetInt("UnlockPointsTotal"));
		// Weapon upgrade levels are copied as ints under the same names.
		if(!FileBasedPrefs.HasKey("AxeUpgrade") && PlayerPrefs.HasKey("AxeUpgrade")) 					FileBasedPrefs.SetInt("AxeUpgrade", PlayerPrefs.GetInt("AxeUpgrade"));
		if(!FileBasedPrefs.HasKey("StaffUpgrade") && PlayerPrefs.HasKey("StaffUpgrade")) 				FileBasedPrefs.SetInt("StaffUpgrade", PlayerPrefs.GetInt("StaffUpgrade"));
		if(!FileBasedPrefs.HasKey("PistolUpgrade") && PlayerPrefs.HasKey("PistolUpgrade")) 				FileBasedPrefs.SetInt("PistolUpgrade", PlayerPrefs.GetInt("PistolUpgrade"));
		if(!FileBasedPrefs.HasKey("ShotgunUpgrade") && PlayerPrefs.HasKey("ShotgunUpgrade")) 			FileBasedPrefs.SetInt("ShotgunUpgrade", PlayerPrefs.GetInt("ShotgunUpgrade"));
		if(!FileBasedPrefs.HasKey("SuperShotgunUpgrade") && PlayerPrefs.HasKey("SuperShotgunUpgrade")) FileBasedPrefs.SetInt("SuperShotgunUpgrade", PlayerPrefs.GetInt("SuperShotgunUpgrade"));
		if(!FileBasedPrefs.HasKey("SmgUpgrade") && PlayerPrefs.HasKey("SmgUpgrade")) 					FileBasedPrefs.SetInt("SmgUpgrade", PlayerPrefs.GetInt("SmgUpgrade"));
		if(!FileBasedPrefs.HasKey("MinigunUpgrade") && PlayerPrefs.HasKey("MinigunUpgrade")) 			FileBasedPrefs.SetInt("MinigunUpgrade", PlayerPrefs.GetInt("MinigunUpgrade"));
		if(!FileBasedPrefs.HasKey("DynamiteUpgrade") && PlayerPrefs.HasKey("DynamiteUpgrade")) 			FileBasedPrefs.SetInt("DynamiteUpgrade", PlayerPrefs.GetInt("DynamiteUpgrade"));
		if(!FileBasedPrefs.HasKey("RocketLauncherUpgrade") && PlayerPrefs.HasKey("RocketLauncherUpgrade")) FileBasedPrefs.SetInt("RocketLauncherUpgrade", PlayerPrefs.GetInt("RocketLauncherUpgrade"));
		if(!FileBasedPrefs.HasKey("CrossbowUpgrade") && PlayerPrefs.HasKey("CrossbowUpgrade")) 			FileBasedPrefs.SetInt("CrossbowUpgrade", PlayerPrefs.GetInt("CrossbowUpgrade"));
		if(!FileBasedPrefs.HasKey("FlamerUpgrade") && PlayerPrefs.HasKey("FlamerUpgrade")) 				FileBasedPrefs.SetInt("FlamerUpgrade", PlayerPrefs.GetInt("FlamerUpgrade"));
		if(!FileBasedPrefs.HasKey("LaserUpgrade") && PlayerPrefs.HasKey("LaserUpgrade")) 				FileBasedPrefs.SetInt("LaserUpgrade", PlayerPrefs.GetInt("LaserUpgrade"));
		if(!FileBasedPrefs.HasKey("NewGame") && PlayerPrefs.HasKey("NewGame")) 							FileBasedPrefs.SetInt("NewGame", PlayerPrefs.GetInt("NewGame"));
		if(!FileBasedPrefs.HasKey("SinsEarsed") && PlayerPrefs.HasKey("SinsEarsed")) 					FileBasedPrefs.SetInt("SinsEarsed", PlayerPrefs.GetInt("SinsEarsed"));
		if(!FileBasedPrefs.HasKey("UnlockPoints") && PlayerPrefs.HasKey("UnlockPoints")) 				FileBasedPrefs.SetInt("UnlockPoints", PlayerPrefs.GetInt("UnlockPoints"));
		// Level completion flags are copied one by one; each key moves only if it exists in
		// PlayerPrefs.
		if(!FileBasedPrefs.HasKey("DUNGEONS_1_COMPLETE") && PlayerPrefs.HasKey("DUNGEONS_1_COMPLETE")) 	FileBasedPrefs.SetInt("DUNGEONS_1_COMPLETE", PlayerPrefs.GetInt("DUNGEONS_1_COMPLETE"));
		if(!FileBasedPrefs.HasKey("DUNGEONS_2_COMPLETE") && PlayerPrefs.HasKey("DUNGEONS_2_COMPLETE")) 	FileBasedPrefs.SetInt("DUNGEONS_2_COMPLETE", PlayerPrefs.GetInt("DUNGEONS_2_COMPLETE"));
		if(!FileBasedPrefs.HasKey("CASTLE_1_COMPLETE") && PlayerPrefs.HasKey("CASTLE_1_COMPLETE")) 		FileBasedPrefs.SetInt("CASTLE_1_COMPLETE", PlayerPrefs.GetInt("CASTLE_1_COMPLETE"));
		if(!FileBasedPrefs.HasKey("GRAVEYARD_1_COMPLETE") && PlayerPrefs.HasKey("GRAVEYARD_1_COMPLETE")) FileBasedPrefs.SetInt("GRAVEYARD_1_COMPLETE", PlayerPrefs.GetInt("GRAVEYARD_1_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BOSS_1_COMPLETE") && PlayerPrefs.HasKey("BOSS_1_COMPLETE")) 			FileBasedPrefs.SetInt("BOSS_1_COMPLETE", PlayerPrefs.GetInt("BOSS_1_COMPLETE"));
		if(!FileBasedPrefs.HasKey("ICEDESERTS_COMPLETE") && PlayerPrefs.HasKey("ICEDESERTS_COMPLETE")) 	FileBasedPrefs.SetInt("ICEDESERTS_COMPLETE", PlayerPrefs.GetInt("ICEDESERTS_COMPLETE"));
		if(!FileBasedPrefs.HasKey("ICECAVES_COMPLETE") && PlayerPrefs.HasKey("ICECAVES_COMPLETE")) 		FileBasedPrefs.SetInt("ICECAVES_COMPLETE", PlayerPrefs.GetInt("ICECAVES_COMPLETE"));
		if(!FileBasedPrefs.HasKey("ABANDONEDBASE_COMPLETE") && PlayerPrefs.HasKey("ABANDONEDBASE_COMPLETE")) FileBasedPrefs.SetInt("ABANDONEDBASE_COMPLETE", PlayerPrefs.GetInt("ABANDONEDBASE_COMPLETE"));
		if(!FileBasedPrefs.HasKey("ARCTICLABS_COMPLETE") && PlayerPrefs.HasKey("ARCTICLABS_COMPLETE")) 	FileBasedPrefs.SetInt("ARCTICLABS_COMPLETE", PlayerPrefs.GetInt("ARCTICLABS_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BOSS_2_COMPLETE") && PlayerPrefs.HasKey("BOSS_2_COMPLETE")) 			FileBasedPrefs.SetInt("BOSS_2_COMPLETE", PlayerPrefs.GetInt("BOSS_2_COMPLETE"));
		if(!FileBasedPrefs.HasKey("SANDDESERTS_COMPLETE") && PlayerPrefs.HasKey("SANDDESERTS_COMPLETE")) FileBasedPrefs.SetInt("SANDDESERTS_COMPLETE", PlayerPrefs.GetInt("SANDDESERTS_COMPLETE"));
		if(!FileBasedPrefs.HasKey("RUINS_COMPLETE") && PlayerPrefs.HasKey("RUINS_COMPLETE")) 			FileBasedPrefs.SetInt("RUINS_COMPLETE", PlayerPrefs.GetInt("RUINS_COMPLETE"));
		if(!FileBasedPrefs.HasKey("TEMPLE_COMPLETE") && PlayerPrefs.HasKey("TEMPLE_COMPLETE")) 			FileBasedPrefs.SetInt("TEMPLE_COMPLETE", PlayerPrefs.GetInt("TEMPLE_COMPLETE"));
		if(!FileBasedPrefs.HasKey("TREASURY_COMPLETE") && PlayerPrefs.HasKey("TREASURY_COMPLETE")) 		FileBasedPrefs.SetInt("TREASURY_COMPLETE", PlayerPrefs.GetInt("TREASURY_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BOSS_3_COMPLETE") && PlayerPrefs.HasKey("BOSS_3_COMPLETE")) 			FileBasedPrefs.SetInt("BOSS_3_COMPLETE", PlayerPrefs.GetInt("BOSS_3_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BLOCKS_COMPLETE") && PlayerPrefs.HasKey("BLOCKS_COMPLETE")) 			FileBasedPrefs.SetInt("BLOCKS_COMPLETE", PlayerPrefs.GetInt("BLOCKS_COMPLETE"));
		if(!FileBasedPrefs.HasKey("CITY_COMPLETE") && PlayerPrefs.HasKey("CITY_COMPLETE")) 				FileBasedPrefs.SetInt("CITY_COMPLETE", PlayerPrefs.GetInt("CITY_COMPLETE"));
		if(!FileBasedPrefs.HasKey("FACTORY_COMPLETE") && PlayerPrefs.HasKey("FACTORY_COMPLETE")) 		FileBasedPrefs.SetInt("FACTORY_COMPLETE", PlayerPrefs.GetInt("FACTORY_COMPLETE"));
		if(!FileBasedPrefs.HasKey("MILITARY_COMPLETE") && PlayerPrefs.HasKey("MILITARY_COMPLETE")) 		FileBasedPrefs.SetInt("MILITARY_COMPLETE", PlayerPrefs.GetInt("MILITARY_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BOSS_4_COMPLETE") && PlayerPrefs.HasKey("BOSS_4_COMPLETE")) 			FileBasedPrefs.SetInt("BOSS_4_COMPLETE", PlayerPrefs.GetInt("BOSS_4_COMPLETE"));
		if(!FileBasedPrefs.HasKey("HELLCASTLE_COMPLETE") && PlayerPrefs.HasKey("HELLCASTLE_COMPLETE")) 	FileBasedPrefs.SetInt("HELLCASTLE_COMPLETE", PlayerPrefs.GetInt("HELLCASTLE_COMPLETE"));
		if(!FileBasedPrefs.HasKey("HELLANTARCTICA_COMPLETE") && PlayerPrefs.HasKey("HELLANTARCTICA_COMPLETE")) FileBasedPrefs.SetInt("HELLANTARCTICA_COMPLETE", PlayerPrefs.GetInt("HELLANTARCTICA_COMPLETE"));
		if(!FileBasedPrefs.HasKey("HELLEGYPT_COMPLETE") && PlayerPrefs.HasKey("HELLEGYPT_COMPLETE")) 	FileBasedPrefs.SetInt("HELLEGYPT_COMPLETE", PlayerPrefs.GetInt("HELLEGYPT_COMPLETE"));
		if(!FileBasedPrefs.HasKey("HELLCITY_COMPLETE") && PlayerPrefs.HasKey("HELLCITY_COMPLETE")) 		FileBasedPrefs.SetInt("HELLCITY_COMPLETE", PlayerPrefs.GetInt("HELLCITY_COMPLETE"));
		if(!FileBasedPrefs.HasKey("BOSS_5_COMPLETE") && PlayerPrefs.HasKey("BOSS_5_COMPLETE")) 			FileBasedPrefs.SetInt("BOSS_5_COMPLETE", PlayerPrefs.GetInt("BOSS_5_COMPLETE"));
		// Level unlock flags, copied with the same two checks as the completion flags.
		if(!FileBasedPrefs.HasKey("DUNGEONS_1_UNLOCKED") && PlayerPrefs.HasKey("DUNGEONS_1_UNLOCKED")) 	FileBasedPrefs.SetInt("DUNGEONS_1_UNLOCKED", PlayerPrefs.GetInt("DUNGEONS_1_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("DUNGEONS_2_UNLOCKED") && PlayerPrefs.HasKey("DUNGEONS_2_UNLOCKED")) 	FileBasedPrefs.SetInt("DUNGEONS_2_UNLOCKED", PlayerPrefs.GetInt("DUNGEONS_2_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("GRAVEYARD_1_UNLOCKED") && PlayerPrefs.HasKey("GRAVEYARD_1_UNLOCKED")) FileBasedPrefs.SetInt("GRAVEYARD_1_UNLOCKED", PlayerPrefs.GetInt("GRAVEYARD_1_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("CASTLE_1_UNLOCKED") && PlayerPrefs.HasKey("CASTLE_1_UNLOCKED")) 		FileBasedPrefs.SetInt("CASTLE_1_UNLOCKED", PlayerPrefs.GetInt("CASTLE_1_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BOSS_1_UNLOCKED") && PlayerPrefs.HasKey("BOSS_1_UNLOCKED")) 			FileBasedPrefs.SetInt("BOSS_1_UNLOCKED", PlayerPrefs.GetInt("BOSS_1_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("ICEDESERTS_UNLOCKED") && PlayerPrefs.HasKey("ICEDESERTS_UNLOCKED")) 	FileBasedPrefs.SetInt("ICEDESERTS_UNLOCKED", PlayerPrefs.GetInt("ICEDESERTS_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("ICECAVES_UNLOCKED") && PlayerPrefs.HasKey("ICECAVES_UNLOCKED")) 		FileBasedPrefs.SetInt("ICECAVES_UNLOCKED", PlayerPrefs.GetInt("ICECAVES_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("ABANDONEDBASE_UNLOCKED") && PlayerPrefs.HasKey("ABANDONEDBASE_UNLOCKED")) FileBasedPrefs.SetInt("ABANDONEDBASE_UNLOCKED", PlayerPrefs.GetInt("ABANDONEDBASE_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("ARCTICLABS_UNLOCKED") && PlayerPrefs.HasKey("ARCTICLABS_UNLOCKED")) 	FileBasedPrefs.SetInt("ARCTICLABS_UNLOCKED", PlayerPrefs.GetInt("ARCTICLABS_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BOSS_2_UNLOCKED") && PlayerPrefs.HasKey("BOSS_2_UNLOCKED")) 			FileBasedPrefs.SetInt("BOSS_2_UNLOCKED", PlayerPrefs.GetInt("BOSS_2_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("SANDDESERTS_UNLOCKED") && PlayerPrefs.HasKey("SANDDESERTS_UNLOCKED")) FileBasedPrefs.SetInt("SANDDESERTS_UNLOCKED", PlayerPrefs.GetInt("SANDDESERTS_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("RUINS_UNLOCKED") && PlayerPrefs.HasKey("RUINS_UNLOCKED")) 			FileBasedPrefs.SetInt("RUINS_UNLOCKED", PlayerPrefs.GetInt("RUINS_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("TEMPLE_UNLOCKED") && PlayerPrefs.HasKey("TEMPLE_UNLOCKED")) 			FileBasedPrefs.SetInt("TEMPLE_UNLOCKED", PlayerPrefs.GetInt("TEMPLE_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("TREASURY_UNLOCKED") && PlayerPrefs.HasKey("TREASURY_UNLOCKED")) 		FileBasedPrefs.SetInt("TREASURY_UNLOCKED", PlayerPrefs.GetInt("TREASURY_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BOSS_3_UNLOCKED") && PlayerPrefs.HasKey("BOSS_3_UNLOCKED")) 			FileBasedPrefs.SetInt("BOSS_3_UNLOCKED", PlayerPrefs.GetInt("BOSS_3_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BLOCKS_UNLOCKED") && PlayerPrefs.HasKey("BLOCKS_UNLOCKED")) 			FileBasedPrefs.SetInt("BLOCKS_UNLOCKED", PlayerPrefs.GetInt("BLOCKS_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("CITY_UNLOCKED") && PlayerPrefs.HasKey("CITY_UNLOCKED")) 				FileBasedPrefs.SetInt("CITY_UNLOCKED", PlayerPrefs.GetInt("CITY_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("FACTORY_UNLOCKED") && PlayerPrefs.HasKey("FACTORY_UNLOCKED")) 		FileBasedPrefs.SetInt("FACTORY_UNLOCKED", PlayerPrefs.GetInt("FACTORY_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("MILITARY_UNLOCKED") && PlayerPrefs.HasKey("MILITARY_UNLOCKED")) 		FileBasedPrefs.SetInt("MILITARY_UNLOCKED", PlayerPrefs.GetInt("MILITARY_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BOSS_4_UNLOCKED") && PlayerPrefs.HasKey("BOSS_4_UNLOCKED")) 			FileBasedPrefs.SetInt("BOSS_4_UNLOCKED", PlayerPrefs.GetInt("BOSS_4_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("HELLCASTLE_UNLOCKED") && PlayerPrefs.HasKey("HELLCASTLE_UNLOCKED")) 	FileBasedPrefs.SetInt("HELLCASTLE_UNLOCKED", PlayerPrefs.GetInt("HELLCASTLE_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("HELLANTARCTICA_UNLOCKED") && PlayerPrefs.HasKey("HELLANTARCTICA_UNLOCKED")) FileBasedPrefs.SetInt("HELLANTARCTICA_UNLOCKED", PlayerPrefs.GetInt("HELLANTARCTICA_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("HELLEGYPT_UNLOCKED") && PlayerPrefs.HasKey("HELLEGYPT_UNLOCKED")) 	FileBasedPrefs.SetInt("HELLEGYPT_UNLOCKED", PlayerPrefs.GetInt("HELLEGYPT_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("HELLCITY_UNLOCKED") && PlayerPrefs.HasKey("HELLCITY_UNLOCKED")) 		FileBasedPrefs.SetInt("HELLCITY_UNLOCKED", PlayerPrefs.GetInt("HELLCITY_UNLOCKED"));
		if(!FileBasedPrefs.HasKey("BOSS_5_UNLOCKED") && PlayerPrefs.HasKey("BOSS_5_UNLOCKED")) 			FileBasedPrefs.SetInt("BOSS_5_UNLOCKED", PlayerPrefs.GetInt("BOSS_5_UNLOCKED"));
		// The two active weapon and spell keys contain a space, and the exact key string must
		// match in both stores.
		if(!FileBasedPrefs.HasKey("Active Weapon") && PlayerPrefs.HasKey("Active Weapon")) 				FileBasedPrefs.SetInt("Active Weapon",PlayerPrefs.GetInt("Active Weapon"));
		if(!FileBasedPrefs.HasKey("Active Spell") && PlayerPrefs.HasKey("Active Spell")) 				FileBasedPrefs.SetInt("Active Spell", PlayerPrefs.GetInt("Active Spell"));
		if(!FileBasedPrefs.HasKey("HasSpell1") && PlayerPrefs.HasKey("HasSpell1")) 						FileBasedPrefs.SetInt("HasSpell1",PlayerPrefs.GetInt("HasSpell1"));
		if(!FileBasedPrefs.HasKey("HasSpell2") && PlayerPrefs.HasKey("HasSpell2")) 						FileBasedPrefs.SetInt("HasSpell2",PlayerPrefs.GetInt("HasSpell2"));
		if(!FileBasedPrefs.HasKey("HasSpell3") && PlayerPrefs.HasKey("HasSpell3")) 						FileBasedPrefs.SetInt("HasSpell3",PlayerPrefs.GetInt("HasSpell3"));
		if(!FileBasedPrefs.HasKey("HasSpell4") && PlayerPrefs.HasKey("HasSpell4")) 						FileBasedPrefs.SetInt("HasSpell4",PlayerPrefs.GetInt("HasSpell4"));
		if(!FileBasedPrefs.HasKey("HasSpell5") && PlayerPrefs.HasKey("HasSpell5")) 						FileBasedPrefs.SetInt("HasSpell5",PlayerPrefs.GetInt("HasSpell5"));
		if(!FileBasedPrefs.HasKey("HasSpell6") && PlayerPrefs.HasKey("HasSpell6")) 						FileBasedPrefs.SetInt("HasSpell6",PlayerPrefs.GetInt("HasSpell6"));
		if(!FileBasedPrefs.HasKey("HasSpell7") && PlayerPrefs.HasKey("HasSpell7")) 						FileBasedPrefs.SetInt("HasSpell7",PlayerPrefs.GetInt("HasSpell7"));
		if(!FileBasedPrefs.HasKey("HasSpell8") && PlayerPrefs.HasKey("HasSpell8")) 						FileBasedPrefs.SetInt("HasSpell8",PlayerPrefs.GetInt("HasSpell8"));
		if(!FileBasedPrefs.HasKey("AvailableSpell1") && PlayerPrefs.HasKey("AvailableSpell1")) 		FileBasedPrefs.SetInt("AvailableSpell1",PlayerPrefs.GetInt("AvailableSpell1"));
		if(!FileBasedPrefs.HasKey("AvailableSpell2") && PlayerPrefs.HasKey("AvailableSpell2")) 		FileBasedPrefs.SetInt("AvailableSpell2",PlayerPrefs.GetInt("AvailableSpell2"));
		if(!FileBasedPrefs.HasKey("AvailableSpell3") && PlayerPrefs.HasKey("AvailableSpell3")) 		FileBasedPrefs.SetInt("AvailableSpell3",PlayerPrefs.GetInt("AvailableSpell3"));
		if(!FileBasedPrefs.HasKey("AvailableSpell4") && PlayerPrefs.HasKey("AvailableSpell4")) 		FileBasedPrefs.SetInt("AvailableSpell4",PlayerPrefs.GetInt("AvailableSpell4"));
		if(!FileBasedPrefs.HasKey("AvailableSpell5") && PlayerPrefs.HasKey("AvailableSpell5")) 		FileBasedPrefs.SetInt("AvailableSpell5",PlayerPrefs.GetInt("AvailableSpell5"));
		if(!FileBasedPrefs.HasKey("AvailableSpell6") && PlayerPrefs.HasKey("AvailableSpell6")) 						FileBasedPrefs.SetInt("AvailableSpell6",PlayerPrefs.GetInt("AvailableSpell6"));
		if(!FileBasedPrefs.HasKey("AvailableSpell7") && PlayerPrefs.HasKey("AvailableSpell7")) 		FileBasedPrefs.SetInt("AvailableSpell7",PlayerPrefs.GetInt("AvailableSpell7"));
		if(!FileBasedPrefs.HasKey("AvailableSpell8") && PlayerPrefs.HasKey("AvailableSpell8")) 		FileBasedPrefs.SetInt("AvailableSpell8",PlayerPrefs.GetInt("AvailableSpell8"));
		// Character stats and ammo counts are copied as ints, apart from the float keys noted
		// below.
		if(!FileBasedPrefs.HasKey("Score") && PlayerPrefs.HasKey("Score")) 								FileBasedPrefs.SetInt("Score",PlayerPrefs.GetInt("Score"));
		if(!FileBasedPrefs.HasKey("Lives") && PlayerPrefs.HasKey("Lives")) 								FileBasedPrefs.SetInt("Lives",PlayerPrefs.GetInt("Lives"));
		if(!FileBasedPrefs.HasKey("Health") && PlayerPrefs.HasKey("Health")) 							FileBasedPrefs.SetInt("Health",PlayerPrefs.GetInt("Health"));
		if(!FileBasedPrefs.HasKey("MaxHealth") && PlayerPrefs.HasKey("MaxHealth")) 						FileBasedPrefs.SetInt("MaxHealth",PlayerPrefs.GetInt("MaxHealth"));
		// ManaDrain, FuelAmmo and MaxFuelAmmo are float values, so they are copied with the float calls.
		if(!FileBasedPrefs.HasKey("ManaDrain") && PlayerPrefs.HasKey("ManaDrain")) 						FileBasedPrefs.SetFloat("ManaDrain",PlayerPrefs.GetFloat("ManaDrain"));
		if(!FileBasedPrefs.HasKey("Mana") && PlayerPrefs.HasKey("Mana")) 								FileBasedPrefs.SetInt("Mana",PlayerPrefs.GetInt("Mana"));
		if(!FileBasedPrefs.HasKey("MaxMana") && PlayerPrefs.HasKey("MaxMana")) 							FileBasedPrefs.SetInt("MaxMana",PlayerPrefs.GetInt("MaxMana"));
		if(!FileBasedPrefs.HasKey("Strength") && PlayerPrefs.HasKey("Strength")) 						FileBasedPrefs.SetInt("Strength",PlayerPrefs.GetInt("Strength"));
		if(!FileBasedPrefs.HasKey("Vitality") && PlayerPrefs.HasKey("Vitality")) 						FileBasedPrefs.SetInt("Vitality",PlayerPrefs.GetInt("Vitality"));
		if(!FileBasedPrefs.HasKey("Wisdom") && PlayerPrefs.HasKey("Wisdom")) 							FileBasedPrefs.SetInt("Wisdom",PlayerPrefs.GetInt("Wisdom"));
		if(!FileBasedPrefs.HasKey("Capacity") && PlayerPrefs.HasKey("Capacity")) 						FileBasedPrefs.SetInt("Capacity",PlayerPrefs.GetInt("Capacity"));
		if(!FileBasedPrefs.HasKey("PistolAmmo") && PlayerPrefs.HasKey("PistolAmmo")) 					FileBasedPrefs.SetInt("PistolAmmo",PlayerPrefs.GetInt("PistolAmmo"));
		if(!FileBasedPrefs.HasKey("MaxPistolAmmo") && PlayerPrefs.HasKey("MaxPistolAmmo")) 				FileBasedPrefs.SetInt("MaxPistolAmmo",PlayerPrefs.GetInt("MaxPistolAmmo"));
		if(!FileBasedPrefs.HasKey("SMGAmmo") && PlayerPrefs.HasKey("SMGAmmo")) 							FileBasedPrefs.SetInt("SMGAmmo",PlayerPrefs.GetInt("SMGAmmo"));
		if(!FileBasedPrefs.HasKey("MaxSMGAmmo") && PlayerPrefs.HasKey("MaxSMGAmmo")) 					FileBasedPrefs.SetInt("MaxSMGAmmo",PlayerPrefs.GetInt("MaxSMGAmmo"));
		if(!FileBasedPrefs.HasKey("ShotgunAmmo") && PlayerPrefs.HasKey("ShotgunAmmo")) 					FileBasedPrefs.SetInt("ShotgunAmmo",PlayerPrefs.GetInt("ShotgunAmmo"));
		if(!FileBasedPrefs.HasKey("MaxShotgunAmmo") && PlayerPrefs.HasKey("MaxShotgunAmmo")) 			FileBasedPrefs.SetInt("MaxShotgunAmmo",PlayerPrefs.GetInt("MaxShotgunAmmo"));
		if(!FileBasedPrefs.HasKey("DynamiteAmmo") && PlayerPrefs.HasKey("DynamiteAmmo")) 				FileBasedPrefs.SetInt("DynamiteAmmo",PlayerPrefs.GetInt("DynamiteAmmo"));
		if(!FileBasedPrefs.HasKey("MaxDynamiteAmmo") && PlayerPrefs.HasKey("MaxDynamiteAmmo")) 			FileBasedPrefs.SetInt("MaxDynamiteAmmo",PlayerPrefs.GetInt("MaxDynamiteAmmo"));
		if(!FileBasedPrefs.HasKey("FuelAmmo") && PlayerPrefs.HasKey("FuelAmmo")) 						FileBasedPrefs.SetFloat("FuelAmmo",PlayerPrefs.GetFloat("FuelAmmo"));
		if(!FileBasedPrefs.HasKey("MaxFuelAmmo") && PlayerPrefs.HasKey("MaxFuelAmmo")) 					FileBasedPrefs.SetFloat("MaxFuelAmmo",PlayerPrefs.GetFloat("MaxFuelAmmo"));
		if(!FileBasedPrefs.HasKey("crossbowAmmo") && PlayerPrefs.HasKey("crossbowAmmo")) 				FileBasedPrefs.SetInt("crossbowAmmo",PlayerPrefs.GetInt("crossbowAmmo"));
		if(!FileBasedPrefs.HasKey("MaxCrossbowAmmo") && PlayerPrefs.HasKey("MaxCrossbowAmmo")) 			FileBasedPrefs.SetInt("MaxCrossbowAmmo",PlayerPrefs.GetInt("MaxCrossbowAmmo"));
		if(!FileBasedPrefs.HasKey("RocketLauncherAmmo") && PlayerPrefs.HasKey("RocketLauncherAmmo")) 	FileBasedPrefs.SetInt("RocketLauncherAmmo",PlayerPrefs.GetInt("RocketLauncherAmmo"));
		if(!FileBasedPrefs.HasKey("MaxRocketLauncherAmmo") && PlayerPrefs.HasKey("MaxRocketLauncherAmmo")) FileBasedPrefs.SetInt("MaxRocketLauncherAmmo",PlayerPrefs.GetInt("MaxRocketLauncherAmmo"));
		if(!FileBasedPrefs.HasKey("railgunAmmo") && PlayerPrefs.HasKey("railgunAmmo")) 					FileBasedPrefs.SetInt("railgunAmmo",PlayerPrefs.GetInt("railgunAmmo"));
		if(!FileBasedPrefs.HasKey("MaxRailgunAmmo") && PlayerPrefs.HasKey("MaxRailgunAmmo")) 			FileBasedPrefs.SetInt("MaxRailgunAmmo",PlayerPrefs.GetInt("MaxRailgunAmmo"));
		if(!FileBasedPrefs.HasKey("ChainReactorAmmo") && PlayerPrefs.HasKey("ChainReactorAmmo")) 		FileBasedPrefs.SetInt("ChainReactorAmmo",PlayerPrefs.GetInt("ChainReactorAmmo"));
		if(!FileBasedPrefs.HasKey("MaxChainReactorAmmo") && PlayerPrefs.HasKey("MaxChainReactorAmmo")) FileBasedPrefs.SetInt("MaxChainReactorAmmo",PlayerPrefs.GetInt("MaxChainReactorAmmo"));
		if(!FileBasedPrefs.HasKey("CurrentEXP") && PlayerPrefs.HasKey("CurrentEXP")) 					FileBasedPrefs.SetInt("CurrentEXP",PlayerPrefs.GetInt("CurrentEXP"));  
		if(!FileBasedPrefs.HasKey("MaxEXP") && PlayerPrefs.HasKey("MaxEXP"))							FileBasedPrefs.SetInt("MaxEXP",PlayerPrefs.GetInt("MaxEXP"));
		if(!FileBasedPrefs.HasKey("CharLevel") && PlayerPrefs.HasKey("CharLevel")) 						FileBasedPrefs.SetInt("CharLevel",PlayerPrefs.GetInt("CharLevel"));  
		if(!FileBasedPrefs.HasKey("PerkPoint") && PlayerPrefs.HasKey("PerkPoint")) 						FileBasedPrefs.SetInt("PerkPoint",PlayerPrefs.GetInt("PerkPoint"));	
		if(!FileBasedPrefs.HasKey("StatPoints") && PlayerPrefs.HasKey("StatPoints")) 						FileBasedPrefs.SetInt("StatPoints",PlayerPrefs.GetInt("StatPoints"));		
		if(!FileBasedPrefs.HasKey("GotPistol") && PlayerPrefs.HasKey("GotPistol")) 							FileBasedPrefs.SetInt("GotPistol",PlayerPrefs.GetInt("GotPistol"));	
		if(!FileBasedPrefs.HasKey("GotShotgun") && PlayerPrefs.HasKey("GotShotgun"))  					FileBasedPrefs.SetInt("GotShotgun",PlayerPrefs.GetInt("GotShotgun"));
		if(!FileBasedPrefs.HasKey("GotSMG") && PlayerPrefs.HasKey("GotSMG")) 								FileBasedPrefs.SetInt("GotSMG",PlayerPrefs.GetInt("GotSMG"));			
		if(!FileBasedPrefs.HasKey("GotMinigun") && PlayerPrefs.HasKey("GotMinigun")) 						FileBasedPrefs.SetInt("GotMinigun",PlayerPrefs.GetInt("GotMinigun"));
		if(!FileBasedPrefs.HasKey("GotFlamethrower") && PlayerPrefs.HasKey("GotFlamethrower")) 			FileBasedPrefs.SetInt("GotFlamethrower",PlayerPrefs.GetInt("GotFlamethrower"));
		if(!FileBasedPrefs.HasKey("GotSMGAkimbo") && PlayerPrefs.HasKey("GotSMGAkimbo")) 					FileBasedPrefs.SetInt("GotSMGAkimbo",PlayerPrefs.GetInt("GotSMGAkimbo"));
		if(!FileBasedPrefs.HasKey("GotDynamite") && PlayerPrefs.HasKey("GotDynamite")) 					FileBasedPrefs.SetInt("GotDynamite",PlayerPrefs.GetInt("GotDynamite"));
		if(!FileBasedPrefs.HasKey("GotCrossbow") && PlayerPrefs.HasKey("GotCrossbow")) 					FileBasedPrefs.SetInt("GotCrossbow",PlayerPrefs.GetInt("GotCrossbow"));
		if(!FileBasedPrefs.HasKey("GotWand") && PlayerPrefs.HasKey("GotWand")) 							FileBasedPrefs.SetInt("GotWand",PlayerPrefs.GetInt("GotWand"));
		if(!FileBasedPrefs.HasKey("GotSuperShotgun") && PlayerPrefs.HasKey("GotSuperShotgun"))  		FileBasedPrefs.SetInt("GotSuperShotgun",PlayerPrefs.GetInt("GotSuperShotgun"));
		if(!FileBasedPrefs.HasKey("GotRailgun") && PlayerPrefs.HasKey("GotRailgun"))  					FileBasedPrefs.SetInt("GotRailgun",PlayerPrefs.GetInt("GotRailgun"));
		if(!FileBasedPrefs.HasKey("GotRocketLauncher") && PlayerPrefs.HasKey("GotRocketLauncher"))  	FileBasedPrefs.SetInt("GotRocketLauncher",PlayerPrefs.GetInt("GotRocketLauncher"));
		if(!FileBasedPrefs.HasKey("GotChainReactor") && PlayerPrefs.HasKey("GotChainReactor"))  		FileBasedPrefs.SetInt("GotChainReactor",PlayerPrefs.GetInt("GotChainReactor"));
		// Game modifier flags are copied as ints like the rest.
		if(!FileBasedPrefs.HasKey("UnlimitedLives") && PlayerPrefs.HasKey("UnlimitedLives")) 			FileBasedPrefs.SetInt("UnlimitedLives",PlayerPrefs.GetInt("UnlimitedLives"));
		if(!FileBasedPrefs.HasKey("DoubleEXP") && PlayerPrefs.HasKey("DoubleEXP")) 						FileBasedPrefs.SetInt("DoubleEXP",PlayerPrefs.GetInt("DoubleEXP"));
		if(!FileBasedPrefs.HasKey("UnlockedGuns") && PlayerPrefs.HasKey("UnlockedGuns")) 				FileBasedPrefs.SetInt("UnlockedGuns",PlayerPrefs.GetInt("UnlockedGuns"));
		if(!FileBasedPrefs.HasKey("GodMode") && PlayerPrefs.HasKey("GodMode")) 							FileBasedPrefs.SetInt("GodMode",PlayerPrefs.GetInt("GodMode"));
		if(!FileBasedPrefs.HasKey("UnlimitedAmmo") && PlayerPrefs.HasKey("UnlimitedAmmo")) 				FileBasedPrefs.SetInt("UnlimitedAmmo",PlayerPrefs.GetInt("UnlimitedAmmo"));
		if(!FileBasedPrefs.HasKey("UnlockedLevels") && PlayerPrefs.HasKey("UnlockedLevels")) 			FileBasedPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels"));
		if(!FileBasedPrefs.HasKey("DoublePickups") && PlayerPrefs.HasKey("DoublePickups")) 				FileBasedPrefs.SetInt("DoublePickups",PlayerPrefs.GetInt("DoublePickups"));
		if(!FileBasedPrefs.HasKey("SingleLife") && PlayerPrefs.HasKey("SingleLife")) 					FileBasedPrefs.SetInt("SingleLife",PlayerPrefs.GetInt("SingleLife"));
		if(!FileBasedPrefs.HasKey("HalfEXP") && PlayerPrefs.HasKey("HalfEXP")) 							FileBasedPrefs.SetInt("HalfEXP",PlayerPrefs.GetInt("HalfEXP"));
		if(!FileBasedPrefs.HasKey("FastMonsters") && PlayerPrefs.HasKey("FastMonsters")) 				FileBasedPrefs.SetInt("FastMonsters",PlayerPrefs.GetInt("FastMonsters"));
		if(!FileBasedPrefs.HasKey("HalfHealth") && PlayerPrefs.HasKey("HalfHealth")) 					FileBasedPrefs.SetInt("HalfHealth",PlayerPrefs.GetInt("HalfHealth"));
		if(!FileBasedPrefs.HasKey("DoubleDamage") && PlayerPrefs.HasKey("DoubleDamage")) 				FileBasedPrefs.SetInt("DoubleDamage",PlayerPrefs.GetInt("DoubleDamage"));
		if(!FileBasedPrefs.HasKey("HalfPickups") && PlayerPrefs.HasKey("HalfPickups")) 					FileBasedPrefs.SetInt("HalfPickups",PlayerPrefs.GetInt("HalfPickups"));
		if(!FileBasedPrefs.HasKey("DeployedMinigun") && PlayerPrefs.HasKey("DeployedMinigun")) 			FileBasedPrefs.SetInt("DeployedMinigun",PlayerPrefs.GetInt("DeployedMinigun"));
		if(!FileBasedPrefs.HasKey("CurrentEpisode") && PlayerPrefs.HasKey("CurrentEpisode")) 			FileBasedPrefs.SetInt("CurrentEpisode", PlayerPrefs.GetInt("CurrentEpisode"));
		if(!FileBasedPrefs.HasKey("BuyWarning") && PlayerPrefs.HasKey("BuyWarning")) 					FileBasedPrefs.SetInt("BuyWarning", PlayerPrefs.GetInt("BuyWarning"));
		if(!FileBasedPrefs.HasKey("GameComplete") && PlayerPrefs.HasKey("GameComplete"))  				FileBasedPrefs.SetInt("GameComplete",PlayerPrefs.GetInt("GameComplete"));
		if(!FileBasedPrefs.HasKey("SingleStage") && PlayerPrefs.HasKey("SingleStage"))  				FileBasedPrefs.SetInt("SingleStage",PlayerPrefs.GetInt("SingleStage"));
		if(!FileBasedPrefs.HasKey("GameCompleteMessage") && PlayerPrefs.HasKey("GameCompleteMessage"))	FileBasedPrefs.SetInt("GameCompleteMessage",PlayerPrefs.GetInt("GameCompleteMessage"));

		Debug.Log("Checking CurrentLanguage");
		// The language key is resolved in order: an existing FileBasedPrefs value, then the
		// PlayerPrefs value, then the Steam client language, then 0. SetStartValues reads the
		// result afterwards.
		if (!FileBasedPrefs.HasKey("CurrentLanguage")) {
			if (PlayerPrefs.HasKey("CurrentLanguage")) {
				FileBasedPrefs.SetInt("CurrentLanguage",PlayerPrefs.GetInt("CurrentLanguage"));
			} else {
				Debug.Log("SteamEnabled?");
				// In the Steam branch only the saved key is written, not currentLanguage;
				// SetStartValues picks up the saved index. If SteamManager.Instance is null, no
				// key is written here.
				if (DefineChecker.Instance.SteamEnabled) {
					Debug.Log("Yes Steam is Enabled!");
					if (SteamManager.Instance != null) {
						Debug.Log("Steam Instance is not null");
						if (SteamManager.Handler != null) {
							Debug.Log("Steam Handler is active!");
						}
	
						string steamLanguage = SteamManager.Handler.GetLanguage();
						Debug.Log("Steam Language is: " + steamLanguage);

						// The Steam language names polish, german, french, spanish, russian,
						// schinese and brazilian map to indices 1 to 7; any other name maps to 0.
						if (steamLanguage.Equals("polish")) {
							Debug.Log("Setting language to polish");
							FileBasedPrefs.SetInt("CurrentLanguage",1);
						} else if (steamLanguage.Equals("german")) {
							FileBasedPrefs.SetInt("CurrentLanguage",2);
						} else if (steamLanguage.Equals("french")) {
							FileBasedPrefs.SetInt("CurrentLanguage",3);
						} else if (steamLanguage.Equals("spanish")) {
							FileBasedPrefs.SetInt("CurrentLanguage",4);
						} else if (steamLanguage.Equals("russian")) {
							FileBasedPrefs.SetInt("CurrentLanguage",5);
						} else if (steamLanguage.Equals("schinese")) {
							FileBasedPrefs.SetInt("CurrentLanguage",6);
						} else if (steamLanguage.Equals("brazilian")) {
							FileBasedPrefs.SetInt("CurrentLanguage",7);
						} else {
							FileBasedPrefs.SetInt("CurrentLanguage",0);
						}
					}
				} else {
					// Without Steam the index 0 is both saved and put into currentLanguage.
					Debug.Log("No steam, no playerprefs - setting language to english.");
					FileBasedPrefs.SetInt("CurrentLanguage",0);
					currentLanguage = 0;
				}
			}
		}
	}
	#endregion
	
	public virtual float GetHeadbobAmount()
	{
		// Returns the cached value set by SetStartValues or SetHeadbobAmount, without reading
		// prefs again.
		return headbobAmount;
	}
}
