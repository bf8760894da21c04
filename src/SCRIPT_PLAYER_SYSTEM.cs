/*
 * Holds the player's run state in mostly static fields so other scripts can read and change it
 * directly: health, mana, stats, ammunition, owned weapons and spells, keys and per-level tallies.
 * After every scene load, OnSceneLoaded resets the per-level counters, then either puts a story or
 * menu scene into a free-cursor state, or places the player at the spawn point, restores progress
 * from FileBasedPrefs (or a fixed kit in endless mode) and sets the pause-menu buttons. Update
 * runs each frame in level scenes: it fades screen effects, gates controls during the entry and
 * completion screens, clamps ammo and resources, drives pause, menus and time scale, handles
 * level-ups and death, and matches typed cheat codes. Pickup, damage and station-trigger methods
 * are called from other objects; SavePrefs writes the state back, and DeathFunction, TryAgain and
 * ConfirmExit spend lives and route to the stage manager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Audio;

// MAIN PLAYER SCRIPT, IT CAN BE SAFELY SAID THAT THIS SCRIPT RUNS THE WHOLE GAME
public class SCRIPT_PLAYER_SYSTEM : MonoBehaviour
{
    // VARIABLES
    [Header("VARIABLES")]
    // Score and points mainly for scoring, the unlock system
    public static int score;
    /// <summary>
    /// Set to 0 when a SCENE_MENU scene loads and in endless mode, read from the UnlockPoints pref
    /// in campaign, and raised by ApplyUP, ApplyUPAdditional and a cheat. DeathFunction adds 12000
    /// per point to the highscore when the last life is lost.
    /// </summary>
    public static int unlockPoints;
    /// <summary>
    /// Loaded from the Lives pref (default 3) on level loads unless hardcore is set. TryAgain and
    /// the HUB exit in ConfirmExit each spend one. The lives text shows "-" instead of a count when
    /// unlimitedLives is 1.
    /// </summary>
    public int lives;
    // Health and Mana
    public static float health = 100f;
    public static float maxHealth = 100f;
    /// <summary>
    /// Update clamps this to maxMana. When it reaches 0, Update clears canUseMagic and
    /// wandCanShoot, and GiveAmmoWand sets both again only if mana was empty before that pickup.
    /// </summary>
    public static float mana;
    public static float maxMana;
    /// <summary>
    /// Campaign loads read the ManaDrain pref with a default of 0.3, and endless sets 0.3, so this
    /// initial 1 only holds until the first level load. Each wisdom point lowers it by 0.01.
    /// </summary>
    public static float manaDrain =  1f;
    public static bool canUseMagic;
    // Stats
    public static int strength = 1;
    public static int vitality = 1;
    public static int wisdom = 1;
    public static int capacity = 1;
    /// <summary>
    /// Experience is a float so that fractional gains, such as ApplyScore's value divided by 50,
    /// add up. Update levels up once currentExp reaches maxExp.
    /// </summary>
    public float currentExp;
    public float maxExp;
    public int level;
    /// <summary>
    /// Update grants one point per level-up, and each stat Add method spends one when any are left.
    /// </summary>
    public int statPoints;
    // Weapons
    // Primary is a pistol
    public static bool pistolCanShoot = true;
    /// <summary>
    /// These initial counts and caps only last until a level load, which replaces them with pref
    /// values or the endless kit.
    /// </summary>
    public static int pistolAmmo = 15;
    public static int pistolAmmoMax = 50;
    // Secondary is a shotgun
    public static bool shotgunCanShoot = true;
    public static int shotgunAmmo = 5;
    public static int shotgunAmmoMax = 50;
    // Tertiary is an SMG
    public static bool smgCanShoot = true;
    public static int smgAmmo = 10;
    public static int smgAmmoMax = 100;
    // Quaternary is a rocket launcher
    public static bool rocketlauncherCanShoot;
    public static int rocketlauncherAmmo = 1;
    public static int rocketlauncherAmmoMax = 5;
    // And there are more weapons, but those already featured in the game
    // Staff, dynamite and crossbow
    public static bool wandCanShoot = true;
    public static bool dynamiteCanShoot = true;
    public static int dynamiteAmmo = 1;
    public static int dynamiteAmmoMax = 5;
    public static bool crossbowCanShoot = true;
    public static int crossbowAmmo = 1;
    public static int crossbowAmmoMax = 10;
    // Flamethrower also needs ammo!
    public static bool flamethrowerCanShoot = true;
    /// <summary>
    /// Fuel is a float, unlike the other counts, and is saved and loaded with SetFloat and
    /// GetFloat.
    /// </summary>
    public static float fuelAmmo = 50;
    public static float fuelAmmoMax = 50;
    // Railgun and chain reactor
    public static bool railgunCanShoot = true;
    public static int railgunAmmo = 10;
    public static int railgunAmmoMax = 100;
    public static bool chainReactorCanShoot = true;
    public static int chainReactorAmmo = 1;
    public static int chainReactorAmmoMax = 20;
    // Spells
    public static int hasSpell1;
    public static int hasSpell2;
    public static int hasSpell3;
    public static int hasSpell4;
    public static int hasSpell5;
    public static int hasSpell6;
    public static int hasSpell7;
    public static int hasSpell8;
    public static int availableSpell1;
    public static int availableSpell2;
    public static int availableSpell3;
    public static int availableSpell4;
    public static int availableSpell5;
    public static int availableSpell6;
    public static int availableSpell7;
    public static int availableSpell8;
    // Invisibility spell
    public static bool isInvisible;
    // Other variables
    public static bool dead;
    /// <summary>
    /// Radius of the random camera offset applied each frame while shakeTime is set.
    /// ApplyGhostDamage sets it to 0.1.
    /// </summary>
    public static float shakeAmount = 0.1f;
    /// <summary>
    /// True while the level-entry panel is shown. Update keeps movement off until 0.2 s have passed
    /// and a key is pressed. Story, menu and credits scenes set it to false straight away.
    /// </summary>
    public static bool entering = true;
    // Weapons the player has acquired, saved between levels
    public static int gotPistol;
    public static int gotShotgun;
    public static int gotWand;
    public static int gotSMG;
    public static int gotMinigun;
    public static int gotRocketLauncher;
    public static int gotSuperShotgun;
    public static int gotDynamite;
    public static int gotCrossbow;
    public static int gotFlamethrower;
    public static int gotRailgun;
    public static int gotChainReactor;
    /// <summary>
    /// While this is set and the player is alive, Update moves the camera to a random offset every
    /// frame. Open menus, the options screen and the pause window force it back to false.
    /// </summary>
    public static bool shakeTime;
    // This variables are used for calculating the playing time in levels, it's shown on the intermission / pause screen
    public float seconds;
    public float minutes;
    public float hours;
    // I thought it would be cool to let player track his progress in each level, that's why there's a kills, items found and secrets found value
    // It's updated live during the gameplay 
    public static int kills;
    public static int itemsFound;
    public static int secretsFound;
    // Max variables are used only in the intermission / pause menu
    // It shows what's the total value for maxKills (Amount of enemies present on the level"), MaxItemsFound (amount of items in the "Item" tag, ex. ammo, exp, healthpacks, etc.)
    // and maxSecretsFound (amount of items in the "Secret" tag, usually they are hidden rooms or passages)
    public static int maxKills;
    public static int maxItemsFound;
    public static int maxSecretsFound;
    /// <summary>
    /// Set by Intermission. While it is true, controls are off, the clock stops, intermissiontimer
    /// counts up, and Update loads the next level on a key press after 1 s.
    /// </summary>
    public static bool levelComplete;
    /// <summary>
    /// Written to the NewGame pref and read straight back on every scene load, so the field and the
    /// pref match. Update writes 0 to that pref while a level is complete.
    /// </summary>
    public int newGame;
    /// <summary>
    /// Copy of the UnlimitedLives pref taken on each level load. When it is 1, TryAgain and the HUB
    /// exit do not spend lives.
    /// </summary>
    public int unlimitedLives;
    // Pickupable keys
    [Header("KEYS")]
    public static bool hasBlueKey;
    public static bool hasYellowKey;
    public static bool hasRedKey;
    // Particles you can spawn in the game
    [Header("PARTICLES")]
    public GameObject bloodParticle;
    // This next part is about GUI, in this selection the health value will change, show amount of mana available, etc.
    [Header("UI OBJECTS")]
    public string exitType;
    public GameObject windowConfirmExit;
    public GameObject levelCostWarning;
    /// <summary>
    /// Each of these objects is passed to EventSystem.SetSelectedGameObject when its menu opens, so
    /// keyboard or gamepad navigation starts on a known control.
    /// </summary>
    public GameObject upgradeFirstOption;
    public GameObject spellsFirstOption;
    public GameObject statsFirstOption;
    public GameObject roadmapFirstOption;
    public GameObject menuFirstOption;
    public GameObject graphicsFirstOption;
    public GameObject audioFirstOption;
    public GameObject miscFirstOption;
    public GameObject controlsFirstOption;
    public GameObject confirmExitFirstOption;
    /// <summary>
    /// DeathFunction shows this when the last life is lost in campaign, or on any death in endless
    /// mode.
    /// </summary>
    public GameObject NoMoreLivesScreen;
    /// <summary>
    /// Prefab cloned into infoBox for each pickup message. SCRIPT_UI_INFO.createMessage on the
    /// clone fills in the text and colour.
    /// </summary>
    public GameObject info;
    public Transform infoBox;
    public Color selectedColor;
    public Color normalColor;
    public Color boughtColor;
    public Color whiteColor;
    public Color redColor;
    public Color blueColor;
    public Color yellowColor;
    public Color purpleColor;
    public Color greenColor;
    public Text healthUI;
    public Text manaUI;
    public Text announcer;
    public Text levelText;
    /// <summary>
    /// Update resets the slider ranges from maxHealth, maxMana and maxExp each frame, so a raised
    /// maximum shows at once.
    /// </summary>
    public Slider healthSlider;
    public Slider manaSlider;
    public Slider expBar;
    /// <summary>
    /// Pickups set its colour with alpha 0.3 or 0.5, and Update lowers the alpha by 1 per second
    /// during play, so a 0.3 flash fades in about 0.3 s.
    /// </summary>
    public Image screenOverlay; // Normally it's black, but it's used also during damage or pickups
    // Here, we have a state of the image, when there's spell selected
    public Image spellsHUD;
    public Sprite spell1HUD;
    public Sprite spell2HUD;
    public Sprite spell3HUD;
    public Sprite spell4HUD;
    public Sprite spell5HUD;
    public Sprite spell6HUD;
    public Sprite spell7HUD;
    public Sprite spell8HUD;
    public Sprite spellnoneHUD;
    public Image blueKey; // When you pickup a key it will enable one of this
    public Image redKey;
    public Image yellowKey;

    // Cursor settings
    public bool usesMouse;
    public Texture2D cursorSelected;
    public Texture2D cursorNormal;
    public Texture2D cursorClick;
    public CursorMode cursorMode = CursorMode.Auto;
    public Vector2 hotSpot = Vector2.zero;
    private float infoTimer;
    /// <summary>
    /// Update counts it down and clears the announcer text when it reaches 0, unless the game is
    /// paused. Most announcements set it to 2, and a death sets 5.
    /// </summary>
    private float announcerTimer;
    // UI when level is loading
    [Header("UI ENTERING")]
    public Text livesUI;
    /// <summary>
    /// Shown with the level name on every level load, and hidden when the player leaves the
    /// entering state.
    /// </summary>
    public GameObject EnteringObject;
    public Text EnteringUI;
    // UI intermission screen
    [Header("UI LVL COMPLETE")]
    public GameObject intermissionUI;
    public Text time;
    public Text killsUI;
    public Text itemsUI;
    public Text secretsUI;
    // Score at the start of the level
    public Text StartScoreUI;
    // All the intermission vars, more info above
    public Text timePause;
    public Text killsUIPause;
    public Text itemsUIPause;
    public Text secretsUIPause;
    // STATS UI
    [Header("UI STATS")]
    public Text livesInStats;
    public int selectedStat;
    public GameObject statsWindow;
    public Text strengthText;
    public Text vitalityText;
    public Text wisdomText;
    public Text capacityText;
    public Text statPointsText;
    public Text statDescriptionText;
    // OPTIONS
    [Header("UI OPTIONS")]
    public Toggle toggleFullscreen;
    public GameObject pauseWindow;
    public Text warning;
    /// <summary>
    /// Chooses which options window Update opens while settingsOpened is true: "Graphics", "Audio",
    /// "Preferences" or "Controls". Any other value opens none.
    /// </summary>
    public string settingsType = "";
    public GameObject optionsGraphicsWindow;
    public GameObject optionsAudioWindow;
    public GameObject optionsPreferencesWindow;
    public GameObject optionsControlsWindow;
    public Text lblTrackName;
    /// <summary>
    /// Each level load recomputes whether these buttons are interactable from the scene, the mode
    /// and the lives left. DeathFunction turns btnResume and btnBackToHub off.
    /// </summary>
    public Button btnBackToHub;
    public Button btnResume;
    public Button btnRestart;
    public Text levelNameText;
    // And if player played New Game+
    public Text newgameplusText;
    // Audio sources for GUI and items, music, footsteps and spells
    // Audio
    [Header("AUDIO")]
    public AudioClip selectAudio;
    public AudioClip clickAudio;
    /// <summary>
    /// Pickup sounds, hurt clips and death clips share this source. Hurt clips are skipped while it
    /// is already playing.
    /// </summary>
    public AudioSource soundSource;
    public AudioSource musicSource;
    public AudioSource footstepsSource;
    public AudioSource spellsSource;
    // Audio (Item)
    public AudioClip[] pickupSound;
    public AudioClip pickupKeySound;
    public AudioClip lifePickup;
    public AudioClip weaponPickup;
    public AudioClip spellPickup;
    public AudioClip[] treasureSound;
    // Audio (Actions)
    public AudioClip[] hurtSound;
    public AudioClip[] hurtSoundBig;
    public AudioClip[] deathSound;
    public AudioClip useGruntSound;
    public AudioClip levelupSound;
    public AudioClip secretSound;
    public AudioClip doorSound;
    public AudioClip trapSound;
    public AudioClip teleportSound;
    public AudioClip buySound;
    public AudioClip cannotBuySound;
    public AudioClip gunEmpty;
    public AudioClip notifSound;
    public AudioClip[] upgradePointSound;
    // Public audio variables, because they are controlled through OPTIONS menu
    [Header("AUDIO MIXERS")]
    public int sfxValue;
    public int musicValue;
    public AudioMixer sfxMixer;             // SFX
    public AudioMixer musicMixer;			// Music
    // Other stuff etc., first has default value, the second one part of saving system, third stands for "loaded level"
    [Header("OTHER")]
    public float intermissiontimer = 0f;
    /// <summary>
    /// Static. Set to 0.2 when the entry or completion screen is left, and counted down to 0 in
    /// Update.
    /// </summary>
    public static float waitTimer;
    /// <summary>
    /// OnSceneLoaded picks this display name by scene, and it is shown on the entry panel and the
    /// pause menu. Scenes not in that list keep the previous value.
    /// </summary>
    public string levelName;
    public bool NoMoreLives = false;
    // Point to external scripts
    [Header("SCRIPTS")]
    public GameObject weapons;
    public SimpleSmoothMouseLook mouseLook;
    public SCRIPT_FOV_MANAGER fovManager;
    public SCRIPT_MANAGER_MUSIC musicManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_PERKS perkManager;
    public SCRIPT_STAGE_MANAGER stageManager;
    public SCRIPT_PLAYER_MOVEMENT playerMovement;
    public SCRIPT_PLAYER_FOOTSTEPS playerFootsteps;
    public SCRIPT_WEAPON_SWITCH weaponSwitch;
    public SCRIPT_SPELL_SWITCH spellsSwitch;
    public SCRIPT_WEAPON_CROSSBOW crossbow;
    public SCRIPT_MANAGER_SETTINGS managerSettings;
    public SCRIPT_MUG_MANAGER mug;
    public SCRIPT_SHIELD scriptShield;
    // Screen Overlays etc.
    public ScreenOverlay spiderweb;
    /// <summary>
    /// Seconds of web overlay left. ApplySpiderWeb adds 2 per call, and Update counts it down.
    /// </summary>
    public float spiderwebTimer;
    public ScreenOverlay bloodscreen;
    public ScreenOverlay bloodscreenPerm;
    public ContrastEnhance contrastenhance;
    // Endless WaveUI
    public Text waveUI;
    public Text monstersLeftUI;
    public Text scoreUI;
    public Text timeBetweenWavesUI;
    /// <summary>
    /// Static flag for the stats window. Update treats it like a pause: time stops and the cursor
    /// is freed.
    /// </summary>
    public static bool statsOpened;
    public bool settingsOpened = false;
    /// <summary>
    /// Static pause flag, toggled by Cancel and set on focus loss and one second after death. While
    /// it or any station menu is open, Update sets Time.timeScale to 0.
    /// </summary>
    public static bool paused;
    public bool usingAnnouncer;
    public bool summonedGhost;
    /// <summary>
    /// Read from the SingleLife pref on each level load. A value of 1 doubles incoming damage and
    /// disables Restart and Back to Hub on levels.
    /// </summary>
    public int hardcore;
    /// <summary>
    /// Reset to 0 on each hit and when a ghost is summoned, and stored by SavePrefs.
    /// </summary>
    public float summonGhost = 0;
    public float summonGhostTime = 360; // Six minutes
    public GameObject ghost;
    /// <summary>
    /// When true, Update appends typed characters to the cheat buffer and checks it against the
    /// codes.
    /// </summary>
    public bool cheatsEnabled = true;
    /// <summary>
    /// 1 in endless mode, 0 otherwise. Read from the Endless pref, which OnSceneLoaded sets to 0
    /// for any scene whose name lacks "ENDLESS".
    /// </summary>
    public int endless;
    public EndlessLogic endlessLogic;
    // For fast cheats
    [Header("CHEATS")]
    string cheatString;
    /// <summary>
    /// Static. While it is true, ApplyDamage and ApplyGhostDamage change nothing, just as when the
    /// GodMode pref is 1.
    /// </summary>
    public static bool god;

    // Current scene name
    public string curScene;
    /// <summary>
    /// Hooks OnSceneLoaded to Unity's sceneLoaded event so the per-level setup runs after every
    /// load; OnDestroy removes the same handler.
    /// </summary>
    public virtual void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Unsubscribing stops the static event from calling into this component after it has been
    /// destroyed.
    /// </summary>
    public virtual void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }


    /// <summary>
    /// Marks the object to survive scene loads, so its UI references and manager links persist
    /// across levels along with the statics. It then switches the component off, since
    /// OnSceneLoaded is what turns it back on, and does first-run setup.
    /// </summary>
    public virtual void Start()
    {
        DontDestroyOnLoad(gameObject);
        managerSettings.InitialSettings();
        enabled = false;
        fovManager.Init();

        // The game does not work without those settings, so let's reset input settings if the game is launched for first ever time
        if (FileBasedPrefs.GetInt("LoadedNewBindings", 0) == 0)
        {
            hardInput.ResetAll();

            FileBasedPrefs.SetInt("LoadedNewBindings", 1);
        }
    }

    /// <summary>
    /// Runs after each scene load. The opening block resets per-level counters and puts the player
    /// into the entering state. Story, menu and credits scenes then get a free-cursor reset. Every
    /// other scene places the player at the spawn point, loads or resets progress, sets the pause
    /// buttons and level name, and initialises the weapon, spell and roadmap managers.
    /// </summary>
    public virtual void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        kills = 0;
        itemsFound = 0;
        secretsFound = 0;
        seconds = 0;
        minutes = 0;
        hours = 0;
        announcer.text = "";
        shakeTime = false;
        // Turns Update back on after Start switched the component off.
        enabled = true;
        // Controls stay off until Update ends the entering state.
        playerMovement.enabled = false;
        mouseLook.enabled = false;
        playerFootsteps.enabled = false;
        weapons.SetActive(false);
        intermissiontimer = 0;
        intermissionUI.SetActive(false);
        entering = true;
        EnteringObject.SetActive(true);
        musicManager.playEntering();
        levelComplete = false;
        // Found only in scenes that contain the main menu camera. There, the menu gets this player
        // object, and its settings component gets the movement, HUD camera and minimap references
        // before SetStartValues runs.
        GameObject script = GameObject.Find("MainMenuCamera");
        if (script != null)
        {
            ((SCRIPT_MENU)script.GetComponent(typeof(SCRIPT_MENU))).player = gameObject;
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).FindDisplays();
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).FindResolutions();
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).movementScript = managerSettings.movementScript;
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).hudCamera = managerSettings.hudCamera;
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).minimap = managerSettings.minimap;
            ((SCRIPT_MANAGER_SETTINGS)script.GetComponent(typeof(SCRIPT_MANAGER_SETTINGS))).SetStartValues();
        }
        scriptShield.disableShield();


        fovManager.LoadSettings();
        // After scene change - get cur scene
        curScene = scene.name;


        // A menu scene stops footsteps and drops unlock points to 0.
        if (scene.name.Contains("SCENE_MENU"))
        {
            footstepsSource.Stop();
            unlockPoints = 0;
        }

        // Clearing the Endless pref for non-endless scenes makes endless read as 0 later in this
        // method for campaign levels, the hub and menus.
        if (!scene.name.Contains("ENDLESS"))
            FileBasedPrefs.SetInt("Endless", 0);


        // Story, menu and credits scenes set entering to false, so no entry panel appears. They
        // also free the cursor, stop music and drop all keys. This branch neither loads nor saves
        // progress.
        if (scene.name.Contains("STORY") || scene.name.Contains("MENU") || scene.name.Contains("SCENE_END_CREDITS"))
        {
            transform.position = Vector3.zero;
            // VARIABLES RESET
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            levelComplete = false;
            kills = 0;
            itemsFound = 0;
            secretsFound = 0;
            seconds = 0;
            minutes = 0;
            hours = 0;
            announcer.text = "";
            shakeTime = false;
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            playerFootsteps.enabled = false;
            weapons.SetActive(false);
            intermissionUI.SetActive(false);
            intermissiontimer = 0f;
            entering = false;
            EnteringObject.SetActive(false);
            musicManager.Stop();
            footstepsSource.Stop();
            hasBlueKey = false;
            hasYellowKey = false;
            hasRedKey = false;
            // Round trip of newGame through the pref; the field keeps its value and the pref now
            // matches it.
            FileBasedPrefs.SetInt("NewGame", newGame);
            newGame = FileBasedPrefs.GetInt("NewGame", 0);
            roadmapManager.Init();
            // To avoid errors with save system
            FileBasedPrefs.SetInt("SingleStage", 0);
        }
        else
        {
            // Without a SpawnpointPlayer object, the player keeps the position it had in the
            // previous scene.
            GameObject spawnPointPlayer = GameObject.FindGameObjectWithTag("SpawnpointPlayer");
            if (spawnPointPlayer != null)
            {
                transform.position = spawnPointPlayer.transform.position;
                transform.rotation = spawnPointPlayer.transform.rotation;
            }
            // Hide loading screen
            stageManager.hideLoadingScreen();
            roadmapManager.FindPortalObject();
            // UnlockedGuns at 1 shows the New Game+ label on this load.
            if (FileBasedPrefs.GetInt("UnlockedGuns", 0) == 1)
                newgameplusText.text = LocalizationText.GetText("lblNewGamePlus");
            else
                newgameplusText.text = "";

            // Score is read from the pref in both campaign and endless modes.
            score = FileBasedPrefs.GetInt("Score", 0);
            if (hardcore == 1)
                lives = 0;
            else
                lives = FileBasedPrefs.GetInt("Lives", 3);
            // Set Hardcore mode, 0 - off, 1 - on
            hardcore = FileBasedPrefs.GetInt("SingleLife", 0);
            if (hardcore == 1 || (lives > 1 && FileBasedPrefs.GetInt("UnlimitedLives", 0) == 0))
                btnRestart.interactable = true;
            if (FileBasedPrefs.GetInt("UnlimitedLives", 0) == 1)
                btnRestart.interactable = true;

            // Reapplies the inverted and locked mouse options on every level load.
            mouseLook.UpdateInvertedMouse();
            mouseLook.UpdateLockedMouse();
            dead = false;

            // SET LANGUAGE EVERY TIME SCENE IS CHANGED
            setLanguage();

            // The overlay starts opaque black on every level load. Once play starts, Update lowers
            // its alpha by 1 per second, giving a fade-in of about one second.
            screenOverlay.color = Color.black;
            // Keys don't carry over between levels
            hasBlueKey = false;
            hasYellowKey = false;
            hasRedKey = false;

            // MAX VALUES
            maxSecretsFound = GameObject.FindGameObjectsWithTag("Secret").Length;
            // Only these three enemy tags are summed; enemies with other tags are not part of the
            // kill total.
            maxKills = GameObject.FindGameObjectsWithTag("Enemy").Length + GameObject.FindGameObjectsWithTag("EnemyBat").Length + GameObject.FindGameObjectsWithTag("EnemyImp").Length;
            maxItemsFound = GameObject.FindGameObjectsWithTag("Item").Length;
            // Clears any pause or stopped time left over from the previous scene.
            Time.timeScale = 1f;
            paused = false;
            intermissiontimer = 0f;
            unlimitedLives = FileBasedPrefs.GetInt("UnlimitedLives", 0);
            // The cursor is locked and hidden for play. Update frees it whenever the pause window
            // or a station menu is open.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

            GameObject gameObject;
            Color overlayColor = screenOverlay.color;
            overlayColor.a = 1f;
            screenOverlay.color = overlayColor;

            // Same newGame round trip as in the menu branch.
            FileBasedPrefs.SetInt("NewGame", newGame);
            newGame = FileBasedPrefs.GetInt("NewGame", 0);
            // Decides between restoring campaign progress and the fixed endless kit below.
            endless = FileBasedPrefs.GetInt("Endless", 0);

            // Load progression if player is in campaign mode
            if (endless == 0)
            {
                // Health and max health come from prefs as ints. A stored health of 0 or less is
                // replaced by the max; for example, 0 with a max of 120 becomes 120.
                health = FileBasedPrefs.GetInt("Health", 100);
                maxHealth = FileBasedPrefs.GetInt("MaxHealth", 100);
                if (!(health > 0))
                    health = maxHealth;

                unlockPoints = FileBasedPrefs.GetInt("UnlockPoints", 0);
                // When a pref is missing, the defaults here give a fresh campaign start, for
                // example 20 of 50 pistol rounds, 200 experience to the next level and level 1.
                manaDrain = FileBasedPrefs.GetFloat("ManaDrain", 0.3f);
                hasSpell1 = FileBasedPrefs.GetInt("HasSpell1", 0);
                hasSpell2 = FileBasedPrefs.GetInt("HasSpell2", 0);
                hasSpell3 = FileBasedPrefs.GetInt("HasSpell3", 0);
                hasSpell4 = FileBasedPrefs.GetInt("HasSpell4", 0);
                hasSpell5 = FileBasedPrefs.GetInt("HasSpell5", 0);
                hasSpell6 = FileBasedPrefs.GetInt("HasSpell6", 0);
                hasSpell7 = FileBasedPrefs.GetInt("HasSpell7", 0);
                hasSpell8 = FileBasedPrefs.GetInt("HasSpell8", 0);
                availableSpell1 = FileBasedPrefs.GetInt("AvailableSpell1", 0);
                availableSpell2 = FileBasedPrefs.GetInt("AvailableSpell2", 0);
                availableSpell3 = FileBasedPrefs.GetInt("AvailableSpell3", 0);
                availableSpell4 = FileBasedPrefs.GetInt("AvailableSpell4", 0);
                availableSpell5 = FileBasedPrefs.GetInt("AvailableSpell5", 0);
                availableSpell6 = FileBasedPrefs.GetInt("AvailableSpell6", 0);
                availableSpell7 = FileBasedPrefs.GetInt("AvailableSpell7", 0);
                availableSpell8 = FileBasedPrefs.GetInt("AvailableSpell8", 0);
                mana = FileBasedPrefs.GetInt("Mana", 0);
                maxMana = FileBasedPrefs.GetInt("MaxMana", 0);
                strength = FileBasedPrefs.GetInt("Strength", 1);
                vitality = FileBasedPrefs.GetInt("Vitality", 1);
                wisdom = FileBasedPrefs.GetInt("Wisdom", 1);
                capacity = FileBasedPrefs.GetInt("Capacity", 1);
                pistolAmmo = FileBasedPrefs.GetInt("PistolAmmo", 20);
                pistolAmmoMax = FileBasedPrefs.GetInt("MaxPistolAmmo", 50);
                smgAmmo = FileBasedPrefs.GetInt("SMGAmmo", 30);
                smgAmmoMax = FileBasedPrefs.GetInt("MaxSMGAmmo", 90);
                fuelAmmo = FileBasedPrefs.GetFloat("FuelAmmo", 25f);
                fuelAmmoMax = FileBasedPrefs.GetFloat("MaxFuelAmmo", 75f);
                rocketlauncherAmmo = FileBasedPrefs.GetInt("RocketLauncherAmmo", 5);
                rocketlauncherAmmoMax = FileBasedPrefs.GetInt("MaxRocketLauncherAmmo", 15);
                shotgunAmmo = FileBasedPrefs.GetInt("ShotgunAmmo", 10);
                shotgunAmmoMax = FileBasedPrefs.GetInt("MaxShotgunAmmo", 40);
                chainReactorAmmo = FileBasedPrefs.GetInt("ChainReactorAmmo", 1);
                chainReactorAmmoMax = FileBasedPrefs.GetInt("MaxChainReactorAmmo", 10);
                dynamiteAmmo = FileBasedPrefs.GetInt("DynamiteAmmo", 0);
                dynamiteAmmoMax = FileBasedPrefs.GetInt("MaxDynamiteAmmo", 15);
                crossbowAmmo = FileBasedPrefs.GetInt("crossbowAmmo", 10);
                crossbowAmmoMax = FileBasedPrefs.GetInt("MaxCrossbowAmmo", 30);
                railgunAmmo = FileBasedPrefs.GetInt("railgunAmmo", 20);
                railgunAmmoMax = FileBasedPrefs.GetInt("MaxRailgunAmmo", 60);
                currentExp = FileBasedPrefs.GetFloat("CurrentEXP", 0f);
                maxExp = FileBasedPrefs.GetInt("MaxEXP", 200);
                level = FileBasedPrefs.GetInt("CharLevel", 1);
                statPoints = FileBasedPrefs.GetInt("StatPoints", 0);
                gotPistol = FileBasedPrefs.GetInt("GotPistol", 0);
                gotShotgun = FileBasedPrefs.GetInt("GotShotgun", 0);
                gotWand = FileBasedPrefs.GetInt("GotWand", 0);
                gotSMG = FileBasedPrefs.GetInt("GotSMG", 0);
                gotMinigun = FileBasedPrefs.GetInt("GotMinigun", 0);
                gotFlamethrower = FileBasedPrefs.GetInt("GotFlamethrower", 0);
                gotRocketLauncher = FileBasedPrefs.GetInt("GotRocketLauncher", 0);
                gotDynamite = FileBasedPrefs.GetInt("GotDynamite", 0);
                gotCrossbow = FileBasedPrefs.GetInt("GotCrossbow", 0);
                gotSuperShotgun = FileBasedPrefs.GetInt("GotSuperShotgun", 0);
                gotRailgun = FileBasedPrefs.GetInt("GotRailgun", 0);
                gotChainReactor = FileBasedPrefs.GetInt("GotChainReactor", 0);
                // Perks and upgrades are loaded from their own prefs, then both shop menus refresh
                // which entries show as bought.
                perkManager.LoadPerks();
                upgradesManager.LoadUpgrades();
                upgradesManager.updateBoughtState();
                spellsManager.updateBoughtState();
            }
            else if (endless == 1)
            {
                // Endless mode ignores saved progress and starts every run from the same kit. Most
                // values equal the campaign defaults above, but mana and max mana are 50 instead
                // of 0, and dynamite starts at 1 instead of 0.
                health = 100;
                maxHealth = 100;
                if (!(health > 0))
                    health = maxHealth;

                unlockPoints = 0;
                manaDrain = 0.3f;
                hasSpell1 = 0;
                hasSpell2 = 0;
                hasSpell3 = 0;
                hasSpell4 = 0;
                hasSpell5 = 0;
                hasSpell6 = 0;
                hasSpell7 = 0;
                hasSpell8 = 0;
                availableSpell1 = 0;
                availableSpell2 = 0;
                availableSpell3 = 0;
                availableSpell4 = 0;
                availableSpell5 = 0;
                availableSpell6 = 0;
                availableSpell7 = 0;
                availableSpell8 = 0;
                mana = 50;
                maxMana = 50;
                strength = 1;
                vitality = 1;
                wisdom = 1;
                capacity = 1;
                pistolAmmo = 20;
                pistolAmmoMax = 50;
                smgAmmo = 30;
                smgAmmoMax = 90;
                fuelAmmo = 25;
                fuelAmmoMax = 75;
                rocketlauncherAmmo = 5;
                rocketlauncherAmmoMax = 15;
                shotgunAmmo = 10;
                shotgunAmmoMax = 40;
                chainReactorAmmo = 1;
                chainReactorAmmoMax = 10;
                dynamiteAmmo = 1;
                dynamiteAmmoMax = 15;
                crossbowAmmo = 10;
                crossbowAmmoMax = 30;
                railgunAmmo = 20;
                railgunAmmoMax = 60;
                currentExp = 0f;
                maxExp = 200;
                level = 1;
                statPoints = 0;
                gotPistol = 0;
                gotShotgun = 0;
                gotWand = 0;
                gotSMG = 0;
                gotMinigun = 0;
                gotFlamethrower = 0;
                gotRocketLauncher = 0;
                gotDynamite = 0;
                gotCrossbow = 0;
                gotSuperShotgun = 0;
                gotRailgun = 0;
                gotChainReactor = 0;
                // In endless mode, the perk and upgrade managers are told to reset instead of
                // load.
                perkManager.ResetPerks();
                upgradesManager.ResetUpgrades();
            }
            // A minigun left deployed as a turret in an earlier level counts as owned again. The
            // flag is cleared so this happens only once.
            if (FileBasedPrefs.GetInt("DeployedMinigun", 0) == 1)
            {

                gotMinigun = 1;
                FileBasedPrefs.SetInt("GotMinigun", gotMinigun);
                FileBasedPrefs.SetInt("DeployedMinigun", 0);
            }

            // Level names use GetActiveScene rather than the scene argument. In the hub, Restart
            // and Back to Hub are both disabled.
            if (SceneManager.GetActiveScene().name.Equals("SCENE_INTRO"))
                levelName = LocalizationText.GetText("lblLevelIntro");
            if (SceneManager.GetActiveScene().name.Equals("SCENE_HUB"))
            {
                gameObject = GameObject.Find("LOCATION_PORTAL");
                levelName = LocalizationText.GetText("lblLevelSanctum");
                btnRestart.interactable = false;
                btnBackToHub.interactable = false;
            }
            else
            {
                // The first matching rule wins: the intro, single-stage play, hardcore, endless,
                // or no lives with limited lives each disable Back to Hub. For example, 0 lives
                // with UnlimitedLives at 1 in an ordinary campaign level leaves it enabled.
                if (scene.name.Contains("SCENE_INTRO"))
                    btnBackToHub.interactable = false;
                else if (FileBasedPrefs.GetInt("SingleStage", 0) == 1)
                    btnBackToHub.interactable = false;
                else if (hardcore == 1)
                    btnBackToHub.interactable = false;
                else if (endless == 1)
                    btnBackToHub.interactable = false;
                else if (lives < 1 && FileBasedPrefs.GetInt("UnlimitedLives", 0) != 1)
                    btnBackToHub.interactable = false;
                else
                    btnBackToHub.interactable = true;

                // Restart follows a similar order. Running out of lives outside hardcore also sets
                // SavedGame to 0.
                if (FileBasedPrefs.GetInt("SingleStage", 0) == 1)
                    btnRestart.interactable = false;
                else if (hardcore == 1)
                    btnRestart.interactable = false;
                else if (endless == 1)
                    btnRestart.interactable = false;
                else if (lives < 1 && hardcore != 1)
                {
                    btnRestart.interactable = false;
                    FileBasedPrefs.SetInt("SavedGame", 0);
                }
                else
                    btnRestart.interactable = true;
            }
            // Each campaign scene maps to an episode-and-map code plus a localized name; for
            // example, CASTLE_LEVEL_1 becomes "E1M8 - " followed by the lblLevelCastle1 text.
            if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_1"))
                levelName = "E1M1 - " + LocalizationText.GetText("lblLevelPrison1");
            if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_2"))
                levelName = "E1M2 - " + LocalizationText.GetText("lblLevelPrison2");
            if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_3"))
                levelName = "E1M3 - " + LocalizationText.GetText("lblLevelSewers1");
            if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_4"))
                levelName = "E1M4 - " + LocalizationText.GetText("lblLevelSewers2");
            if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_1"))
                levelName = "E1M5 - " + LocalizationText.GetText("lblLevelGraveyard1");
            if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_2"))
                levelName = "E1M6 - " + LocalizationText.GetText("lblLevelGraveyard2");
            if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_3"))
                levelName = "E1M7 - " + LocalizationText.GetText("lblLevelGraveyard3");
            if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_1"))
                levelName = "E1M8 - " + LocalizationText.GetText("lblLevelCastle1");
            if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_2"))
                levelName = "E1M9 - " + LocalizationText.GetText("lblLevelCastle2");
            if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_3"))
                levelName = "E1M10 - " + LocalizationText.GetText("lblLevelCastle3");
            if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_4"))
                levelName = "E1M11 - " + LocalizationText.GetText("lblLevelCastle4");
            if (SceneManager.GetActiveScene().name.Equals("BOSS_MEDIEVAL"))
                levelName = "E1M12 - " + LocalizationText.GetText("lblLevelBoss1");
            if (SceneManager.GetActiveScene().name.Equals("ICEDESERTS_LEVEL_1"))
                levelName = "E2M1 - " + LocalizationText.GetText("lblLevelIceDeserts1");
            if (SceneManager.GetActiveScene().name.Equals("ICEDESERTS_LEVEL_2"))
                levelName = "E2M2 - " + LocalizationText.GetText("lblLevelIceDeserts2");
            if (SceneManager.GetActiveScene().name.Equals("ICECAVES_LEVEL_1"))
                levelName = "E2M3 - " + LocalizationText.GetText("lblLevelIceCaves1");
            if (SceneManager.GetActiveScene().name.Equals("ICECAVES_LEVEL_2"))
                levelName = "E2M4 - " + LocalizationText.GetText("lblLevelIceCaves2");
            if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_1"))
                levelName = "E2M5 - " + LocalizationText.GetText("lblLevelAbandonedBase1");
            if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_2"))
                levelName = "E2M6 - " + LocalizationText.GetText("lblLevelAbandonedBase2");
            if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_3"))
                levelName = "E2M7 - " + LocalizationText.GetText("lblLevelAbandonedBase3");
            if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_1"))
                levelName = "E2M8 - " + LocalizationText.GetText("lblLevelLabs1");
            if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_2"))
                levelName = "E2M9 - " + LocalizationText.GetText("lblLevelLabs2");
            if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_3"))
                levelName = "E2M10 - " + LocalizationText.GetText("lblLevelLabs3");
            if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_4"))
                levelName = "E2M11 - " + LocalizationText.GetText("lblLevelLabs4");
            if (SceneManager.GetActiveScene().name.Equals("BOSS_ARCTIC"))
                levelName = "E2M12 - " + LocalizationText.GetText("lblLevelBoss2");
            if (SceneManager.GetActiveScene().name.Equals("SANDDESERTS_LEVEL_1"))
                levelName = "E3M1 - " + LocalizationText.GetText("lblLevelSandDeserts1");
            if (SceneManager.GetActiveScene().name.Equals("SANDDESERTS_LEVEL_2"))
                levelName = "E3M2 - " + LocalizationText.GetText("lblLevelSandDeserts2");
            if (SceneManager.GetActiveScene().name.Equals("RUINS_LEVEL_1"))
                levelName = "E3M3 - " + LocalizationText.GetText("lblLevelRuins1");
            if (SceneManager.GetActiveScene().name.Equals("RUINS_LEVEL_2"))
                levelName = "E3M4 - " + LocalizationText.GetText("lblLevelRuins2");
            if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_1"))
                levelName = "E3M5 - " + LocalizationText.GetText("lblLevelTemple1");
            if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_2"))
                levelName = "E3M6 - " + LocalizationText.GetText("lblLevelTemple2");
            if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_3"))
                levelName = "E3M7 - " + LocalizationText.GetText("lblLevelTemple3");
            if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_1"))
                levelName = "E3M8 - " + LocalizationText.GetText("lblLevelTreasury1");
            if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_2"))
                levelName = "E3M9 - " + LocalizationText.GetText("lblLevelTreasury2");
            if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_3"))
                levelName = "E3M10 - " + LocalizationText.GetText("lblLevelTreasury3");
            if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_4"))
                levelName = "E3M11 - " + LocalizationText.GetText("lblLevelTreasury4");
            if (SceneManager.GetActiveScene().name.Equals("BOSS_EGYPT"))
                levelName = "E3M12 - " + LocalizationText.GetText("lblLevelBoss3");
            if (SceneManager.GetActiveScene().name.Equals("BLOCKS_LEVEL_1"))
                levelName = "E4M1 - " + LocalizationText.GetText("lblLevelBlocks1");
            if (SceneManager.GetActiveScene().name.Equals("BLOCKS_LEVEL_2"))
                levelName = "E4M2 - " + LocalizationText.GetText("lblLevelBlocks2");
            if (SceneManager.GetActiveScene().name.Equals("CITY_LEVEL_1"))
                levelName = "E4M3 - " + LocalizationText.GetText("lblLevelCity1");
            if (SceneManager.GetActiveScene().name.Equals("CITY_LEVEL_2"))
                levelName = "E4M4 - " + LocalizationText.GetText("lblLevelCity2");
            if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_1"))
                levelName = "E4M5 - " + LocalizationText.GetText("lblLevelFactory1");
            if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_2"))
                levelName = "E4M6 - " + LocalizationText.GetText("lblLevelFactory2");
            if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_3"))
                levelName = "E4M7 - " + LocalizationText.GetText("lblLevelFactory3");
            if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_1"))
                levelName = "E4M8 - " + LocalizationText.GetText("lblLevelMilitaryBase1");
            if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_2"))
                levelName = "E4M9 - " + LocalizationText.GetText("lblLevelMilitaryBase2");
            if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_3"))
                levelName = "E4M10 - " + LocalizationText.GetText("lblLevelMilitaryBase3");
            if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_4"))
                levelName = "E4M11 - " + LocalizationText.GetText("lblLevelMilitaryBase4");
            if (SceneManager.GetActiveScene().name.Equals("BOSS_INDUSTRIAL"))
                levelName = "E4M12 - " + LocalizationText.GetText("lblLevelBoss4");
            if (SceneManager.GetActiveScene().name.Equals("HELLCASTLE_LEVEL_1"))
                levelName = "E5M1 - " + LocalizationText.GetText("lblLevelHellCastle1");
            if (SceneManager.GetActiveScene().name.Equals("HELLCASTLE_LEVEL_2"))
                levelName = "E5M2 - " + LocalizationText.GetText("lblLevelHellCastle2");
            if (SceneManager.GetActiveScene().name.Equals("HELLBASE_LEVEL_1"))
                levelName = "E5M3 - " + LocalizationText.GetText("lblLevelHellBase1");
            if (SceneManager.GetActiveScene().name.Equals("HELLBASE_LEVEL_2"))
                levelName = "E5M4 - " + LocalizationText.GetText("lblLevelHellBase2");
            if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_1"))
                levelName = "E5M5 - " + LocalizationText.GetText("lblLevelHellEgypt1");
            if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_2"))
                levelName = "E5M6 - " + LocalizationText.GetText("lblLevelHellEgypt2");
            if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_3"))
                levelName = "E5M7 - " + LocalizationText.GetText("lblLevelHellEgypt3");
            if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_1"))
                levelName = "E5M8 - " + LocalizationText.GetText("lblLevelHellCity1");
            if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_2"))
                levelName = "E5M9 - " + LocalizationText.GetText("lblLevelHellCity2");
            if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_3"))
                levelName = "E5M10 - " + LocalizationText.GetText("lblLevelHellCity3");
            if (SceneManager.GetActiveScene().name.Equals("BOSS_HELL"))
                levelName = "E5M11 - " + LocalizationText.GetText("lblLevelBoss5");
            // The endless name joins two localized strings with " - ".
            if (SceneManager.GetActiveScene().name.Equals("ENDLESS_MEDIEVAL_1"))
                levelName = LocalizationText.GetText("lblEndless") + " - " + LocalizationText.GetText("lblEpisode1");
            if (SceneManager.GetActiveScene().name.Equals("DEV"))
                levelName = "DEVELOPEMENT LEVEL";

            // These run last, after health, ammo, ownership and spell values for this load have
            // been set.
            weaponSwitch.Init();
            spellsSwitch.Init();
            roadmapManager.Init();
            mug.resetState();
        }
    }

    /// <summary>
    /// Shows the cheat's confirmation in yellow in the info box. Emptying the buffer stops the same
    /// code from matching again on the next key.
    /// </summary>
    public virtual void cheatActivated(string cheatMessage)
    {
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(cheatMessage, yellowColor);
        cheatString = "";
    }

    /// <summary>
    /// Runs every frame in level scenes. The order is: effect decay and timers, the entry and
    /// completion states, play-state controls and music, ammo clamps, clock and HUD text, pause and
    /// menu handling with Time.timeScale, level-up, resource clamps and death, completion input,
    /// camera shake, then cheat matching.
    /// </summary>
    public virtual void Update()
    {
        // Story and menu scenes skip all the gameplay handling below.
        if (curScene != null)
            if (curScene.Contains("STORY") || curScene.Contains("MENU"))
                return;

        // Once the timer runs out, the web overlay switches off and the timer is pinned at 0.
        if (spiderwebTimer <= 0)
        {
            spiderweb.enabled = false;
            spiderwebTimer = 0;
        }
        if (spiderweb.intensity <= 0)
        {
            spiderweb.intensity = 0;
            spiderweb.enabled = false;
        }
        // Each frame's drop is deltaTime divided by the time left, so the fade speeds up as the
        // timer runs down. With about 2 s left, a 0.016 s frame takes roughly 0.008 off; with
        // about 0.1 s left, it takes roughly 0.16.
        if (spiderwebTimer > 0)
        {
            spiderwebTimer -= Time.deltaTime * 1;
            spiderweb.intensity = spiderweb.intensity - Time.deltaTime * 1 / spiderwebTimer;
        }
        if (bloodscreen.intensity <= 0)
        {
            bloodscreen.intensity = 0;
            bloodscreen.enabled = false;
        }
        // Below half health, a lasting blood overlay grows with damage: health 20 gives (50 - 20)
        // / 100 = 0.3, and health 0 gives 0.5.
        if (health <= 50)
            bloodscreenPerm.intensity = (50 - health) / 100;
        if (contrastenhance.intensity <= 0)
        {
            contrastenhance.intensity = 0;
            contrastenhance.enabled = false;
        }
        // Hit effects fade by 0.6 per second but stop fading while dead, so the values
        // DeathFunction sets stay on screen. For example, bloodscreen at 1.0 clears in about 1.7
        // s.
        if (contrastenhance.intensity > 0 & !dead)
            contrastenhance.intensity = contrastenhance.intensity - Time.deltaTime * 0.6f;
        if (bloodscreen.intensity > 0 & !dead)
            bloodscreen.intensity = bloodscreen.intensity - Time.deltaTime * 0.6f;

        // The announcer text clears when its timer runs out, but not while paused.
        if (announcerTimer <= 0 && !paused)
        {
            announcer.text = "";
            announcerTimer = 0;
        }
        if (announcerTimer > 0)
            announcerTimer -= Time.deltaTime * 1;
        if (waitTimer > 0)
            waitTimer -= Time.deltaTime * 1;

        // If is not entering a level, and is not completing any level, intermission timer is 0
        if (!entering && !levelComplete)
            intermissiontimer = 0f;
        // The timer stays at 0 during play and counts up only on the entry or completion screen.
        // With both flags set at once, it is left unchanged.
        if (entering && !levelComplete)
            intermissiontimer += Time.deltaTime * 1;
        if (!entering && levelComplete)
            intermissiontimer += Time.deltaTime * 1;
        // When player is entering, do this:
        if (entering)
        {
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            playerFootsteps.enabled = false;
            // A key held through the load cannot end entry until 0.2 s have passed.
            if (intermissiontimer >= 0.2f && Input.anyKey && !levelComplete && !dead)
            {
                waitTimer = 0.2f;
                // Set entering state to null, allows player to move etc.
                entering = false;
                // ProgressSaved is a one-time notice: it shows for 2 s and is reset to 0.
                if (FileBasedPrefs.GetInt("ProgressSaved", 0) == 1)
                {
                    announcer.text = LocalizationText.GetText("lblProgressSaved");
                    announcerTimer = 2;
                    soundSource.PlayOneShot(notifSound);
                    FileBasedPrefs.SetInt("ProgressSaved", 0);
                }
                // Init of endless mode
                if (endlessLogic != null)
                    endlessLogic.Init();
                // Enable player movement, mouselook and footsteps script
                playerMovement.enabled = true;
                mouseLook.enabled = true;
                playerFootsteps.enabled = true;

                intermissiontimer = 0f;
                EnteringObject.SetActive(false);
                // Stop Entering Music and Footsteps audio!
                musicSource.Stop();
                footstepsSource.Stop();

                // Endless mode is specific, we need to find the endlessGo, start "INIT" there
                // and update the UI for endless mode
                if (curScene.Contains("ENDLESS"))
                {
                    EndlessLogic script;
                    GameObject gObject;
                    // Looked up by name: an ENDLESS scene must contain an object called Endless
                    // with an EndlessLogic component.
                    gObject = GameObject.Find("Endless");
                    script = ((EndlessLogic)gObject.GetComponent(typeof(EndlessLogic)));
                    script.Init();
                    waveUI.enabled = true;
                    monstersLeftUI.enabled = true;
                    scoreUI.enabled = true;
                    timeBetweenWavesUI.enabled = true;
                }
                // Hide the endless mode UI
                else
                {
                    // Outside endless mode, the music manager loses its endless link and the wave
                    // HUD is hidden.
                    musicManager.endlessLogic = null;
                    waveUI.enabled = false;
                    monstersLeftUI.enabled = false;
                    scoreUI.enabled = false;
                    timeBetweenWavesUI.enabled = false;
                }
            }
        }
        // When player is not dead, not entering and not level complete:
        if (!dead && !entering && !levelComplete && !paused)
        {
            Color overlayColor = screenOverlay.color;
            // The overlay alpha drops by 1 per second of scaled time, which fades out both the
            // black entry cover and pickup flashes.
            overlayColor.a = overlayColor.a - Time.deltaTime * 1;
            screenOverlay.color = overlayColor;
            // Controls are re-enabled every frame of normal play, which undoes any frame where a
            // menu or the entry state turned them off.
            playerMovement.enabled = true;
            mouseLook.enabled = true;
            playerFootsteps.enabled = true;
            // Enable weapons
            weapons.SetActive(true);
        }
        else
            weapons.SetActive(false);
        // If player is not dead and not entering, check if music player is enabled, if so, play another song
        // Take care of current track name in PAUSE MENU too
        if (!entering && !levelComplete && !dead)
        {
            // A new track is picked when the current one ends, and the pause menu shows its name.
            if (!musicSource.isPlaying)
                musicManager.selectTrack();
            lblTrackName.text = musicManager.getCurrentTrackName();
        }

        // Check for pistol ammo etc., if the value is greater than Ammo_Max, reset it; if is not greater than 0, can't be shot again, and set ammo to 0
        if (pistolAmmo > pistolAmmoMax)
            pistolAmmo = pistolAmmoMax;
        // Pickups add ammo without a cap, and these clamps apply on the next frame: 48 pistol
        // rounds plus a 10-round pickup briefly hold 58, then drop to 50.
        if (pistolAmmo <= 0)
        {
            pistolAmmo = 0;
            pistolCanShoot = false;
        }
        if (smgAmmo > smgAmmoMax)
            smgAmmo = smgAmmoMax;
        if (smgAmmo <= 0)
            smgAmmo = 0;
        if (pistolAmmo <= 0)
        {
            pistolAmmo = 0;
            pistolCanShoot = false;
        }
        if (shotgunAmmo > shotgunAmmoMax)
            shotgunAmmo = shotgunAmmoMax;
        if (shotgunAmmo <= 0)
        {
            shotgunAmmo = 0;
            shotgunCanShoot = false;
        }
        if (dynamiteAmmo > dynamiteAmmoMax)
            dynamiteAmmo = dynamiteAmmoMax;
        if (dynamiteAmmo <= 0)
        {
            dynamiteAmmo = 0;
            dynamiteCanShoot = false;
        }
        if (crossbowAmmo > crossbowAmmoMax)
            crossbowAmmo = crossbowAmmoMax;
        if (crossbowAmmo <= 0)
        {
            crossbowAmmo = 0;
            crossbowCanShoot = false;
        }
        if (fuelAmmo > fuelAmmoMax)
            fuelAmmo = fuelAmmoMax;
        if (fuelAmmo <= 0)
        {
            fuelAmmo = 0;
            flamethrowerCanShoot = false;
        }
        if (railgunAmmo > railgunAmmoMax)
            railgunAmmo = railgunAmmoMax;
        if (railgunAmmo <= 0)
        {
            railgunAmmo = 0;
            railgunCanShoot = false;
        }
        if (rocketlauncherAmmo > rocketlauncherAmmoMax)
            rocketlauncherAmmo = rocketlauncherAmmoMax;
        if (rocketlauncherAmmo <= 0)
        {
            rocketlauncherAmmo = 0;
            rocketlauncherCanShoot = false;
        }
        // Intermission
        if (!levelComplete)
            seconds = seconds + Time.deltaTime * 1;
        if (seconds > 59)
        {
            seconds = 0;
            minutes = minutes + 1;
        }
        if (minutes > 60)
        {
            minutes = 0;
            hours = hours + 1;
        }
        // Both clock labels show the same string, such as "0h 4m 7s", with seconds rounded to a
        // whole number. The clock runs on scaled time, so pausing stops it.
        time.text = LocalizationText.GetText("lblIntermissionTime") + " : " + hours + "h " + minutes + "m " + seconds.ToString("0") + "s";
        timePause.text = LocalizationText.GetText("lblIntermissionTime") + " : " + hours + "h " + minutes + "m " + seconds.ToString("0") + "s";
        // Pause-menu tallies show kills and items on their own, and secrets against the level
        // total, for example "3/5".
        killsUIPause.text = LocalizationText.GetText("lblIntermissionKills") + " " + kills;
        itemsUIPause.text = LocalizationText.GetText("lblIntermissionItems") + " " + itemsFound;
        secretsUIPause.text = LocalizationText.GetText("lblIntermissionSecrets") + " " + secretsFound + "/" + maxSecretsFound;
        // Level name etc. stats for pause menu
        levelNameText.text = "" + levelName;
        // With limited lives, the HUD and stats window show the count; with unlimited lives, they
        // show "-".
        if (unlimitedLives == 0)
        {
            livesUI.text = "" + lives;

            livesInStats.text = "" + lives;
        }
        if (unlimitedLives == 1)
        {
            livesUI.text = "-";

            livesInStats.text = "-";
        }
        // Name and current stats
        EnteringUI.text = "" + levelName;
        strengthText.text = "" + strength;
        vitalityText.text = "" + vitality;
        wisdomText.text = "" + wisdom;
        capacityText.text = "" + capacity;
        statPointsText.text = "" + statPoints;
        StartScoreUI.text = LocalizationText.GetText("lblCurrentScore") + " : " + score;
        // Exp bar changes when level up
        expBar.value = currentExp;
        // The bar runs from the threshold of the last level-up, stored as minValue at that point,
        // to the current maxExp.
        expBar.maxValue = maxExp;
        levelText.text = "" + level;
        // Change the Health UI
        healthUI.text = "" + health.ToString("0");
        healthSlider.value = health;
        healthSlider.maxValue = maxHealth;
        // Change the mana UI
        manaUI.text = "" + mana.ToString("0");
        manaSlider.value = mana;
        manaSlider.maxValue = maxMana;
        // Ghost perk
        if (perkManager.getPerk8Bought() == 1)
            Physics.IgnoreLayerCollision(8, 13, true);
        else
            Physics.IgnoreLayerCollision(8, 13, false);
        // Footsteps sound frequency change over speed
        if (playerMovement.speed == 6)
        {
            // Step timing follows three exact movement speeds; any other speed leaves the last
            // delays in place.
            playerFootsteps.delayBeforeSteps = 0.1f;
            playerFootsteps.delayBetweenSteps = 0.4f;
        }
        if (playerMovement.speed == 10)
        {
            playerFootsteps.delayBeforeSteps = 0.1f;
            playerFootsteps.delayBetweenSteps = 0.3f;
        }
        if (playerMovement.speed == 14)
        {
            playerFootsteps.delayBeforeSteps = 0.1f;
            playerFootsteps.delayBetweenSteps = 0.25f;
        }
        // Pause the game when the Steam overlay is opened
        if (DefineChecker.Instance != null
            && DefineChecker.Instance.SteamEnabled == true
            && SteamManager.Instance != null
            && (bool)SteamManager.Handler.GetType().GetProperty("OverlayEnabled").GetValue(SteamManager.Handler, null))
        {
            // The overlay state is read by reflection from the handler's OverlayEnabled property.
            // While it is true, the focus-loss handler runs each frame, pausing the game and
            // freeing the cursor.
            OnApplicationFocus(false);
        }


        // Pausing the game, stop footstepsSource, don't move, unlock cursor etc. when menu is opened
        if ((paused) || (statsOpened) || spellsManager.getSpellsOpened() || upgradesManager.getUpgradesOpened() || roadmapManager.getRoadmapOpened())
        {
            // While paused or in a station menu, footsteps stop, the cursor is freed and controls
            // are off. Music pauses only when a living player is in the pause menu.
            footstepsSource.Stop();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            shakeTime = false;
            if (paused && !settingsOpened)
                pauseWindow.SetActive(true);
            if (paused && !dead)
                musicManager.pause();
        }
        else
        {
            // With no menu open, the pause and exit-confirm windows close and music resumes.
            pauseWindow.SetActive(false);
            windowConfirmExit.SetActive(false);
            musicManager.play();
        }
        // Java-like cancel button (ESC/Backspace), if player input is cancel, and he is not dead, level not completed, and not enterring the level:
        // Close roadmap etc., if opened; if not, pause game and do normal escape button stuff
        if (Input.GetButtonDown("Cancel") && !entering && !levelComplete && !dead)
        {
            // If a station menu is open, Cancel closes it and any open options dialog instead of
            // toggling pause, and clears BuyWarning at the same time.
            if ((statsOpened == true) || spellsManager.getSpellsOpened() || roadmapManager.getRoadmapOpened() || upgradesManager.getUpgradesOpened())
            {
                // Close all possible menus that can be opened
                statsOpened = false;
                spellsManager.setSpellsOpened(false);
                roadmapManager.setRoadmapOpened(false);
                upgradesManager.setUpgradesOpened(false);
                // Close dialog windows etc.
                if (optionsAudioWindow.active || optionsControlsWindow.active || optionsGraphicsWindow.active || optionsPreferencesWindow.active || windowConfirmExit.active)
                {
                    optionsAudioWindow.SetActive(false);
                    optionsControlsWindow.SetActive(false);
                    optionsPreferencesWindow.SetActive(false);
                    optionsGraphicsWindow.SetActive(false);
                    windowConfirmExit.SetActive(false);
                    EventSystem.current.SetSelectedGameObject(btnResume.gameObject);
                }
                // Hide the buy warning
                FileBasedPrefs.SetInt("BuyWarning", 0);
            }
            else
            {
                // Pause / unpause the game, if none of the menus above is opened
                paused = !paused;
                // With no station menu open, Cancel toggles pause and moves the selection to
                // Resume.
                EventSystem.current.SetSelectedGameObject(btnResume.gameObject);
            }
        }
        // If player is in settings (options) and player have cancel input, close Settings
        if (!entering && Input.GetButtonDown("Cancel") & settingsOpened == true)
            settingsOpened = false;
        // If player opens roadmap, but then press Java-like cancel button (Backspace), he exits roadmap
        if (roadmapManager.getRoadmapOpened() && Input.GetButtonDown("Cancel"))
        {
            // Unlike the Cancel handling above, these three checks also run while entering, dead
            // or on the completion screen. They return the selection to the menu's first option.
            roadmapManager.setRoadmapOpened(false);
            EventSystem.current.SetSelectedGameObject(roadmapFirstOption);
        }
        // If player opens upgrade menu, but then press Java-like cancel button (Backspace), he exits upgrade menu
        if (upgradesManager.getUpgradesOpened() && Input.GetButtonDown("Cancel"))
        {
            upgradesManager.setUpgradesOpened(false);
            EventSystem.current.SetSelectedGameObject(upgradeFirstOption);
        }
        // If player opens spell menu, but then press Java-like cancel button (Backspace), he exits spell menu
        if (spellsManager.getSpellsOpened() && Input.GetButtonDown("Cancel"))
        {
            spellsManager.setSpellsOpened(false);
            EventSystem.current.SetSelectedGameObject(spellsFirstOption);
        }
        // Stats window is opened or closed
        if (statsOpened)
            statsWindow.SetActive(true);
        if (!statsOpened)
            statsWindow.SetActive(false);
        // Settings (Options) conditions
        if (settingsOpened)
        {
            // Opening options hides the pause window. The chosen window stays open until
            // settingsOpened is cleared, which closes all four.
            string a;
            a = settingsType;
            if (a == "Graphics")
                optionsGraphicsWindow.SetActive(true);
            else if (a == "Audio")
                optionsAudioWindow.SetActive(true);
            else if (a == "Preferences")
                optionsPreferencesWindow.SetActive(true);
            else if (a == "Controls")
                optionsControlsWindow.SetActive(true);
            pauseWindow.SetActive(false);
            shakeTime = false;
        }
        // Else, none of the options is active
        if (!settingsOpened)
        {
            optionsGraphicsWindow.SetActive(false);
            optionsAudioWindow.SetActive(false);
            optionsPreferencesWindow.SetActive(false);
            optionsControlsWindow.SetActive(false);
        }
        // Shake without settings (options)
        if (pauseWindow.activeSelf && !settingsOpened)
            shakeTime = false;
        // If none of the windows are active, lock camera cursor and hide cursor
        if (!paused && !statsOpened && !spellsManager.getSpellsOpened() && !upgradesManager.getUpgradesOpened() && !roadmapManager.getRoadmapOpened() && !settingsOpened)
        {
            // The cursor lock is reapplied every frame while no window or menu is open.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        // Else, if game is paused
        if (paused || statsOpened || spellsManager.getSpellsOpened() || roadmapManager.getRoadmapOpened() || upgradesManager.getUpgradesOpened())
        {
            // Pause and station menus stop time. The options flag alone does not stop time, but it
            // prevents the reset to 1 below, so time stays as it was.
            Time.timeScale = 0f;
            if (paused && !dead)
            {
                // Pausing while alive clears any announcer message.
                announcer.color = normalColor;
                announcer.text = "";
            }
        }
        if (!statsOpened && !paused && !spellsManager.getSpellsOpened() && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened() && !settingsOpened)
            Time.timeScale = 1f;
        // Give player the key of his color
        blueKey.enabled = hasBlueKey;
        redKey.enabled = hasRedKey;
        yellowKey.enabled = hasYellowKey;
        // Level-up stuff
        if (!(currentExp < maxExp))
        {
            // Make gained EXP equal to MaxEXP on level-up
            currentExp = maxExp;
            // Next level has new amount of exp you need to gain to get to level up
            maxExp = 0.5f * (Mathf.Pow(level + 1, 2) - level) * 200;
            // Next level is created (+1)
            level = level + 1;
            // Every 5th level, player will gain new perk points to spend
            if (level % 5 == 0)
                perkManager.addPerkPoint();
            // This perk increases one stat per level at random
            if (perkManager.getPerk4Bought() == 1)
            {
                // 0 means Strength, 1 - Vitality, 2 - Wisdom, 3 - Capacity
                int a = Random.Range(0, 4);
                // Random.Range with ints excludes the upper bound, so a is 0 to 3 and exactly one
                // stat rises. It gets the same side effects as the matching Add method, without
                // spending a point.
                if (a == 0)
                    strength++;
                if (a == 1)
                {
                    vitality++;
                    health += 10;
                    maxHealth += 10;
                }
                if (a == 2)
                {
                    wisdom++;
                    manaDrain -= 0.01f;
                    mana += 5;
                    maxMana += 5;
                }
                if (a == 3)
                {
                    capacity++;
                    pistolAmmoMax += 5;
                    rocketlauncherAmmoMax += 2;
                    smgAmmoMax += 20;
                    shotgunAmmoMax += 5;
                    dynamiteAmmoMax++;
                    crossbowAmmoMax += 2;
                    railgunAmmoMax += 10;
                    fuelAmmoMax += 10;
                }
            }
            // Worked example: at level 1 with maxExp 200, reaching 200 sets the new threshold to
            // 0.5 × (2² − 1) × 200 = 300 and level to 2. The next thresholds are 700 and then
            // 1300. Each new level that is a multiple of 5 also gives a perk point.
            statPoints++;
            // currentExp was set to the old threshold first, so any experience beyond it is
            // dropped and the bar restarts from there. For example, 230 of 200 becomes 200,
            // leaving 100 to reach 300.
            expBar.minValue = currentExp;
            // A green flash at alpha 0.3 marks the level-up, and LevelUp shows the two announcer
            // messages.
            soundSource.PlayOneShot(levelupSound);
            screenOverlay.color = greenColor;
            Color overlayColor = screenOverlay.color;
            overlayColor.a = 0.3f;
            screenOverlay.color = overlayColor;
            StartCoroutine(LevelUp());
        }
        // Make sure you can't get over max health or mana
        if (!(health <= maxHealth))
            health = maxHealth;
        // Health and mana pickups add without a cap, and these clamps bring the totals back to the
        // maximum.
        if (!(mana <= maxMana))
            mana = maxMana;
        // If no mana left, you can't cast a spell anymore
        if (!(mana > 0))
        {
            // Empty mana blocks both spells and the staff until GiveAmmoWand restores them.
            mana = 0;
            canUseMagic = false;
            wandCanShoot = false;
        }
        // If you are out of health, you are facing a theme of "dead annoyance"
        if (!(health > 0) && !dead)
        {
            // The death path runs once, because dead is set right after the coroutine starts and
            // the check requires !dead. The coroutine runs its first part at once, up to its
            // one-second wait.
            StartCoroutine(DeathFunction());
            dead = true;
            weapons.SetActive(false);
            playerFootsteps.enabled = false;
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            spellsSource.Stop();
            footstepsSource.Stop();
        }
        // This block makes sure you can't do anything when intermission points are opened and the level is complete
        if (levelComplete)
        {
            playerFootsteps.enabled = false;
            footstepsSource.Stop();
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            // The NewGame pref is cleared every frame while the completion screen is up.
            FileBasedPrefs.SetInt("NewGame", 0);
            // After 1 s on the completion screen, any new key press sets waitTimer and loads the
            // next level.
            if (intermissiontimer >= 1f && Input.anyKeyDown)
            {
                waitTimer = 0.2f;
                intermissiontimer = 0f;
                stageManager.loadNextLevel();
            }
        }
        // Shake places the camera at local (0, 0.4, 0) plus a random point inside a sphere of
        // radius shakeAmount; with 0.1, no axis moves more than 0.1. Otherwise x and z are zeroed
        // and y is kept.
        if (shakeTime & !dead)
            Camera.main.transform.localPosition = new Vector3(0.0f, 0.4f, 0.0f) + Random.insideUnitSphere * shakeAmount;
        else
        {
            Vector3 cameraPosition;
            cameraPosition = Camera.main.transform.localPosition;
            cameraPosition.x = 0;
            Camera.main.transform.localPosition = cameraPosition;
            cameraPosition = Camera.main.transform.localPosition;
            cameraPosition.z = 0;
            Camera.main.transform.localPosition = cameraPosition;
        }
        // Cheat codes
        if (Input.anyKeyDown && cheatsEnabled == true)
        {
            // Typed characters pile up in one buffer and are matched with Contains, so a code
            // fires however much was typed before it. The buffer is only emptied by cheatActivated
            // or by the reset, toggle and level-warp codes.
            cheatString = (cheatString + Input.inputString);

            // Adds a full cap to every count and a full max to health and mana, grants every
            // weapon, one unlock point and one stat point, and sets currentExp to maxExp. The
            // clamps and level-up on the next frame bring counts back to their caps; for example,
            // 20 + 50 = 70 pistol rounds become 50.
            if (cheatString.Contains("ihet"))
            {
                unlockPoints++;
                currentExp = maxExp;
                rocketlauncherAmmo = rocketlauncherAmmo + rocketlauncherAmmoMax;
                pistolAmmo = pistolAmmo + pistolAmmoMax;
                shotgunAmmo = shotgunAmmo + shotgunAmmoMax;
                smgAmmo = smgAmmo + smgAmmoMax;
                mana = mana + maxMana;
                health = health + maxHealth;
                dynamiteAmmo = dynamiteAmmo + dynamiteAmmoMax;
                crossbowAmmo = crossbowAmmo + crossbowAmmoMax;
                railgunAmmo = railgunAmmo + railgunAmmoMax;
                fuelAmmo = fuelAmmo + fuelAmmoMax;
                gotPistol = 1;
                gotShotgun = 1;
                gotSuperShotgun = 1;
                gotSMG = 1;
                gotMinigun = 1;
                gotRocketLauncher = 1;
                gotWand = 1;
                gotDynamite = 1;
                gotCrossbow = 1;
                gotFlamethrower = 1;
                gotRailgun = 1;
                gotChainReactor = 1;
                statPoints++;

                cheatActivated(LocalizationText.GetText("lblCheatEverything"));
            }
            // Reset perks etc.
            if (cheatString.Contains("reset"))
            {
                // Writes zeros to the perk and upgrade pref keys and sets RequiredUnlockPoints to
                // 1. SavePrefs later writes the perk manager's current values back under the same
                // Perk_ keys.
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
                FileBasedPrefs.SetInt("RequiredUnlockPoints", 1);
                FileBasedPrefs.SetInt("AxeUpgrade2", 0);
                FileBasedPrefs.SetInt("AxeUpgrade1", 0);
                FileBasedPrefs.SetInt("ShotgunUpgrade2", 0);
                FileBasedPrefs.SetInt("ShotgunUpgrade1", 0);
                FileBasedPrefs.SetInt("SSGUpgrade1", 0);
                FileBasedPrefs.SetInt("SSGUpgrade2", 0);
                FileBasedPrefs.SetInt("PistolUpgrade2", 0);
                FileBasedPrefs.SetInt("PistolUpgrade1", 0);
                FileBasedPrefs.SetInt("smgUpgrade1", 0);
                FileBasedPrefs.SetInt("smgUpgrade2", 0);
                FileBasedPrefs.SetInt("rocketlauncherUpgrade1", 0);
                FileBasedPrefs.SetInt("rocketlauncherUpgrade2", 0);
                FileBasedPrefs.SetInt("dynamiteUpgrade1", 0);
                FileBasedPrefs.SetInt("dynamiteUpgrade2", 0);
                FileBasedPrefs.SetInt("laserUpgrade1", 0);
                FileBasedPrefs.SetInt("laserUpgrade2", 0);
                FileBasedPrefs.SetInt("minigunUpgrade1", 0);
                FileBasedPrefs.SetInt("minigunUpgrade2", 0);
                FileBasedPrefs.SetInt("flamerUpgrade1", 0);
                FileBasedPrefs.SetInt("flamerUpgrade2", 0);
                FileBasedPrefs.SetInt("wandUpgrade1", 0);
                FileBasedPrefs.SetInt("wandUpgrade2", 0);
                FileBasedPrefs.SetInt("crossbowUpgrade1", 0);
                FileBasedPrefs.SetInt("crossbowUpgrade2", 0);
                cheatString = "";
            }
            if (cheatString.Contains("downfall"))
            {
                // These two codes toggle between 0 and 1 in Unity's PlayerPrefs, not in
                // FileBasedPrefs.
                if (PlayerPrefs.GetInt("DownfallCheat") == 1) PlayerPrefs.SetInt("DownfallCheat", 0); else PlayerPrefs.SetInt("DownfallCheat", 1);
                cheatString = "";
            }
            if (cheatString.Contains("postvoid"))
            {
                if (PlayerPrefs.GetInt("PostvoidCheat") == 1) PlayerPrefs.SetInt("PostvoidCheat", 0); else PlayerPrefs.SetInt("PostvoidCheat", 1);
                cheatString = "";
            }
            if (cheatString.Contains("ihtk"))
            {
                // Grants all three keys for the current level only, since every scene load clears
                // them.
                hasBlueKey = true;
                hasRedKey = true;
                hasYellowKey = true;

                cheatActivated(LocalizationText.GetText("lblCheatKeys"));
            }
            if (cheatString.Contains("ihats"))
            {
                // Marks all eight spells as both available and owned in memory.
                availableSpell1 = 1;
                availableSpell2 = 1;
                availableSpell3 = 1;
                availableSpell4 = 1;
                availableSpell5 = 1;
                availableSpell6 = 1;
                availableSpell7 = 1;
                availableSpell8 = 1;
                hasSpell1 = 1;
                hasSpell2 = 1;
                hasSpell3 = 1;
                hasSpell4 = 1;
                hasSpell5 = 1;
                hasSpell6 = 1;
                hasSpell7 = 1;
                hasSpell8 = 1;

                cheatActivated(LocalizationText.GetText("lblCheatSpells"));
            }
            // Level-jump codes first call SavePrefs, which writes nothing in endless or
            // single-stage play, then load the named scene directly and clear the buffer.
            if (cheatString.Contains("gotoe1m01"))
            {
                SavePrefs();
                SceneManager.LoadScene("DUNGEONS_LEVEL_1");
                cheatString = "";
            }
            // Jumps to a story scene, which OnSceneLoaded handles in its story, menu and credits
            // branch.
            if (cheatString.Contains("gotostory5"))
            {
                SavePrefs();
                SceneManager.LoadScene("SCENE_STORY_5");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m02"))
            {
                SavePrefs();
                SceneManager.LoadScene("DUNGEONS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m03"))
            {
                SavePrefs();
                SceneManager.LoadScene("DUNGEONS_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m04"))
            {
                SavePrefs();
                SceneManager.LoadScene("DUNGEONS_LEVEL_4");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m05"))
            {
                SavePrefs();
                SceneManager.LoadScene("GRAVEYARD_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m06"))
            {
                SavePrefs();
                SceneManager.LoadScene("GRAVEYARD_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m07"))
            {
                SavePrefs();
                SceneManager.LoadScene("GRAVEYARD_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m08"))
            {
                SavePrefs();
                SceneManager.LoadScene("CASTLE_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m09"))
            {
                SavePrefs();
                SceneManager.LoadScene("CASTLE_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m10"))
            {
                SavePrefs();
                SceneManager.LoadScene("CASTLE_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m11"))
            {
                SavePrefs();
                SceneManager.LoadScene("CASTLE_LEVEL_4");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe1m12"))
            {
                SavePrefs();
                SceneManager.LoadScene("BOSS_MEDIEVAL");
                cheatString = "";
            }
            // The gotoe2 codes load the second episode's twelve scenes, in the same order as the
            // level names in OnSceneLoaded.
            if (cheatString.Contains("gotoe2m01"))
            {
                SavePrefs();
                SceneManager.LoadScene("ICEDESERTS_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m02"))
            {
                SavePrefs();
                SceneManager.LoadScene("ICEDESERTS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m03"))
            {
                SavePrefs();
                SceneManager.LoadScene("ICECAVES_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m04"))
            {
                SavePrefs();
                SceneManager.LoadScene("ICECAVES_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m05"))
            {
                SavePrefs();
                SceneManager.LoadScene("ABANDONEDBASE_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m06"))
            {
                SavePrefs();
                SceneManager.LoadScene("ABANDONEDBASE_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m07"))
            {
                SavePrefs();
                SceneManager.LoadScene("ABANDONEDBASE_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m08"))
            {
                SavePrefs();
                SceneManager.LoadScene("ARCTICLABS_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m09"))
            {
                SavePrefs();
                SceneManager.LoadScene("ARCTICLABS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m10"))
            {
                SavePrefs();
                SceneManager.LoadScene("ARCTICLABS_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m11"))
            {
                SavePrefs();
                SceneManager.LoadScene("ARCTICLABS_LEVEL_4");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe2m12"))
            {
                SavePrefs();
                SceneManager.LoadScene("BOSS_ARCTIC");
                cheatString = "";
            }
            // The gotoe3 codes cover the third episode's twelve scenes in the same order.
            if (cheatString.Contains("gotoe3m01"))
            {
                SavePrefs();
                SceneManager.LoadScene("SANDDESERTS_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m02"))
            {
                SavePrefs();
                SceneManager.LoadScene("SANDDESERTS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m03"))
            {
                SavePrefs();
                SceneManager.LoadScene("RUINS_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m04"))
            {
                SavePrefs();
                SceneManager.LoadScene("RUINS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m05"))
            {
                SavePrefs();
                SceneManager.LoadScene("TEMPLE_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m06"))
            {
                SavePrefs();
                SceneManager.LoadScene("TEMPLE_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m07"))
            {
                SavePrefs();
                SceneManager.LoadScene("TEMPLE_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m08"))
            {
                SavePrefs();
                SceneManager.LoadScene("TREASURY_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m09"))
            {
                SavePrefs();
                SceneManager.LoadScene("TREASURY_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m10"))
            {
                SavePrefs();
                SceneManager.LoadScene("TREASURY_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m11"))
            {
                SavePrefs();
                SceneManager.LoadScene("TREASURY_LEVEL_4");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe3m12"))
            {
                SavePrefs();
                SceneManager.LoadScene("BOSS_EGYPT");
                cheatString = "";
            }
            // The gotoe4 codes cover the fourth episode's twelve scenes in the same order.
            if (cheatString.Contains("gotoe4m01"))
            {
                SavePrefs();
                SceneManager.LoadScene("BLOCKS_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m02"))
            {
                SavePrefs();
                SceneManager.LoadScene("BLOCKS_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m03"))
            {
                SavePrefs();
                SceneManager.LoadScene("CITY_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m04"))
            {
                SavePrefs();
                SceneManager.LoadScene("CITY_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m05"))
            {
                SavePrefs();
                SceneManager.LoadScene("FACTORY_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m06"))
            {
                SavePrefs();
                SceneManager.LoadScene("FACTORY_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m07"))
            {
                SavePrefs();
                SceneManager.LoadScene("FACTORY_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m08"))
            {
                SavePrefs();
                SceneManager.LoadScene("MILITARY_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m09"))
            {
                SavePrefs();
                SceneManager.LoadScene("MILITARY_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m10"))
            {
                SavePrefs();
                SceneManager.LoadScene("MILITARY_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m11"))
            {
                SavePrefs();
                SceneManager.LoadScene("MILITARY_LEVEL_4");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe4m12"))
            {
                SavePrefs();
                SceneManager.LoadScene("BOSS_INDUSTRIAL");
                cheatString = "";
            }
            // The gotoe5 codes cover the fifth episode, which has eleven scenes ending with
            // BOSS_HELL.
            if (cheatString.Contains("gotoe5m01"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLCASTLE_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m02"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLCASTLE_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m03"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLBASE_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m04"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLBASE_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m05"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLEGYPT_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m06"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLEGYPT_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m07"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLEGYPT_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m08"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLCITY_LEVEL_1");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m09"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLCITY_LEVEL_2");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m10"))
            {
                SavePrefs();
                SceneManager.LoadScene("HELLCITY_LEVEL_3");
                cheatString = "";
            }
            if (cheatString.Contains("gotoe5m11"))
            {
                SavePrefs();
                SceneManager.LoadScene("BOSS_HELL");
                cheatString = "";
            }
        }
    }

    /// <summary>
    /// Each call resets the web to full strength and adds 2 s, so two hits in a row give 4 s of
    /// fading web.
    /// </summary>
    public virtual void ApplySpiderWeb()
    {
        spiderweb.enabled = true;
        spiderweb.intensity = 1f;
        spiderwebTimer = spiderwebTimer + 2;
    }

    /// <summary>
    /// Sets health straight to 10 instead of subtracting, with strong hit effects (intensity 0.2 +
    /// 4.5 = 4.7), a hurt sound, 0.1 s of camera shake and a reset of the summon timer. Nothing
    /// happens while dead, while god is on, or while the GodMode pref is set. Callers must run it
    /// with StartCoroutine.
    /// </summary>
    public virtual IEnumerator ApplyGhostDamage()
    {
        if (!dead && !god && FileBasedPrefs.GetInt("GodMode", 0) == 0)
        {
            shakeTime = true;
            shakeAmount = 0.1f;
            Instantiate(bloodParticle, transform.position, transform.rotation);
            StartCoroutine(mug.playHit(15));
            health = 10;
            bloodscreen.enabled = true;
            contrastenhance.enabled = true;
            contrastenhance.intensity = 0.2f;
            contrastenhance.intensity = contrastenhance.intensity + 4.5f;
            bloodscreen.intensity = 0.2f;
            bloodscreen.intensity = bloodscreen.intensity + 4.5f;
            if (!soundSource.isPlaying)
            {
                soundSource.clip = hurtSound[Random.Range(0, hurtSound.Length)];
                soundSource.Play();
            }
            summonGhost = 0;
            yield return new WaitForSeconds(0.1f);
            shakeTime = false;
            yield return new WaitForSeconds(1.5f);
        }
    }

    /// <summary>
    /// Damage is scaled before the checks: hardcore doubles it, an active curse doubles it, and
    /// perk 9 keeps 80% and drops the fraction. For example, 15 with all three gives 15 × 2 × 2 =
    /// 60, then 48; 7 with only the perk gives 5.
    /// </summary>
    public virtual void ApplyDamage(int damage)
    {
        if (hardcore == 1)
            damage = damage * 2;
        if (SCRIPT_CURSE.curseActive)
            damage = damage * 2;
        if (perkManager.getPerk9Bought() == 1)
            damage = (int)(damage * 0.8f);

        // While dead, with god on or with the GodMode pref set, the hit has no effect at all.
        if (!dead && !god && FileBasedPrefs.GetInt("GodMode", 0) == 0)
        {
            // With the shield active, a hit no larger than the remaining absorb only lowers the
            // absorb and returns before health changes; for example, absorb 30 and damage 12 leave
            // 18. A larger hit drops the shield, and the full damage reaches health.
            if (scriptShield.getActivated())
            {
                if (scriptShield.getAbsorbAmount() > 0)
                {
                    if (damage <= scriptShield.getAbsorbAmount())
                    {
                        scriptShield.setAbsorbAmount(scriptShield.getAbsorbAmount() - damage);
                        if (scriptShield.getAbsorbAmount() <= 0)
                            scriptShield.disableShield();
                        return;
                    }
                    else
                    {
                        scriptShield.disableShield();
                        Instantiate(bloodParticle, transform.position, transform.rotation);
                        StartCoroutine(mug.playHit(damage));
                        bloodscreen.enabled = true;
                        contrastenhance.enabled = true;
                        contrastenhance.intensity = 0.5f;
                        // Effect strength grows by 0.1 per point of damage from a base and is then
                        // capped; for example, 0.5 + 0.1 × 12 = 1.7 becomes 1.5.
                        contrastenhance.intensity = contrastenhance.intensity + 0.1f * damage;
                        if (contrastenhance.intensity > 1.5)
                            contrastenhance.intensity = 1.5f;
                        bloodscreen.intensity = 0.7f;
                        bloodscreen.intensity = bloodscreen.intensity + 0.1f * damage;
                        if (bloodscreen.intensity > 1.5)
                            bloodscreen.intensity = 1.5f;
                        if (!soundSource.isPlaying)
                        {
                            soundSource.clip = hurtSound[Random.Range(0, hurtSound.Length)];
                            soundSource.Play();
                        }
                        summonGhost = 0;
                    }
                }
            }
            else
            {
                Instantiate(bloodParticle, transform.position, transform.rotation);
                StartCoroutine(mug.playHit(damage));
                bloodscreen.enabled = true;
                contrastenhance.enabled = true;
                // For unshielded hits, damage 5 gives contrast 0.7 + 0.5 = 1.2 and blood 0.5 + 0.5
                // = 1.0; damage 20 reaches the caps of 1.5 and 1.
                contrastenhance.intensity = 0.7f;
                contrastenhance.intensity = contrastenhance.intensity + 0.1f * damage;
                if (contrastenhance.intensity > 1.5)
                    contrastenhance.intensity = 1.5f;
                bloodscreen.intensity = 0.5f;
                bloodscreen.intensity = bloodscreen.intensity + 0.1f * damage;
                if (bloodscreen.intensity > 1)
                    bloodscreen.intensity = 1f;
                if (!soundSource.isPlaying)
                {
                    soundSource.clip = hurtSound[Random.Range(0, hurtSound.Length)];
                    soundSource.Play();
                }
                summonGhost = 0;
            }
            // Health may fall below 0 here; the next Update treats any value not above 0 as death.
            health = health - damage;
        }
    }

    /// <summary>
    /// Adds the value to score and one fiftieth of it to experience; for example, 500 gives 500
    /// points and 10 experience. It then shows the gain in yellow and flashes the overlay yellow.
    /// It does not count as an item found.
    /// </summary>
    public virtual void ApplyScore(float scoreValue)
    {
        score = (int)(score + scoreValue);
        currentExp = (currentExp + scoreValue / 50);
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblFoundTreasure") + "(+" + (scoreValue / 50) + "exp).", yellowColor);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Plays the treasure clip at the index the caller supplies, which must be within
    /// treasureSound.
    /// </summary>
    public virtual void PickupTreasure(int treasureType)
    {
        soundSource.PlayOneShot(treasureSound[treasureType]);
    }

    /// <summary>
    /// Health is added without a cap here; 90 of 100 plus 25 holds 115 until the next Update clamps
    /// it to 100.
    /// </summary>
    public virtual void ApplyHealth(int healthValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupHealth") + "(" + healthValue + ").", whiteColor);
        health = health + healthValue;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(pickupSound[1]);
    }

    /// <summary>
    /// Extra life: adds lifeValue to lives, 100 experience and 1000 score, and refills health to
    /// the maximum, with a red flash.
    /// </summary>
    public virtual void ApplyLife(int lifeValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupLife"), redColor);
        lives = lives + lifeValue;
        currentExp = currentExp + 100;
        health = maxHealth;
        score = score + 1000;
        screenOverlay.color = redColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.5f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(lifePickup);
    }

    // Normal upgrade using UP item
    public virtual void ApplyUP(int upValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupUnlockPoint"), redColor);
        // Adds one unlock point and takes 6000 from the score, which ApplyUPAdditional does not.
        unlockPoints++;
        score = score - 6000;
        screenOverlay.color = redColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.5f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(upgradePointSound[Random.Range(0, upgradePointSound.Length)]);
        infoTimer = 2;
    }

    // Unlock point pickup announced through the announcer, without a score cost
    public virtual void ApplyUPAdditional(int upValue)
    {
        itemsFound++;
        announcer.color = redColor;
        announcer.text = LocalizationText.GetText("lblPickupUnlockPoint");
        announcerTimer = 2;
        unlockPoints++;
        screenOverlay.color = redColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.5f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(upgradePointSound[Random.Range(0, upgradePointSound.Length)]);
    }

    /// <summary>
    /// Experience is scaled by the DoubleEXP or HalfEXP pref: 30 becomes 60 with double or 15 with
    /// half. Score rises by ten times the unscaled amount, 300 in this example.
    /// </summary>
    public virtual void AddExp(float exp)
    {
        if (FileBasedPrefs.GetInt("DoubleEXP", 0) == 0 && FileBasedPrefs.GetInt("HalfEXP", 0) == 0)
            currentExp = currentExp + exp;
        if (FileBasedPrefs.GetInt("DoubleEXP", 0) == 1 && FileBasedPrefs.GetInt("HalfEXP", 0) == 0)
            currentExp = currentExp + (exp * 2);
        if (FileBasedPrefs.GetInt("DoubleEXP", 0) == 0 && FileBasedPrefs.GetInt("HalfEXP", 0) == 1)
            currentExp = currentExp + (exp / 2);
        score = (int)(score + exp * 10);
    }

    /// <summary>
    /// Counts the item, re-enables shooting if the pistol was empty, and adds without a cap; Update
    /// clamps the total to pistolAmmoMax on the next frame. The other GiveAmmo methods below follow
    /// the same pattern.
    /// </summary>
    public virtual void GiveAmmoPistol(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupPistolAmmo") + "(" + ammoValue + ").", yellowColor);
        if (pistolAmmo <= 0)
            pistolCanShoot = true;

        pistolAmmo = pistolAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern as the pistol, for flamethrower fuel held as a float.
    /// </summary>
    public virtual void GiveAmmoFuel(int ammoValue)
    {
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupFuel") + "(" + ammoValue + ").", yellowColor);
        itemsFound++;
        if (fuelAmmo <= 0)
            flamethrowerCanShoot = true;

        fuelAmmo = fuelAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern for shotgun shells.
    /// </summary>
    public virtual void GiveAmmoShotgun(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupShotgunAmmo") + "(" + ammoValue + ").", yellowColor);
        if (shotgunAmmo <= 0)
            shotgunCanShoot = true;

        shotgunAmmo = shotgunAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        infoTimer = 2;
    }

    /// <summary>
    /// Same pattern for SMG rounds; smgCanShoot is set when the count was empty.
    /// </summary>
    public virtual void GiveAmmoSMG(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSMGAmmo") + "(" + ammoValue + ").", yellowColor);
        if (smgAmmo <= 0)
            smgCanShoot = true;

        smgAmmo = smgAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Mana pickup: restores spells and the staff when mana was empty, then adds without a cap;
    /// Update clamps the total to maxMana.
    /// </summary>
    public virtual void GiveAmmoWand(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);

        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupMana") + "(" + ammoValue + ").", purpleColor);
        if (!(mana > 0))
        {
            wandCanShoot = true;
            canUseMagic = true;
        }

        mana = mana + ammoValue;
        soundSource.PlayOneShot(pickupSound[1]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern for dynamite.
    /// </summary>
    public virtual void GiveAmmoDynamite(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupDynamite") + "(" + ammoValue + ").", yellowColor);
        if (dynamiteAmmo <= 0)
            dynamiteCanShoot = true;
        dynamiteAmmo = dynamiteAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Sets the shoot flag whether or not the count was empty. It also adds to the crossbow
    /// script's currentAmmo when that value is above 3.
    /// </summary>
    public virtual void GiveAmmoCrossbow(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupArrows") + "(" + ammoValue + ").", yellowColor);
        crossbowAmmo = crossbowAmmo + ammoValue;
        crossbowCanShoot = true;
        if (crossbow.currentAmmo > 3)
            crossbow.currentAmmo = crossbow.currentAmmo + ammoValue;

        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern for railgun cells.
    /// </summary>
    public virtual void GiveAmmoRailgun(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupCells") + "(" + ammoValue + ").", yellowColor);
        if (railgunAmmo <= 0)
            railgunCanShoot = true;
        railgunAmmo = railgunAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern for chain reactor ammo; Update does not clamp this count.
    /// </summary>
    public virtual void GiveAmmoChainReactor(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupReactorAmmo") + "(" + ammoValue + ").", yellowColor);
        if (chainReactorAmmo <= 0)
            chainReactorCanShoot = true;
        chainReactorAmmo = chainReactorAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Same pattern for rockets; this is the place in this class that sets rocketlauncherCanShoot.
    /// </summary>
    public virtual void GiveAmmoRocketLauncher(int ammoValue)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupRocketAmmo") + "(" + ammoValue + ").", yellowColor);
        if (rocketlauncherAmmo <= 0)
            rocketlauncherCanShoot = true;
        rocketlauncherAmmo = rocketlauncherAmmo + ammoValue;
        soundSource.PlayOneShot(pickupSound[2]);
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
    }

    /// <summary>
    /// Key pickups count as items and set the key flag for this level only; Update shows the HUD
    /// icon on its next frame.
    /// </summary>
    public virtual void PickedUpBlueKey()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupBlueKey"), blueColor);
        hasBlueKey = true;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(pickupKeySound);
    }

    public virtual void PickedUpRedKey()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupRedKey"), redColor);
        hasRedKey = true;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(pickupKeySound);
    }

    public virtual void PickedUpYellowKey()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupYellowKey"), yellowColor);
        hasYellowKey = true;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(pickupKeySound);
    }

    public virtual void TeleportSound()
    {
        soundSource.PlayOneShot(teleportSound);
    }

    /// <summary>
    /// Counts the secret, gives 100 experience, and shows a yellow announcement and flash. It then
    /// raises the platform secretsFound stat by one and unlocks an achievement when the new total
    /// is exactly 1, 10, 30 or 50. GOG Galaxy is checked first, and Steam only when Galaxy is off.
    /// </summary>
    public virtual void SecretRevealed()
    {
        secretsFound++;
        soundSource.PlayOneShot(useGruntSound);
        currentExp = currentExp + 100;
        mug.playFoundSecret();
        announcer.color = yellowColor;
        announcer.text = LocalizationText.GetText("lblSecretRevealed");
        screenOverlay.color = yellowColor;
        int a;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(secretSound);
        announcerTimer = 2;
        if (DefineChecker.Instance.GogEnabled == true)
        {
            if (GalaxyManager.Instance != null)
            {
                // The stat is read back after the write, so the achievement thresholds compare
                // against the stored total.
                a = GalaxyManager.Instance.StatsAndAchievements.GetStatInt("secretsFound");
                GalaxyManager.Instance.StatsAndAchievements.SetStatInt("secretsFound", a + 1);
                a = GalaxyManager.Instance.StatsAndAchievements.GetStatInt("secretsFound");
                if (a == 1)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("marcoPolo");
                else if (a == 10)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("ponceDeLeon");
                else if (a == 30)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("magellan");
                else if (a == 50)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("galileo");
            }
        }
        else if (DefineChecker.Instance.SteamEnabled == true && (SteamManager.Instance != null))
        {
            int b = SteamManager.Handler.GetStatInt("secretsFound");
            SteamManager.Handler.SetStatInt("secretsFound", b + 1);
            b = SteamManager.Handler.GetStatInt("secretsFound");
            if (b == 1)
                SteamManager.Handler.SetAchievement("marcoPolo");
            else if (b == 10)
                SteamManager.Handler.SetAchievement("ponceDeLeon");
            else if (b == 30)
                SteamManager.Handler.SetAchievement("magellan");
            else if (b == 50)
                SteamManager.Handler.SetAchievement("galileo");
        }
    }

    public virtual void Trap()
    {
        soundSource.PlayOneShot(trapSound);
    }

    /// <summary>
    /// Shows the level-up text for 2 s, then the number of stat points for 2 more. WaitForSeconds
    /// uses scaled time, so the second message waits while time is stopped.
    /// </summary>
    public virtual IEnumerator LevelUp()
    {
        announcer.color = greenColor;
        announcer.text = LocalizationText.GetText("lblLevelUp");
        announcerTimer = 2;
        yield return new WaitForSeconds(2);
        announcer.text = LocalizationText.GetText("lblStatPointsAnnounce") + " " + statPoints;
        announcerTimer = 2;
    }

    /// <summary>
    /// Weapon pickups share one pattern: count the item, show a yellow message, play the face
    /// animation, set the ownership flag, flash green and play the weapon sound.
    /// </summary>
    public virtual void PickupPistol()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupPistol"), yellowColor);
        mug.playFoundWeapon();
        gotPistol = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupSMG()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSMG"), yellowColor);
        mug.playFoundWeapon();
        gotSMG = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    /// <summary>
    /// Also called by the turret trigger after it picks up a deployed minigun.
    /// </summary>
    public virtual void PickupMinigun(bool oneLiner)
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupMinigun"), yellowColor);
        mug.playFoundWeapon();
        gotMinigun = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupFlamethrower()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupFlamethrower"), yellowColor);
        mug.playFoundWeapon();
        gotFlamethrower = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupShotgun()
    {
        gotShotgun = 1;
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupShotgun"), yellowColor);
        mug.playFoundWeapon();
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupSuperShotgun()
    {
        gotSuperShotgun = 1;
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSSG"), yellowColor);
        mug.playFoundWeapon();
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupWand()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupStaff"), yellowColor);
        mug.playFoundWeapon();
        gotWand = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupDynamite()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupDynamite"), yellowColor);
        mug.playFoundWeapon();
        gotDynamite = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupCrossbow()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupCrossbow"), yellowColor);
        mug.playFoundWeapon();
        gotCrossbow = 1;
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupRailgun()
    {
        gotRailgun = 1;
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupRailgun"), yellowColor);
        mug.playFoundWeapon();
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupChainReactor()
    {
        gotChainReactor = 1;
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupChainReactor"), yellowColor);
        mug.playFoundWeapon();
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    public virtual void PickupRocketLauncher()
    {
        gotRocketLauncher = 1;
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupRocketLauncher"), yellowColor);
        mug.playFoundWeapon();
        screenOverlay.color = greenColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(weaponPickup);
    }

    /// <summary>
    /// Spell pickups make the spell available and write that to its pref at once, without waiting
    /// for SavePrefs. The message colour varies per spell, but the flash is yellow for all eight.
    /// </summary>
    public virtual void Spell1Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell1"), redColor);
        announcer.color = redColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell1");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell1 = 1;
        FileBasedPrefs.SetInt("AvailableSpell1", availableSpell1);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell2Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell2"), greenColor);
        announcer.color = greenColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell2");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell2 = 1;
        FileBasedPrefs.SetInt("AvailableSpell2", availableSpell2);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell3Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell3"), blueColor);
        announcer.color = blueColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell3");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell3 = 1;
        FileBasedPrefs.SetInt("AvailableSpell3", availableSpell3);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell4Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell4"), yellowColor);
        announcer.color = yellowColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell4");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell4 = 1;
        FileBasedPrefs.SetInt("AvailableSpell4", availableSpell4);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell5Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell5"), blueColor);
        announcer.color = blueColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell5");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell5 = 1;
        FileBasedPrefs.SetInt("AvailableSpell5", availableSpell5);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell6Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell6"), blueColor);
        announcer.color = blueColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell6");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell6 = 1;
        FileBasedPrefs.SetInt("AvailableSpell6", availableSpell6);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell7Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell7"), blueColor);
        announcer.color = blueColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell7");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell7 = 1;
        FileBasedPrefs.SetInt("AvailableSpell7", availableSpell7);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    public virtual void Spell8Pickup()
    {
        itemsFound++;
        GameObject tempuText = Instantiate(info);
        tempuText.transform.SetParent(infoBox.transform, false);
        ((SCRIPT_UI_INFO)tempuText.GetComponent(typeof(SCRIPT_UI_INFO))).createMessage(LocalizationText.GetText("lblPickupSpell8"), purpleColor);
        announcer.color = purpleColor;
        announcer.text = LocalizationText.GetText("lblPickupSpell8");
        announcerTimer = 2;
        mug.playFoundWeapon();
        availableSpell8 = 1;
        FileBasedPrefs.SetInt("AvailableSpell8", availableSpell8);
        screenOverlay.color = yellowColor;
        Color overlayColor = screenOverlay.color;
        overlayColor.a = 0.3f;
        screenOverlay.color = overlayColor;
        soundSource.PlayOneShot(spellPickup);
    }

    /// <summary>
    /// Plays a grunt and restarts the 2 s announcer timer in the normal colour; it does not change
    /// the announcer text.
    /// </summary>
    public virtual void DoorLocked(int color)
    {
        soundSource.PlayOneShot(useGruntSound);
        announcer.color = normalColor;
        announcerTimer = 2;
    }

    public virtual void DoorOpened()
    {
        soundSource.PlayOneShot(doorSound);
    }

    /// <summary>
    /// Platform, switch and tentacle notices each play the notification sound and keep the
    /// announcer up for 2 s.
    /// </summary>
    public virtual void PlatformUsed()
    {
        soundSource.PlayOneShot(notifSound);
        announcer.color = normalColor;
        announcer.text = LocalizationText.GetText("lblAnnouncementPillarLowered");
        announcerTimer = 2;
    }

    public virtual void SwitchUsed()
    {
        soundSource.PlayOneShot(notifSound);
        announcer.color = normalColor;
        announcerTimer = 2;
    }

    /// <summary>
    /// Shows how many switches remain, or the sequence-complete text when the count is 0 or less.
    /// </summary>
    public virtual void SwitchWithManySwitches(int switchesToGo)
    {
        soundSource.PlayOneShot(notifSound);
        announcer.color = normalColor;
        if (switchesToGo > 0)
            announcer.text = LocalizationText.GetText("lblAnnouncementLeftSwitches") + " " + switchesToGo;
        else
            announcer.text = LocalizationText.GetText("lblSequenceComplete");
        announcerTimer = 2;
    }

    public virtual void TentacleKilled(int tentaclesToKill)
    {
        soundSource.PlayOneShot(notifSound);
        announcer.color = redColor;
        announcer.text = LocalizationText.GetText("lblAnnouncementTentaclesLeft") + " " + tentaclesToKill;
        announcerTimer = 2;
    }
    /// <summary>
    /// Runs every physics step while the player is inside a trigger. The station prompt is
    /// rewritten and its 2 s timer refreshed, so it stays up while inside and clears about 2 s
    /// after leaving. Pressing Use opens that station's menu and selects its first option.
    /// </summary>
    public virtual void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Upgrades")
        {
            announcer.color = normalColor;
            announcer.text = LocalizationText.GetText("lblAnnouncementUpgradesStation");
            announcerTimer = 2;
            if (hardInput.GetKeyDown("Use") && !dead && !paused && !levelComplete)
            {
                upgradesManager.setUpgradesOpened(true);
                announcer.text = "";
                EventSystem.current.SetSelectedGameObject(upgradeFirstOption);
            }
        }
        if (col.gameObject.tag == "Roadmap")
        {
            announcer.color = normalColor;
            announcer.text = LocalizationText.GetText("lblAnnouncementRoadmapStation");
            announcerTimer = 2;
            if (hardInput.GetKeyDown("Use") && !dead && !paused && !levelComplete)
            {
                roadmapManager.setRoadmapOpened(true);
                announcer.text = "";
                EventSystem.current.SetSelectedGameObject(roadmapFirstOption);
            }
        }
        if (col.gameObject.tag == "Spells")
        {
            announcer.color = normalColor;
            announcer.text = LocalizationText.GetText("lblAnnouncementSpellsStation");
            announcerTimer = 2;
            // The Spells and Stats stations also refuse to open while entering.
            if (!entering && hardInput.GetKeyDown("Use") && !paused && !dead && !levelComplete)
            {
                spellsManager.setSpellsOpened(true);
                announcer.text = "";
                EventSystem.current.SetSelectedGameObject(spellsFirstOption);
            }
        }
        if (col.gameObject.tag == "Stats")
        {
            announcer.color = normalColor;
            announcer.text = LocalizationText.GetText("lblAnnouncementStatsStation");
            announcerTimer = 2;
            if (!entering && hardInput.GetKeyDown("Use") && !paused && !dead && !levelComplete)
            {
                statsOpened = true;
                announcer.text = "";
                EventSystem.current.SetSelectedGameObject(statsFirstOption);
            }
        }
        if (col.gameObject.tag == "Turret")
        {
            announcer.color = normalColor;
            announcer.text = LocalizationText.GetText("lblAnnouncementPickupTurret");
            announcerTimer = 2;
            if (hardInput.GetKeyDown("Use") && !dead && !paused && !levelComplete)
            {
                // Picking up a turret destroys it through SendMessage and clears DeployedMinigun,
                // so the next level does not restore it. It then selects weapon slot 7 and runs
                // the normal minigun pickup.
                col.transform.SendMessage("destroyOnPickup");
                FileBasedPrefs.SetInt("DeployedMinigun", 0);
                gotMinigun = 1;
                SCRIPT_WEAPON_SWITCH.selectedWeapon = 7;
                PickupMinigun(false);
            }
        }
    }

    /// <summary>
    /// Writes the run state to FileBasedPrefs: perks, upgrades, spells, score, lives, stats,
    /// ammunition, experience, ownership, the active weapon and the run toggle. Nothing is written
    /// in endless or single-stage play.
    /// </summary>
    public virtual void SavePrefs()
    {
        if (endless == 1 || FileBasedPrefs.GetInt("SingleStage", 0) == 1)
            return;

        FileBasedPrefs.SetFloat("SummonGhost", summonGhost);
        // SavedGame at 1 marks that a saved run exists; OnSceneLoaded can set it back to 0 when a
        // level loads with no lives left.
        FileBasedPrefs.SetInt("SavedGame", 1);
        // Unlock points for the perks
        FileBasedPrefs.SetInt("UnlockPoints", unlockPoints);
        // Points gained in single campaign
        FileBasedPrefs.SetInt("UnlockPointsTotal", FileBasedPrefs.GetInt("UnlockPointsTotal", 0) + 1);
        // Perks
        FileBasedPrefs.SetInt("PerkPoint", perkManager.perkPoint);
        FileBasedPrefs.SetInt("Perk_MeleeMaster", perkManager.getPerk1Bought());
        FileBasedPrefs.SetInt("Perk_TreasureHunter", perkManager.getPerk2Bought());
        FileBasedPrefs.SetInt("Perk_QuickHealer", perkManager.getPerk3Bought());
        FileBasedPrefs.SetInt("Perk_Student", perkManager.getPerk4Bought());
        FileBasedPrefs.SetInt("Perk_ShotgunExpert", perkManager.getPerk5Bought());
        FileBasedPrefs.SetInt("Perk_Pyromaniac", perkManager.getPerk6Bought());
        FileBasedPrefs.SetInt("Perk_LeadCollector", perkManager.getPerk7Bought());
        FileBasedPrefs.SetInt("Perk_Ghost", perkManager.getPerk8Bought());
        FileBasedPrefs.SetInt("Perk_Vitality", perkManager.getPerk9Bought());
        FileBasedPrefs.SetInt("Perk_MagicPotential", perkManager.getPerk10Bought());
        FileBasedPrefs.SetInt("Perk_SoulStealer", perkManager.getPerk11Bought());
        FileBasedPrefs.SetInt("Perk_Sprinter", perkManager.getPerk12Bought());
        // Upgrades
        FileBasedPrefs.SetInt("AxeUpgrade", upgradesManager.getAxeUpgrade());
        FileBasedPrefs.SetInt("StaffUpgrade", upgradesManager.getStaffUpgrade());
        FileBasedPrefs.SetInt("PistolUpgrade", upgradesManager.getPistolUpgrade());
        FileBasedPrefs.SetInt("ShotgunUpgrade", upgradesManager.getShotgunUpgrade());
        FileBasedPrefs.SetInt("SuperShotgunUpgrade", upgradesManager.getSuperShotgunUpgrade());
        FileBasedPrefs.SetInt("SmgUpgrade", upgradesManager.getSmgUpgrade());
        FileBasedPrefs.SetInt("MinigunUpgrade", upgradesManager.getMinigunUpgrade());
        FileBasedPrefs.SetInt("DynamiteUpgrade", upgradesManager.getDynamiteUpgrade());
        FileBasedPrefs.SetInt("RocketLauncherUpgrade", upgradesManager.getRocketLauncherUpgrade());
        FileBasedPrefs.SetInt("CrossbowUpgrade", upgradesManager.getCrossbowUpgrade());
        FileBasedPrefs.SetInt("FlamerUpgrade", upgradesManager.getFlamerUpgrade());
        FileBasedPrefs.SetInt("LaserUpgrade", upgradesManager.getLaserUpgrade());
        // Acquired spells
        FileBasedPrefs.SetInt("HasSpell1", hasSpell1);
        FileBasedPrefs.SetInt("HasSpell2", hasSpell2);
        FileBasedPrefs.SetInt("HasSpell3", hasSpell3);
        FileBasedPrefs.SetInt("HasSpell4", hasSpell4);
        FileBasedPrefs.SetInt("HasSpell5", hasSpell5);
        FileBasedPrefs.SetInt("HasSpell6", hasSpell6);
        FileBasedPrefs.SetInt("HasSpell7", hasSpell7);
        FileBasedPrefs.SetInt("HasSpell8", hasSpell8);
        // Score
        FileBasedPrefs.SetInt("Score", score);
        // Lives
        FileBasedPrefs.SetInt("Lives", lives);

        // Float values are cut to ints here, so health 37.8 is saved as 37. Fuel, mana drain and
        // current experience keep their fractions through SetFloat.
        FileBasedPrefs.SetInt("Health", (int)health);
        FileBasedPrefs.SetInt("MaxHealth", (int)maxHealth);
        FileBasedPrefs.SetFloat("ManaDrain", manaDrain);
        FileBasedPrefs.SetInt("Mana", (int)mana);
        FileBasedPrefs.SetInt("MaxMana", (int)maxMana);
        FileBasedPrefs.SetInt("Strength", strength);
        FileBasedPrefs.SetInt("Vitality", vitality);
        FileBasedPrefs.SetInt("Wisdom", wisdom);
        FileBasedPrefs.SetInt("Capacity", capacity);
        FileBasedPrefs.SetInt("PistolAmmo", pistolAmmo);
        FileBasedPrefs.SetInt("MaxPistolAmmo", pistolAmmoMax);
        FileBasedPrefs.SetInt("SMGAmmo", smgAmmo);
        FileBasedPrefs.SetInt("MaxSMGAmmo", smgAmmoMax);
        FileBasedPrefs.SetFloat("FuelAmmo", fuelAmmo);
        FileBasedPrefs.SetFloat("MaxFuelAmmo", fuelAmmoMax);
        FileBasedPrefs.SetInt("ShotgunAmmo", shotgunAmmo);
        FileBasedPrefs.SetInt("MaxShotgunAmmo", shotgunAmmoMax);
        FileBasedPrefs.SetInt("DynamiteAmmo", dynamiteAmmo);
        FileBasedPrefs.SetInt("MaxDynamiteAmmo", dynamiteAmmoMax);
        FileBasedPrefs.SetInt("railgunAmmo", railgunAmmo);
        FileBasedPrefs.SetInt("MaxRailgunAmmo", railgunAmmoMax);
        FileBasedPrefs.SetInt("crossbowAmmo", crossbowAmmo);
        FileBasedPrefs.SetInt("MaxCrossbowAmmo", crossbowAmmoMax);
        FileBasedPrefs.SetInt("RocketLauncherAmmo", rocketlauncherAmmo);
        FileBasedPrefs.SetInt("MaxRocketLauncherAmmo", rocketlauncherAmmoMax);
        FileBasedPrefs.SetInt("ChainReactorAmmo", chainReactorAmmo);
        FileBasedPrefs.SetInt("MaxChainReactorAmmo", chainReactorAmmoMax);
        FileBasedPrefs.SetFloat("CurrentEXP", currentExp);
        FileBasedPrefs.SetInt("MaxEXP", (int)maxExp);
        FileBasedPrefs.SetInt("CharLevel", level);
        FileBasedPrefs.SetInt("StatPoints", statPoints);
        FileBasedPrefs.SetInt("GotPistol", gotPistol);
        FileBasedPrefs.SetInt("GotShotgun", gotShotgun);
        FileBasedPrefs.SetInt("GotSMG", gotSMG);
        FileBasedPrefs.SetInt("GotMinigun", gotMinigun);
        FileBasedPrefs.SetInt("GotFlamethrower", gotFlamethrower);
        FileBasedPrefs.SetInt("GotRocketLauncher", gotRocketLauncher);
        FileBasedPrefs.SetInt("GotDynamite", gotDynamite);
        FileBasedPrefs.SetInt("GotCrossbow", gotCrossbow);
        FileBasedPrefs.SetInt("GotWand", gotWand);
        FileBasedPrefs.SetInt("GotSuperShotgun", gotSuperShotgun);
        FileBasedPrefs.SetInt("GotRailgun", gotRailgun);
        FileBasedPrefs.SetInt("GotChainReactor", gotChainReactor);
        // Stores the selected weapon slot, read from the switcher's static field.
        FileBasedPrefs.SetInt("Active Weapon", SCRIPT_WEAPON_SWITCH.selectedWeapon);

        if (playerMovement.run)
            FileBasedPrefs.SetInt("AlwaysRunToggle", 1);
        else
            FileBasedPrefs.SetInt("AlwaysRunToggle", 0);
    }
    /// <summary>
    /// Outside the hub, it marks the level complete, plays intermission music, shows kills, items
    /// and secrets, and saves; Update then waits for a key before loading the next level. In the
    /// hub, it saves and loads the next level at once.
    /// </summary>
    public virtual void Intermission()
    {
        if (!SceneManager.GetActiveScene().name.Equals("SCENE_HUB"))
        {
            levelComplete = true;
            musicManager.playIntermission();
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            playerFootsteps.enabled = false;
            announcer.text = "";
            weapons.SetActive(false);
            intermissionUI.SetActive(true);
            killsUI.text = LocalizationText.GetText("lblIntermissionKills") + " " + kills;
            itemsUI.text = LocalizationText.GetText("lblIntermissionItems") + " " + itemsFound;
            secretsUI.text = LocalizationText.GetText("lblIntermissionSecrets") + " " + secretsFound + "/" + maxSecretsFound;
            SavePrefs();
        }
        else
        {
            levelComplete = true;
            playerMovement.enabled = false;
            mouseLook.enabled = false;
            playerFootsteps.enabled = false;
            announcer.text = "";
            weapons.SetActive(false);
            SavePrefs();
            stageManager.loadNextLevel();
        }
    }

    /// <summary>
    /// Death sequence, started once by Update. It sets full blood effects and a 5 s death message,
    /// and plays the death sound and camera animation. With no lives left in campaign, it shows the
    /// no-more-lives screen and may raise the highscore; endless shows that screen on any death.
    /// After 1 s of scaled time, it opens the pause menu.
    /// </summary>
    public virtual IEnumerator DeathFunction()
    {
        musicManager.playNoMoreLives();
        mug.playDeath();
        btnResume.interactable = false;
        playerFootsteps.enabled = false;
        footstepsSource.Stop();
        playerMovement.enabled = false;
        mouseLook.enabled = false;
        weapons.SetActive(false);
        bloodscreen.enabled = true;
        contrastenhance.enabled = true;
        contrastenhance.intensity = 1f;
        bloodscreen.intensity = 1f;
        announcer.color = normalColor;
        announcer.text = LocalizationText.GetText("lblDeath");
        announcerTimer = 5;
        if (lives > 0)
        {
            health = 0;
            usingAnnouncer = true;
            soundSource.clip = deathSound[Random.Range(0, deathSound.Length)];
            soundSource.Play();
            ((Animation)Camera.main.GetComponent(typeof(Animation))).Play("death");
        }
        if (lives < 1 && endless == 0)
        {
            health = 0;
            soundSource.clip = deathSound[Random.Range(0, deathSound.Length)];
            soundSource.Play();
            ((Animation)Camera.main.GetComponent(typeof(Animation))).Play("death");
            btnBackToHub.interactable = false;
            NoMoreLives = true;
            NoMoreLivesScreen.SetActive(true);
            // The stored value adds 12000 per unlock point. For example, 5000 score and 2 points
            // store 29000.
            if (score + (unlockPoints * 12000) > FileBasedPrefs.GetInt("Highscore", 0))
                FileBasedPrefs.SetInt("Highscore", score + (unlockPoints * 12000));
        }
        else if (endless == 1)
        {
            if (DefineChecker.Instance.GogEnabled == true)
            {
                if (GalaxyManager.Instance != null)
                {

                }
            }
            else if (DefineChecker.Instance.SteamEnabled == true && (SteamManager.Instance != null))
            {

            }
            health = 0;
            soundSource.clip = deathSound[Random.Range(0, deathSound.Length)];
            soundSource.Play();
            ((Animation)Camera.main.GetComponent(typeof(Animation))).Play("death");
            btnBackToHub.interactable = false;
            NoMoreLives = true;
            NoMoreLivesScreen.SetActive(true);
        }
        // In endless mode, progress is not saved
        if (endless == 0)
        {
            // Health and mana are stored at their maximums, so the next campaign load starts with
            // full bars.
            FileBasedPrefs.SetInt("Lives", lives);
            FileBasedPrefs.SetInt("Health", (int)maxHealth);
            FileBasedPrefs.SetInt("Mana", (int)maxMana);
        }
        yield return new WaitForSeconds(1f);
        // Pausing here brings up the pause window, where Resume has already been disabled.
        paused = true;
        EventSystem.current.SetSelectedGameObject(menuFirstOption);
    }

    /// <summary>
    /// Only clears the flag; Update restores time and the cursor lock on its next frame.
    /// </summary>
    public virtual void Unpause()
    {
        paused = false;
    }

    /// <summary>
    /// Restart needs a life left or unlimited lives. With limited lives outside single-stage play,
    /// it spends one and saves the count (2 lives become 1), then restores time and restarts the
    /// level.
    /// </summary>
    public virtual void TryAgain()
    {
        if (lives > 0 || FileBasedPrefs.GetInt("UnlimitedLives", 0) == 1)
        {
            if (unlimitedLives == 0 && FileBasedPrefs.GetInt("SingleStage", 0) == 0)
            {
                lives--;
                FileBasedPrefs.SetInt("Lives", lives);
            }
            Time.timeScale = 1f;
            stageManager.restartLevel();
        }
    }

    public virtual void DisplayWarning()
    {
        warning.enabled = true;
    }

    public virtual void HideWarning()
    {
        warning.enabled = false;
    }

    /// <summary>
    /// Closing options clears the type so Update opens no window, and returns the selection to the
    /// pause menu.
    /// </summary>
    public virtual void ExitSettings()
    {
        settingsOpened = false;
        settingsType = "";
        EventSystem.current.SetSelectedGameObject(menuFirstOption);
    }

    /// <summary>
    /// Each Enter method sets the flag and type that Update reads to show the matching window, and
    /// selects that window's first control.
    /// </summary>
    public virtual void EnterGraphicSettings()
    {
        settingsOpened = true;
        settingsType = "Graphics";
        EventSystem.current.SetSelectedGameObject(graphicsFirstOption);
    }

    public virtual void EnterAudioSettings()
    {
        settingsOpened = true;
        settingsType = "Audio";
        EventSystem.current.SetSelectedGameObject(audioFirstOption);
    }

    public virtual void EnterPreferences()
    {
        settingsOpened = true;
        settingsType = "Preferences";
        EventSystem.current.SetSelectedGameObject(miscFirstOption);
    }

    public virtual void EnterControls()
    {
        settingsOpened = true;
        settingsType = "Controls";
        EventSystem.current.SetSelectedGameObject(controlsFirstOption);
    }

    /// <summary>
    /// Ignored during entry or completion. Stores the destination and swaps the pause window for
    /// the confirmation window. For HUB, the life-cost warning appears only when lives are limited.
    /// </summary>
    public virtual void ShowConfirmExit(string levelName)
    {
        if (entering || levelComplete)
            return;

        exitType = levelName;
        pauseWindow.SetActive(false);
        windowConfirmExit.SetActive(true);
        EventSystem.current.SetSelectedGameObject(confirmExitFirstOption);
        string a;
        a = exitType;
        if (a == "MENU")
            levelCostWarning.SetActive(false);
        else if (a == "HUB")
            if (FileBasedPrefs.GetInt("UnlimitedLives", 0) == 0)
                levelCostWarning.SetActive(true);
            else
                levelCostWarning.SetActive(false);
    }

    /// <summary>
    /// Returns from the confirmation window to the pause window with its first option selected;
    /// ignored during entry or completion.
    /// </summary>
    public virtual void CancelConfirmExit()
    {
        if (entering || levelComplete)
            return;

        windowConfirmExit.SetActive(false);
        pauseWindow.SetActive(true);
        EventSystem.current.SetSelectedGameObject(menuFirstOption);
    }

    /// <summary>
    /// MENU restores time, clears endless mode, saves only when leaving from the hub, and loads the
    /// main menu. HUB works only from a normal level: with limited lives and none left it does
    /// nothing. Otherwise it spends a life (except in single-stage play), saves the count and loads
    /// the hub.
    /// </summary>
    public virtual void ConfirmExit()
    {
        if (entering || levelComplete)
            return;

        string a;
        a = exitType;
        if (a == "MENU")
        {
            Time.timeScale = 1f;
            FileBasedPrefs.SetInt("Endless", 0);
            if (SceneManager.GetActiveScene().name.Equals("SCENE_HUB"))
                SavePrefs();
            stageManager.loadMainMenu();
        }
        else if (a == "HUB")
        {
            Time.timeScale = 1f;
            if (!SceneManager.GetActiveScene().name.Equals("SCENE_HUB"))
                if (!SceneManager.GetActiveScene().name.Equals("SCENE_INTRO"))
                {
                    if (lives < 1 && unlimitedLives == 0)
                        return;
                    if (unlimitedLives == 0 && FileBasedPrefs.GetInt("SingleStage", 0) == 0)
                    {
                        lives--;
                        FileBasedPrefs.SetInt("Lives", lives);
                    }
                    stageManager.loadHUB();
                }
        }
    }

    public virtual void ExitToHUB()
    {
    }

    /// <summary>
    /// Sets the stats window's description for the highlighted stat; NoStatDesc clears it.
    /// </summary>
    public virtual void SelectedStrength()
    {
        statDescriptionText.text = LocalizationText.GetText("lblStatStrengthDesc");
    }

    public virtual void SelectedVitality()
    {
        statDescriptionText.text = LocalizationText.GetText("lblStatVitalityDesc");
    }

    public virtual void SelectedSpirit()
    {
        statDescriptionText.text = LocalizationText.GetText("lblStatSpiritDesc");
    }

    public virtual void SelectedCapacity()
    {
        statDescriptionText.text = LocalizationText.GetText("lblStatCapacityDesc");
    }

    public virtual void NoStatDesc()
    {
        statDescriptionText.text = "";
    }

    /// <summary>
    /// The click plays even without points. A stat rises only while statPoints is above 0, and each
    /// rise uses one point.
    /// </summary>
    public virtual void StrengthAdd()
    {
        soundSource.PlayOneShot(clickAudio);
        if (statPoints > 0)
        {
            strength++;
            statPoints--;
        }
    }

    /// <summary>
    /// Vitality also adds 10 to both current and max health, so 100 of 100 becomes 110 of 110.
    /// </summary>
    public virtual void VitalityAdd()
    {
        soundSource.PlayOneShot(clickAudio);
        if (statPoints > 0)
        {
            vitality++;
            health = health + 10f;
            maxHealth = maxHealth + 10f;
            statPoints--;
        }
    }

    /// <summary>
    /// A wisdom point lowers mana drain from 0.3 to 0.29 and raises current and max mana by 5.
    /// </summary>
    public virtual void SpiritAdd()
    {
        soundSource.PlayOneShot(clickAudio);
        if (statPoints > 0)
        {
            wisdom++;
            manaDrain -= 0.01f;
            mana = mana + 5f;
            maxMana = maxMana + 5f;
            statPoints--;
        }
    }

    /// <summary>
    /// A capacity point raises each ammo cap by a fixed step: pistol 50 becomes 55, SMG 90 becomes
    /// 110, fuel 75 becomes 85, and so on. Current counts are unchanged.
    /// </summary>
    public virtual void CapacityAdd()
    {
        soundSource.PlayOneShot(clickAudio);
        if (statPoints > 0)
        {
            capacity++;
            pistolAmmoMax += 5;
            rocketlauncherAmmoMax += 2;
            smgAmmoMax += 20;
            shotgunAmmoMax += 5;
            dynamiteAmmoMax += 1;
            crossbowAmmoMax += 2;
            railgunAmmoMax += 10;
            fuelAmmoMax += 10;
            statPoints--;
        }
    }

    // Summon the ghost
    public virtual void SummonTheGhost()
    {
        summonGhost = 0;
        // Picks a random point up to 30 units from (0, 1.5, 0) in world space, then the nearest
        // NavMesh point within 10 units on any area. If none is found, the ghost appears at the
        // world origin.
        Vector3 randomDirection = new Vector3(0.0f, 1.5f, 0.0f) + Random.insideUnitSphere * 30;
        NavMeshHit hit;
        hit = new NavMeshHit();
        Vector3 finalPosition = Vector3.zero;
        if (NavMesh.SamplePosition(randomDirection, out hit, 10, -1))
            finalPosition = hit.position;
        Instantiate(ghost, finalPosition, Quaternion.identity);
        summonedGhost = false;
    }

    /// <summary>
    /// Closes pause, options and all station menus in one call; Update restores time and the cursor
    /// lock on its next frame.
    /// </summary>
    public virtual void ExitMenus()
    {
        paused = false;
        settingsOpened = false;
        roadmapManager.setRoadmapOpened(false);
        upgradesManager.setUpgradesOpened(false);
        spellsManager.setSpellsOpened(false);
        statsOpened = false;
    }

    /// <summary>
    /// These adders do not clamp. Update caps health and mana at their maximums, but addMaxHealth
    /// and addMaxMana have no upper limit in this class.
    /// </summary>
    public virtual void addHealth(int amount)
    {
        health = health + amount;
    }

    public virtual void addMaxHealth(int amount)
    {
        maxHealth = maxHealth + amount;
    }

    public virtual void addMana(int amount)
    {
        mana = mana + amount;
    }

    public virtual void addMaxMana(int amount)
    {
        maxMana = maxMana + amount;
    }

    /// <summary>
    /// Losing focus outside the entry screen closes every menu, pauses and frees the cursor.
    /// Regaining focus changes nothing, so the player resumes by hand. Update also calls this while
    /// the platform overlay is open.
    /// </summary>
    public virtual void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus && !entering)
        {
            settingsOpened = false;
            roadmapManager.setRoadmapOpened(false);
            upgradesManager.setUpgradesOpened(false);
            spellsManager.setSpellsOpened(false);
            statsOpened = false;
            paused = true;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    /// <summary>
    /// Maps the CurrentLanguage pref index 0 to 7 onto language codes; any other value leaves the
    /// current language as it is.
    /// </summary>
    public virtual void setLanguage()
    {
        int a = FileBasedPrefs.GetInt("CurrentLanguage", 0);
        if (a == 0)
            LocalizationText.SetLanguage("EN");
        if (a == 1)
            LocalizationText.SetLanguage("PL");
        if (a == 2)
            LocalizationText.SetLanguage("DE");
        if (a == 3)
            LocalizationText.SetLanguage("FR");
        if (a == 4)
            LocalizationText.SetLanguage("ES");
        if (a == 5)
            LocalizationText.SetLanguage("RU");
        if (a == 6)
            LocalizationText.SetLanguage("ZH");
        if (a == 7)
            LocalizationText.SetLanguage("BR-PT");
    }
}
