/*
 * Runs the title menu: it shows one panel at a time, gates input with short timers, and writes a
 * new run's starting state to FileBasedPrefs before loading a scene asynchronously. PrepareMenu
 * reads saved flags and sets up the first selection. Update then runs each frame to tick the
 * timers, watch typed text, handle the quit prompt, the key-bind prompt and Cancel, and move the
 * loading bar. Button handlers swap panels. The difficulty handlers set the modifier fields and
 * call NewGame, which persists them and starts SCENE_INTRO. The async field links the steps: once
 * set, Cancel is ignored and the bar follows its progress.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class SCRIPT_MENU : MonoBehaviour
{
	public SCRIPT_MANAGER_SETTINGS managerSettings;
	public AudioClip selectedAudio;
	public AudioClip playAudio;
	public AudioClip enterAudio;
	public AudioClip notifSound;
	public AudioSource audioSource;
	public GameObject ssMenu;
	public GameObject galleryMenu;
	public GameObject endlessMenu;
	public GameObject mainMenu;
	public GameObject contiune;
	public GameObject newgameplus;
	public Text newGame;
	public Text options;
	public Text controls;
	public ControlManager controlManager;
	public Text exit;
	public GameObject loading;
	public Slider loadingBar;
	public GameObject exitMessageMenu;
	public GameObject exitMessageFirstOption;
	/// <summary>
	/// True while the exit confirmation is up; Update then reads Y/Submit as quit and N/Cancel as
	/// stay, but only after waitTimer reaches zero.
	/// </summary>
	public bool areYouSure;
	/// <summary>
	/// Seconds left before Update blanks the announcer text; zero or below clears it on the next
	/// frame.
	/// </summary>
	public float announcerTimer;
	public Text announcer;
	public GameObject difficultyMenu;
	public bool difficultyMenuOpened;
	public Text difficultyTitle;
	public GameObject diffucltyWarning;
	public int selectedDifficulty;
	public int selectedStat;
	public int selectedOption;
	public int selectedEpisode;
	/// <summary>
	/// Index of the control picked for rebinding: 0 forward through 11 spells, set by the Control*
	/// handlers below.
	/// </summary>
	public int selectedControl;
	/// <summary>
	/// This flag and the twelve after it hold 0 or 1. PrepareMenu loads them from the same-named
	/// FileBasedPrefs keys, the difficulty handlers overwrite most of them, and NewGame writes all
	/// of them back.
	/// </summary>
	public int unlimitedLivesEnabled;
	public int doubleEXPEnabled;
	public int unlockedgunsEnabled;
	public int godmodeEnabled;
	public int unlimitedAmmoEnabled;
	public int unlockedLevelsEnabled;
	public int doublePickupsEnabled;
	public int singleLifeEnabled;
	public int halfEXPEnabled;
	public int fastMonstersEnabled;
	public int halfHealthEnabled;
	public int doubleDamageEnabled;
	public int halfPickupsEnabled;
	public Text difficulty1;
	public Text difficulty2;
	public Text difficulty3;
	public Text difficultyDesc;
	public Image difficultyFaceUI;
	public Sprite difficultyFace1;
	public Sprite difficultyFace2;
	public Sprite difficultyFace3;
	public Sprite difficultyFace4;
	public GameObject optionsMenu;
	public GameObject graphicOptionsMenu;
	public GameObject languageOptionsMenu;
	public GameObject audioOptionsMenu;
	public GameObject miscOptionsMenu;
	public GameObject menuFirstOption;
	public GameObject optionsFirstOption;
	public GameObject difficultyFirstOption;
	public GameObject graphicsFirstOption;
	public GameObject audioFirstOption;
	public GameObject miscFirstOption;
	public GameObject languageFirstOption;
	public GameObject controlsFirstOption;
	public GameObject creditsFirstOption;
	public GameObject galleryFirstOption;
	public GameObject singleStageFirstOption;
	public GameObject endlessFirstOption;
	public GameObject controlsMenu;
	public Text controlForward;
	private bool showingMenu = false;
	private bool rebinding = false;
	private string objToRebind = string.Empty;
	public GameObject pressKeyToBind;
	public GameObject controlsSaved;
	/// <summary>
	/// Set by the Control* handlers; while true and waitTimer has elapsed, Update shows the
	/// press-a-key prompt and ends this state on the next key press.
	/// </summary>
	public bool isChangingBind = false;
	public GameObject creditsMenu;
	/// <summary>
	/// Accumulates every character typed on the menu; Update clears it only when it contains one of
	/// the two trigger phrases, so it keeps growing otherwise.
	/// </summary>
	public string cheatString;
	public bool mainMenuOpened = true;
	public bool optionsMenuOpened;
	public bool controlsMenuOpened;
	public Texture2D cursorSelected;
	public Texture2D cursorNormal;
	public Texture2D cursorClick;
	public CursorMode cursorMode;
	public Vector2 hotSpot;
	public GameObject player;
	private bool loadingDev;
	/// <summary>
	/// Input debounce in seconds, counted down in Update and clamped at zero; the difficulty
	/// choices, the quit prompt and the bind prompt ignore input until it reaches zero.
	/// </summary>
	private float waitTimer;
	/// <summary>
	/// Stays null until a scene load starts; once set, it disables Cancel navigation and drives
	/// loadingBar in Update.
	/// </summary>
	public AsyncOperation async;
	/// <summary>
	/// Repeats the field initializers; values serialized on the component in the editor are applied
	/// after construction and take precedence.
	/// </summary>
	public SCRIPT_MENU()
	{
		this.objToRebind = string.Empty;
		this.mainMenuOpened = true;
		this.cursorMode = UnityEngine.CursorMode.Auto;
		this.hotSpot = UnityEngine.Vector2.zero;
	}

	/// <summary>
	/// Unity calls this once before the first Update, so the menu state is ready before any input
	/// is read.
	/// </summary>
	public virtual new void Start()
	{
		this.PrepareMenu();
	}

	/// <summary>
	/// Resets time and cursor, hides entries that saved data does not allow, shows a one-shot
	/// completion notice, and loads the modifier flags.
	/// </summary>
	public virtual void PrepareMenu()
	{
		// Time.deltaTime is scaled, so this restores a scale of 1 and lets the timers in Update
		// count down even if a previous scene left the game paused.
		UnityEngine.Time.timeScale = 1f;
		this.waitTimer = 0.2f;
		UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
		UnityEngine.Cursor.visible = true;
		// Continue stays visible only when SavedGame is exactly 1; a missing key reads as 0 and
		// hides it.
		if (FileBasedPrefs.GetInt("SavedGame", 0) != 1)
		{
			this.contiune.SetActive(false);
		}
		if (FileBasedPrefs.GetInt("GameComplete", 0) != 1 && FileBasedPrefs.GetInt("GameCompleteAtLeastOnce", 0) == 1)
		{
		}
		// The new game plus entry is hidden on every pass through here, whatever the completion
		// keys hold.
		this.newgameplus.SetActive(false);
		// After this check BuyWarning always exists; it is written as 0 when absent or 1, and any
		// other value is left unchanged.
		if (!FileBasedPrefs.HasKey("BuyWarning") || FileBasedPrefs.GetInt("BuyWarning", 0) == 1)
		{
			FileBasedPrefs.SetInt("BuyWarning", 0);
		}
		// The completion message shows once: it is displayed for 2 seconds and the key is reset to
		// 0 so later visits to the menu skip it.
		if (FileBasedPrefs.GetInt("GameCompleteMessage", 0) == 1)
		{
			this.announcer.text = LocalizationText.GetText("lblGameComplete");
			this.announcerTimer = 2f;
			FileBasedPrefs.SetInt("GameCompleteMessage", 0);
		}
		this.unlimitedLivesEnabled = FileBasedPrefs.GetInt("UnlimitedLives", 0);
		this.doubleEXPEnabled = FileBasedPrefs.GetInt("DoubleEXP", 0);
		this.unlockedgunsEnabled = FileBasedPrefs.GetInt("UnlockedGuns", 0);
		this.godmodeEnabled = FileBasedPrefs.GetInt("GodMode", 0);
		this.unlimitedAmmoEnabled = FileBasedPrefs.GetInt("UnlimitedAmmo", 0);
		this.unlockedLevelsEnabled = FileBasedPrefs.GetInt("UnlockedLevels", 0);
		this.doublePickupsEnabled = FileBasedPrefs.GetInt("DoublePickups", 0);
		this.singleLifeEnabled = FileBasedPrefs.GetInt("SingleLife", 0);
		this.halfEXPEnabled = FileBasedPrefs.GetInt("HalfEXP", 0);
		this.fastMonstersEnabled = FileBasedPrefs.GetInt("FastMonsters", 0);
		this.halfHealthEnabled = FileBasedPrefs.GetInt("HalfHealth", 0);
		this.doubleDamageEnabled = FileBasedPrefs.GetInt("DoubleDamage", 0);
		this.halfPickupsEnabled = FileBasedPrefs.GetInt("HalfPickups", 0);
		string[] resolutions = UnityEngine.QualitySettings.names;
		// Gives keyboard and gamepad navigation a starting button; without a selected object,
		// directional input has nothing to move from.
		EventSystem.current.SetSelectedGameObject(this.menuFirstOption);
	}

	/// <summary>
	/// Runs once per frame. Order matters: the timers update first, so the prompts below see this
	/// frame's values. Cancel is checked last and only while no load is running.
	/// </summary>
	public virtual new void Update()
	{
		// Once the timer is at or below zero the text is blanked and the timer pinned to 0.
		// Example: 2 seconds at about 0.016 seconds per frame lasts around 125 frames.
		if (!(this.announcerTimer > 0))
		{
			this.announcer.text = string.Empty;
			this.announcerTimer = 0;
		}
		if (!(this.announcerTimer <= 0))
		{
			this.announcerTimer -= UnityEngine.Time.deltaTime * 1;
		}
		// Counts down and then clamps, so a small overshoot below zero becomes exactly 0 and the
		// checks for greater than zero fail from then on.
		if (!(this.waitTimer <= 0))
		{
			this.waitTimer -= UnityEngine.Time.deltaTime * 1;
		}
		if (!(this.waitTimer > 0))
		{
			this.waitTimer = 0;
		}
		if (UnityEngine.Input.anyKeyDown)
		{
			// inputString holds the characters typed this frame, so a phrase typed over several
			// frames builds up here one key at a time.
			this.cheatString = RuntimeServices.op_Addition(this.cheatString, UnityEngine.Input.inputString);
			// Sets Lives to 3, shows the loading panel and starts loading the DEV scene; clearing
			// the string stops a repeat trigger on the next key.
			if (this.cheatString.Contains("devlevel"))
			{
				this.loadingDev = true;
				FileBasedPrefs.SetInt("Lives", 3);
				this.loadLevelScreen();
				this.async = SceneManager.LoadSceneAsync("DEV");
				this.cheatString = string.Empty;
			}
			// Erases every stored FileBasedPrefs key; the menu's fields keep their loaded values
			// until PrepareMenu runs again.
			if (this.cheatString.Contains("defaultsettings"))
			{
				FileBasedPrefs.DeleteAll();
				this.cheatString = string.Empty;
			}
		}
		// The waitTimer check stops the same Submit press that opened the prompt through ExitGame
		// from also confirming the quit.
		if (this.areYouSure && !(this.waitTimer > 0))
		{
			if (UnityEngine.Input.GetKeyDown(KeyCode.Y) || UnityEngine.Input.GetButtonDown("Submit"))
			{
				this.quitGame();
				UnityEngine.Debug.Log("game closed.");
			}
			else if (UnityEngine.Input.GetKeyDown(KeyCode.N) || UnityEngine.Input.GetButtonDown("Cancel"))
			{
				UnityEngine.Debug.Log("game not closed!");
				this.dontQuitGame();
			}
		}
		// The prompt stays hidden until the debounce ends. Any key then closes bind mode and
		// re-shows the controls panel; the key itself is not stored here.
		if (this.isChangingBind && !(this.waitTimer > 0))
		{
			this.pressKeyToBind.SetActive(true);
			if (UnityEngine.Input.anyKeyDown)
			{
				this.isChangingBind = false;
				this.controlsMenu.SetActive(true);
				this.controlsMenuOpened = true;
			}
		}
		else
		{
			this.pressKeyToBind.SetActive(false);
		}
		// Cancel is ignored during a scene load and while controlManager is capturing a binding,
		// so Escape can be bound as a key without leaving the panel.
		if (UnityEngine.Input.GetButtonDown("Cancel") && this.async == null == true && !controlManager.IsBinding())
		{
			// From any options sub-panel or the controls panel, Cancel returns one level up to the
			// options menu rather than to the main menu.
			if (this.controlsMenu.active || this.audioOptionsMenu.active || this.graphicOptionsMenu.active || this.miscOptionsMenu.active || this.languageOptionsMenu.active)
			{
				EventSystem.current.SetSelectedGameObject(this.optionsFirstOption);
				this.mainMenu.SetActive(false);
				this.optionsMenu.SetActive(true);
				this.controlsMenu.SetActive(false);
				this.graphicOptionsMenu.SetActive(false);
				this.languageOptionsMenu.SetActive(false);
				this.audioOptionsMenu.SetActive(false);
				this.miscOptionsMenu.SetActive(false);
				this.ssMenu.SetActive(false);
				this.creditsMenu.SetActive(false);
				this.galleryMenu.SetActive(false);
				this.difficultyMenu.SetActive(false);
				this.endlessMenu.SetActive(false);
			}
			else
			{
				// From every other state, Cancel goes back to the main menu and tells the gallery
				// component to close its artworks; the gallery panel must carry a
				// SCRIPT_MENU_GALLERY component.
				EventSystem.current.SetSelectedGameObject(this.menuFirstOption);
				this.mainMenu.SetActive(true);
				this.difficultyMenu.SetActive(false);
				this.optionsMenu.SetActive(false);
				this.controlsMenu.SetActive(false);
				this.graphicOptionsMenu.SetActive(false);
				this.languageOptionsMenu.SetActive(false);
				this.audioOptionsMenu.SetActive(false);
				this.miscOptionsMenu.SetActive(false);
				this.ssMenu.SetActive(false);
				this.creditsMenu.SetActive(false);
				this.galleryMenu.SetActive(false);
				this.endlessMenu.SetActive(false);
				((SCRIPT_MENU_GALLERY)this.galleryMenu.GetComponent(typeof(SCRIPT_MENU_GALLERY))).closeArtworks();
			}
		}
		// AsyncOperation.progress runs from 0 to 1, so the slider should use that range to fill
		// completely.
		if (!(this.async == null))
		{
			this.loadingBar.value = this.async.progress;
		}
	}

	public virtual void quitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// Closes the exit prompt and returns to the main menu; clearing areYouSure stops Update from
	/// reading Y/N as quit input.
	/// </summary>
	public virtual void dontQuitGame()
	{
		this.exitMessageMenu.SetActive(false);
		this.mainMenu.SetActive(true);
		this.areYouSure = false;
	}

	/// <summary>
	/// Opens the difficulty panel for a fresh start. unlockedgunsEnabled = 0 makes NewGame reset
	/// all character stats, weapons, spells and perks.
	/// </summary>
	public virtual void Difficulty()
	{
		EventSystem.current.SetSelectedGameObject(this.difficultyFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.unlockedgunsEnabled = 0;
		this.difficultyTitle.text = LocalizationText.GetText("lblNewGame");
		this.diffucltyWarning.SetActive(true);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(true);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.languageOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
	}

	/// <summary>
	/// Same panel as Difficulty, but unlockedgunsEnabled = 1 makes NewGame skip the stat reset, so
	/// the character carries over. The warning is hidden in this mode.
	/// </summary>
	public virtual void DifficultyPlus()
	{
		EventSystem.current.SetSelectedGameObject(this.difficultyFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.unlockedgunsEnabled = 1;
		this.difficultyTitle.text = LocalizationText.GetText("lblNewGamePlus");
		this.diffucltyWarning.SetActive(false);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(true);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.languageOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
	}

	/// <summary>
	/// The easiest choice turns unlimited lives on and every penalty off, stores Difficulty 0, and
	/// starts the game. The click sound plays even when the debounce blocks the choice.
	/// </summary>
	public virtual void Difficulty1()
	{
		this.audioSource.PlayOneShot(this.enterAudio);
		// Ignored until waitTimer elapses, so a press carried over from opening the menu cannot
		// pick a difficulty.
		if (!(this.waitTimer > 0))
		{
			this.doubleEXPEnabled = 0;
			this.halfEXPEnabled = 0;
			this.unlimitedLivesEnabled = 1;
			this.singleLifeEnabled = 0;
			this.doublePickupsEnabled = 0;
			this.halfPickupsEnabled = 0;
			this.fastMonstersEnabled = 0;
			this.halfHealthEnabled = 0;
			this.doubleDamageEnabled = 0;
			this.godmodeEnabled = 0;
			FileBasedPrefs.SetInt("Difficulty", 0);
			this.NewGame();
		}
	}

	public virtual void Difficulty2()
	{
		this.audioSource.PlayOneShot(this.enterAudio);
		if (!(this.waitTimer > 0))
		{
			this.doubleEXPEnabled = 0;
			this.halfEXPEnabled = 0;
			this.unlimitedLivesEnabled = 0;
			this.singleLifeEnabled = 0;
			this.doublePickupsEnabled = 0;
			this.halfPickupsEnabled = 0;
			this.fastMonstersEnabled = 0;
			this.halfHealthEnabled = 0;
			this.doubleDamageEnabled = 0;
			this.godmodeEnabled = 0;
			FileBasedPrefs.SetInt("Difficulty", 1);
			this.NewGame();
		}
	}

	/// <summary>
	/// Enables fast monsters and double damage; halfHealthEnabled is not assigned here and keeps
	/// whatever PrepareMenu loaded.
	/// </summary>
	public virtual void Difficulty3()
	{
		this.audioSource.PlayOneShot(this.enterAudio);
		if (!(this.waitTimer > 0))
		{
			this.doubleEXPEnabled = 0;
			this.halfEXPEnabled = 0;
			this.unlimitedLivesEnabled = 0;
			this.singleLifeEnabled = 0;
			this.doublePickupsEnabled = 0;
			this.halfPickupsEnabled = 0;
			this.fastMonstersEnabled = 1;
			this.doubleDamageEnabled = 1;
			this.godmodeEnabled = 0;
			// Stores 3 for this choice, while Difficulty4 stores 2; code reading the Difficulty
			// key sees those values.
			FileBasedPrefs.SetInt("Difficulty", 3);
			this.NewGame();
		}
	}

	/// <summary>
	/// The hardest listed choice adds single life on top of fast monsters and double damage, and
	/// stores Difficulty 2.
	/// </summary>
	public virtual void Difficulty4()
	{
		this.audioSource.PlayOneShot(this.enterAudio);
		if (!(this.waitTimer > 0))
		{
			this.doubleEXPEnabled = 0;
			this.halfEXPEnabled = 0;
			this.unlimitedLivesEnabled = 0;
			this.singleLifeEnabled = 1;
			this.doublePickupsEnabled = 0;
			this.halfPickupsEnabled = 0;
			this.fastMonstersEnabled = 1;
			this.doubleDamageEnabled = 1;
			this.godmodeEnabled = 0;
			FileBasedPrefs.SetInt("Difficulty", 2);
			this.NewGame();
		}
	}

	/// <summary>
	/// This and the next three swap the face sprite and the localized description shown for
	/// difficulty 1 through 4; they change no settings.
	/// </summary>
	public virtual void Difficulty1Desc()
	{
		this.difficultyFaceUI.sprite = this.difficultyFace1;
		this.difficultyDesc.text = LocalizationText.GetText("lblDifficulty1Desc");
	}

	public virtual void Difficulty2Desc()
	{
		this.difficultyFaceUI.sprite = this.difficultyFace2;
		this.difficultyDesc.text = LocalizationText.GetText("lblDifficulty2Desc");
	}

	public virtual void Difficulty3Desc()
	{
		this.difficultyFaceUI.sprite = this.difficultyFace3;
		this.difficultyDesc.text = LocalizationText.GetText("lblDifficulty3Desc");
	}

	public virtual void Difficulty4Desc()
	{
		this.difficultyFaceUI.sprite = this.difficultyFace4;
		this.difficultyDesc.text = LocalizationText.GetText("lblDifficulty4Desc");
	}

	/// <summary>
	/// Writes a complete starting state, persists the modifier fields, resets the player's
	/// upgrades, and starts loading SCENE_INTRO. CurrentLevel is set to SCENE_INTRO, so Continue
	/// later resumes from the intro unless gameplay changes it.
	/// </summary>
	public virtual void NewGame()
	{
		FileBasedPrefs.SetInt("Endless", 0);
		FileBasedPrefs.SetInt("ProgressSaved", 0);
		FileBasedPrefs.SetString("CurrentLevel", "SCENE_INTRO");
		// GameComplete is only set up when missing, so a finished-game record survives starting
		// over.
		if (!FileBasedPrefs.HasKey("GameComplete"))
		{
			FileBasedPrefs.SetInt("GameComplete", 0);
		}
		// SavedGame 0 hides Continue on the next visit to the menu until gameplay sets it again.
		FileBasedPrefs.SetInt("SavedGame", 0);
		FileBasedPrefs.SetInt("AxeUpgrade", 0);
		FileBasedPrefs.SetInt("StaffUpgrade", 0);
		FileBasedPrefs.SetInt("PistolUpgrade", 0);
		FileBasedPrefs.SetInt("ShotgunUpgrade", 0);
		FileBasedPrefs.SetInt("SuperShotgunUpgrade", 0);
		FileBasedPrefs.SetInt("SmgUpgrade", 0);
		FileBasedPrefs.SetInt("MinigunUpgrade", 0);
		FileBasedPrefs.SetInt("DynamiteUpgrade", 0);
		FileBasedPrefs.SetInt("RocketLauncherUpgrade", 0);
		FileBasedPrefs.SetInt("CrossbowUpgrade", 0);
		FileBasedPrefs.SetInt("FlamerUpgrade", 0);
		FileBasedPrefs.SetInt("LaserUpgrade", 0);
		FileBasedPrefs.SetInt("NewGame", 1);
		FileBasedPrefs.SetInt("SingleStage", 0);
		FileBasedPrefs.SetInt("SinsEarsed", 0);
		FileBasedPrefs.SetInt("UnlockPoints", 0);
		FileBasedPrefs.SetInt("Active Weapon", 0);
		FileBasedPrefs.SetInt("Active Spell", 0);
		FileBasedPrefs.SetInt("Score", 0);
		// Only a plain new game restores base stats such as 3 lives, 100 health, 50 max mana and
		// 200 EXP to level up. New game plus leaves these keys as they were.
		if (this.unlockedgunsEnabled == 0)
		{
			FileBasedPrefs.SetInt("UnlockedGuns", 0);
			FileBasedPrefs.SetInt("Lives", 3);
			FileBasedPrefs.SetInt("Health", 100);
			FileBasedPrefs.SetInt("MaxHealth", 100);
			FileBasedPrefs.SetFloat("ManaDrain", 1f);
			FileBasedPrefs.SetInt("Mana", 0);
			FileBasedPrefs.SetInt("MaxMana", 50);
			FileBasedPrefs.SetInt("Strength", 1);
			FileBasedPrefs.SetInt("Vitality", 1);
			FileBasedPrefs.SetInt("Wisdom", 1);
			FileBasedPrefs.SetInt("Capacity", 1);
			FileBasedPrefs.SetInt("CurrentEXP", 0);
			FileBasedPrefs.SetInt("MaxEXP", 200);
			FileBasedPrefs.SetInt("CharLevel", 1);
			FileBasedPrefs.SetInt("PerkPoint", 0);
			FileBasedPrefs.SetInt("StatPoints", 0);
			FileBasedPrefs.SetInt("GotPistol", 0);
			FileBasedPrefs.SetInt("GotShotgun", 0);
			FileBasedPrefs.SetInt("GotSMG", 0);
			FileBasedPrefs.SetInt("GotMinigun", 0);
			FileBasedPrefs.SetInt("GotFlamethrower", 0);
			FileBasedPrefs.SetInt("GotSMGAkimbo", 0);
			FileBasedPrefs.SetInt("GotDynamite", 0);
			FileBasedPrefs.SetInt("GotCrossbow", 0);
			FileBasedPrefs.SetInt("GotWand", 0);
			FileBasedPrefs.SetInt("GotSuperShotgun", 0);
			FileBasedPrefs.SetInt("GotRailgun", 0);
			FileBasedPrefs.SetInt("GotRocketLauncher", 0);
			FileBasedPrefs.SetInt("GotChainReactor", 0);
			FileBasedPrefs.SetInt("PistolAmmo", 20);
			FileBasedPrefs.SetInt("MaxPistolAmmo", 50);
			FileBasedPrefs.SetInt("SMGAmmo", 30);
			FileBasedPrefs.SetInt("MaxSMGAmmo", 90);
			FileBasedPrefs.SetInt("ShotgunAmmo", 10);
			FileBasedPrefs.SetInt("MaxShotgunAmmo", 40);
			FileBasedPrefs.SetInt("DynamiteAmmo", 0);
			FileBasedPrefs.SetInt("MaxDynamiteAmmo", 15);
			FileBasedPrefs.SetFloat("FuelAmmo", 25f);
			FileBasedPrefs.SetFloat("MaxFuelAmmo", 75f);
			FileBasedPrefs.SetInt("crossbowAmmo", 10);
			FileBasedPrefs.SetInt("MaxCrossbowAmmo", 30);
			FileBasedPrefs.SetInt("RocketLauncherAmmo", 5);
			FileBasedPrefs.SetInt("MaxRocketLauncherAmmo", 15);
			FileBasedPrefs.SetInt("railgunAmmo", 20);
			FileBasedPrefs.SetInt("MaxRailgunAmmo", 60);
			FileBasedPrefs.SetInt("ChainReactorAmmo", 1);
			FileBasedPrefs.SetInt("MaxChainReactorAmmo", 10);
			FileBasedPrefs.SetInt("HasSpell1", 0);
			FileBasedPrefs.SetInt("HasSpell2", 0);
			FileBasedPrefs.SetInt("HasSpell3", 0);
			FileBasedPrefs.SetInt("HasSpell4", 0);
			FileBasedPrefs.SetInt("HasSpell5", 0);
			FileBasedPrefs.SetInt("HasSpell6", 0);
			FileBasedPrefs.SetInt("HasSpell7", 0);
			FileBasedPrefs.SetInt("HasSpell8", 0);
			FileBasedPrefs.SetInt("AvailableSpell1", 0);
			FileBasedPrefs.SetInt("AvailableSpell2", 0);
			FileBasedPrefs.SetInt("AvailableSpell3", 0);
			FileBasedPrefs.SetInt("AvailableSpell4", 0);
			FileBasedPrefs.SetInt("AvailableSpell5", 0);
			FileBasedPrefs.SetInt("AvailableSpell6", 0);
			FileBasedPrefs.SetInt("AvailableSpell7", 0);
			FileBasedPrefs.SetInt("AvailableSpell8", 0);
			FileBasedPrefs.SetInt("Perk_MeleeMaster", 0);
			FileBasedPrefs.SetInt("Perk_TreasureHunter", 0);
			FileBasedPrefs.SetInt("Perk_QuickHealer", 0);
			FileBasedPrefs.SetInt("Perk_Student", 0);
			FileBasedPrefs.SetInt("Perk_ShotgunExpert", 0);
			FileBasedPrefs.SetInt("Perk_Pyromaniac", 0);
			FileBasedPrefs.SetInt("Perk_LeadCollector", 0);
			FileBasedPrefs.SetInt("Perk_Ghost", 0);
			FileBasedPrefs.SetInt("Perk_Vitality", 0);
			FileBasedPrefs.SetInt("Perk_MagicPotential", 0);
			FileBasedPrefs.SetInt("Perk_SoulStealer", 0);
			FileBasedPrefs.SetInt("Perk_Sprinter", 0);
			FileBasedPrefs.SetInt("UnlockPointsTotal", 0);
		}
		// Every area's unlocked and complete flags are reset in both modes, so new game plus still
		// starts from the first area.
		FileBasedPrefs.SetInt("DUNGEONS_1_UNLOCKED", 0);
		FileBasedPrefs.SetInt("DUNGEONS_2_UNLOCKED", 0);
		FileBasedPrefs.SetInt("GRAVEYARD_1_UNLOCKED", 0);
		FileBasedPrefs.SetInt("CASTLE_1_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BOSS_1_UNLOCKED", 0);
		FileBasedPrefs.SetInt("ICEDESERTS_UNLOCKED", 0);
		FileBasedPrefs.SetInt("ICECAVES_UNLOCKED", 0);
		FileBasedPrefs.SetInt("ABANDONEDBASE_UNLOCKED", 0);
		FileBasedPrefs.SetInt("ARCTICLABS_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BOSS_2_UNLOCKED", 0);
		FileBasedPrefs.SetInt("SANDDESERTS_UNLOCKED", 0);
		FileBasedPrefs.SetInt("RUINS_UNLOCKED", 0);
		FileBasedPrefs.SetInt("TEMPLE_UNLOCKED", 0);
		FileBasedPrefs.SetInt("TREASURY_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BOSS_3_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BLOCKS_UNLOCKED", 0);
		FileBasedPrefs.SetInt("CITY_UNLOCKED", 0);
		FileBasedPrefs.SetInt("FACTORY_UNLOCKED", 0);
		FileBasedPrefs.SetInt("MILITARY_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BOSS_4_UNLOCKED", 0);
		FileBasedPrefs.SetInt("HELLCASTLE_UNLOCKED", 0);
		FileBasedPrefs.SetInt("HELLANTARCTICA_UNLOCKED", 0);
		FileBasedPrefs.SetInt("HELLEGYPT_UNLOCKED", 0);
		FileBasedPrefs.SetInt("HELLCITY_UNLOCKED", 0);
		FileBasedPrefs.SetInt("BOSS_5_UNLOCKED", 0);
		FileBasedPrefs.SetInt("DUNGEONS_1_COMPLETE", 0);
		FileBasedPrefs.SetInt("DUNGEONS_2_COMPLETE", 0);
		FileBasedPrefs.SetInt("CASTLE_1_COMPLETE", 0);
		FileBasedPrefs.SetInt("GRAVEYARD_1_COMPLETE", 0);
		FileBasedPrefs.SetInt("BOSS_1_COMPLETE", 0);
		FileBasedPrefs.SetInt("ICEDESERTS_COMPLETE", 0);
		FileBasedPrefs.SetInt("ICECAVES_COMPLETE", 0);
		FileBasedPrefs.SetInt("ABANDONEDBASE_COMPLETE", 0);
		FileBasedPrefs.SetInt("ARCTICLABS_COMPLETE", 0);
		FileBasedPrefs.SetInt("BOSS_2_COMPLETE", 0);
		FileBasedPrefs.SetInt("SANDDESERTS_COMPLETE", 0);
		FileBasedPrefs.SetInt("RUINS_COMPLETE", 0);
		FileBasedPrefs.SetInt("TEMPLE_COMPLETE", 0);
		FileBasedPrefs.SetInt("TREASURY_COMPLETE", 0);
		FileBasedPrefs.SetInt("BOSS_3_COMPLETE", 0);
		FileBasedPrefs.SetInt("BLOCKS_COMPLETE", 0);
		FileBasedPrefs.SetInt("CITY_COMPLETE", 0);
		FileBasedPrefs.SetInt("FACTORY_COMPLETE", 0);
		FileBasedPrefs.SetInt("MILITARY_COMPLETE", 0);
		FileBasedPrefs.SetInt("BOSS_4_COMPLETE", 0);
		FileBasedPrefs.SetInt("HELLCASTLE_COMPLETE", 0);
		FileBasedPrefs.SetInt("HELLANTARCTICA_COMPLETE", 0);
		FileBasedPrefs.SetInt("HELLEGYPT_COMPLETE", 0);
		FileBasedPrefs.SetInt("HELLCITY_COMPLETE", 0);
		FileBasedPrefs.SetInt("BOSS_5_COMPLETE", 0);
		// Persists the modifier fields as chosen by the difficulty handler. Fields that handler
		// did not touch keep the values loaded in PrepareMenu.
		FileBasedPrefs.SetInt("UnlockedGuns", this.unlockedgunsEnabled);
		FileBasedPrefs.SetInt("UnlimitedLives", this.unlimitedLivesEnabled);
		FileBasedPrefs.SetInt("DoubleEXP", this.doubleEXPEnabled);
		FileBasedPrefs.SetInt("GodMode", this.godmodeEnabled);
		FileBasedPrefs.SetInt("UnlimitedAmmo", this.unlimitedAmmoEnabled);
		FileBasedPrefs.SetInt("UnlockedLevels", this.unlockedLevelsEnabled);
		FileBasedPrefs.SetInt("DoublePickups", this.doublePickupsEnabled);
		FileBasedPrefs.SetInt("SingleLife", this.singleLifeEnabled);
		FileBasedPrefs.SetInt("HalfEXP", this.halfEXPEnabled);
		FileBasedPrefs.SetInt("FastMonsters", this.fastMonstersEnabled);
		FileBasedPrefs.SetInt("HalfHealth", this.halfHealthEnabled);
		FileBasedPrefs.SetInt("DoubleDamage", this.doubleDamageEnabled);
		FileBasedPrefs.SetInt("HalfPickups", this.halfPickupsEnabled);
		FileBasedPrefs.SetInt("DeployedMinigun", 0);
		FileBasedPrefs.SetInt("CurrentEpisode", 1);
		((SCRIPT_MANAGER_UPGRADES)this.player.GetComponent(typeof(SCRIPT_MANAGER_UPGRADES))).ResetUpgrades();
		// Asks Unity to unload the scene at the current loaded-level index before the intro load
		// starts.
		SceneManager.UnloadSceneAsync(Application.loadedLevel);
		// Setting async here turns off Cancel navigation and starts the loading bar in Update.
		this.async = SceneManager.LoadSceneAsync("SCENE_INTRO");
	}

	/// <summary>
	/// Shows the loading panel and hides the menu panels; used before the DEV load so the bar is
	/// the only thing visible.
	/// </summary>
	public virtual void loadLevelScreen()
	{
		this.loading.SetActive(true);
		this.difficultyMenu.SetActive(false);
		this.mainMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.mainMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
	}

	/// <summary>
	/// Resumes from the level name stored in CurrentLevel, falling back to SCENE_INTRO. SingleStage
	/// is cleared so the loaded level runs as part of the campaign.
	/// </summary>
	public virtual void ContinueGame()
	{
		this.audioSource.PlayOneShot(this.playAudio);
		// Restores normal time before loading, so the new scene does not start frozen.
		UnityEngine.Time.timeScale = 1f;
		this.mainMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.loading.SetActive(true);
		SceneManager.UnloadSceneAsync(Application.loadedLevel);
		FileBasedPrefs.SetInt("SingleStage", 0);
		this.async = SceneManager.LoadSceneAsync(FileBasedPrefs.GetString("CurrentLevel", "SCENE_INTRO"));
	}

	/// <summary>
	/// This and the Open* handlers below each select their panel's first button for navigation,
	/// play the enter sound, show their panel and hide the others, so one panel is normally active.
	/// </summary>
	public virtual void OpenGraphicsOptions()
	{
		EventSystem.current.SetSelectedGameObject(this.graphicsFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(true);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenAudioOptions()
	{
		EventSystem.current.SetSelectedGameObject(this.audioFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(true);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenMiscOptions()
	{
		EventSystem.current.SetSelectedGameObject(this.miscFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(true);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenLanguageOptions()
	{
		EventSystem.current.SetSelectedGameObject(this.languageFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.languageOptionsMenu.SetActive(true);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	/// <summary>
	/// Goes back to the main menu by button rather than by Cancel; unlike the Cancel path, it does
	/// not close gallery artworks.
	/// </summary>
	public virtual void OpenMenu()
	{
		EventSystem.current.SetSelectedGameObject(this.menuFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(true);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenOptionsMenu()
	{
		EventSystem.current.SetSelectedGameObject(this.optionsFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(true);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.languageOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenControls()
	{
		EventSystem.current.SetSelectedGameObject(this.controlsFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(true);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenCredits()
	{
		EventSystem.current.SetSelectedGameObject(this.creditsFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(true);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenSingleStage()
	{
		EventSystem.current.SetSelectedGameObject(this.singleStageFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(true);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenEndless()
	{
		EventSystem.current.SetSelectedGameObject(this.endlessFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(true);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(false);
	}

	public virtual void OpenGallery()
	{
		EventSystem.current.SetSelectedGameObject(this.galleryFirstOption);
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.difficultyMenu.SetActive(false);
		this.optionsMenu.SetActive(false);
		this.controlsMenu.SetActive(false);
		this.graphicOptionsMenu.SetActive(false);
		this.audioOptionsMenu.SetActive(false);
		this.miscOptionsMenu.SetActive(false);
		this.ssMenu.SetActive(false);
		this.endlessMenu.SetActive(false);
		this.creditsMenu.SetActive(false);
		this.galleryMenu.SetActive(true);
	}

	/// <summary>
	/// Shows the exit prompt and arms areYouSure; the 0.3 second wait stops the confirming key from
	/// also counting as the button press that opened it.
	/// </summary>
	public virtual void ExitGame()
	{
		this.audioSource.PlayOneShot(this.enterAudio);
		this.mainMenu.SetActive(false);
		this.exitMessageMenu.SetActive(true);
		this.waitTimer = 0.3f;
		this.areYouSure = true;
	}

	public virtual void SelectedAudio()
	{
		this.audioSource.PlayOneShot(this.selectedAudio);
	}

	/// <summary>
	/// Each Control* handler adds 0.2 seconds to waitTimer, so the press that picked the control is
	/// not taken as the end of the bind prompt in Update. It then records the control's index.
	/// </summary>
	public virtual void ControlForward()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 0;
	}

	public virtual void ControlBackward()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 1;
	}

	public virtual void ControlStrafeLeft()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 2;
	}

	public virtual void ControlStrafeRight()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 3;
	}

	public virtual void ControlRotateLeft()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 4;
	}

	public virtual void ControlRotateRight()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 5;
	}

	public virtual void ControlAlwaysRun()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 6;
	}

	public virtual void ControlShoot()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 7;
	}

	public virtual void ControlUseMagic()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 8;
	}

	public virtual void ControlUse()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 9;
	}

	public virtual void ControlAbilities()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 10;
	}

	public virtual void ControlSpells()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.isChangingBind = true;
		this.selectedControl = 11;
	}

	/// <summary>
	/// Adds to the debounce and shows the saved notice through a coroutine, so the notice hides
	/// itself without Update tracking it.
	/// </summary>
	public virtual void ControlOverwrite()
	{
		this.waitTimer += 0.2f;
		this.audioSource.PlayOneShot(this.enterAudio);
		this.StartCoroutine(this.ShowControlsSaved());
	}

	/// <summary>
	/// Shows the notice, waits one second, then hides it. WaitForSeconds uses scaled time, so the
	/// notice stays up while the time scale is 0.
	/// </summary>
	public virtual System.Collections.IEnumerator ShowControlsSaved()
	{
		this.controlsSaved.SetActive(true);
		yield return new WaitForSeconds(1);
		this.controlsSaved.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
