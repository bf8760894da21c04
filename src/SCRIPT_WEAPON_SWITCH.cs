/*
 * Switches the player between fourteen weapon objects using the static index selectedWeapon, and
 * keeps the weapon-bar HUD in step with it. Init restores the index from the "Active Weapon"
 * preference. Update reads the next, previous and direct-slot bindings, moves the index, then
 * calls setSelectedWeapon, which recolours and resizes the HUD icons and enables the matching
 * weapon object and crosshair. switchWeaponForward and switchWeaponBackward step the index past
 * weapons whose SCRIPT_PLAYER_SYSTEM ownership flag is not 1. PickWeaponFromBinding and
 * SelectWeaponFromBinding turn a direct key press into a selection. Update also times the bar and
 * refreshes upgrade sprites and icon visibility every frame.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds the weapon objects, HUD references and selection state, all keyed by one weapon numbering:
/// 0 dagger, 1 axe, 2 pistol, 3 wand, 4 shotgun, 5 super shotgun, 6 SMG, 7 minigun, 8 dynamite, 9
/// rocket launcher, 10 crossbow, 11 flamethrower, 12 railgun, 13 reactor. weaponImages,
/// pickedWeaponToSelect, previouslySelectedWeaponFromBinding, hasAmmo and the activation chains
/// must all agree on it. Init is not a Unity message, so it runs only when another script calls it.
/// </summary>
[System.Serializable]
public class SCRIPT_WEAPON_SWITCH : MonoBehaviour
{
	/// <summary>
	/// Weapon objects toggled by the activation chains in Init and setSelectedWeapon. Each branch
	/// that runs enables one of these and disables the other thirteen, so adding a weapon means a
	/// field here plus a line in every branch of both chains. The declaration order is not the
	/// index order; for example, the wand is index 3 and dynamite is index 8.
	/// </summary>
	public GameObject axe;
    public GameObject dagger;
    public GameObject pistol;
    public GameObject shotgun;
    public GameObject superShotgun;
    public GameObject smg;
    public GameObject minigun;
    public GameObject rocketlauncher;
    public GameObject wand;
    public GameObject dynamite;
    public GameObject crossbow;
    public GameObject flamethrower;
    public GameObject railgun;
    public GameObject reactor;
    /// <summary>
    /// Crosshair image. The activation chains swap its sprite, and Update sets its enabled flag
    /// from the "Crosshair" preference.
    /// </summary>
    public UnityEngine.UI.Image crosshairHUD;
    /// <summary>
    /// Crosshair sprites, chosen by weapon index: dagger and axe use 9, pistol 0, wand 1, shotgun
    /// 2, SMG and minigun 4, super shotgun and flamethrower 7, dynamite 10, rocket launcher 11,
    /// crossbow 6, and railgun and reactor 5. Entries 3 and 8 are not read in this script, but the
    /// array needs at least twelve entries for entry 11 to exist.
    /// </summary>
    public Sprite[] crosshair;
    /// <summary>
    /// Index of the weapon in hand, from 0 to 13 once a switch has settled. Being public and
    /// static, it is a single value shared by all instances, any script can read or write it, and
    /// it keeps its value across scene loads for the life of the process. During a next or previous
    /// switch it briefly holds an out-of-range value such as 14 or -1, until switchWeaponForward or
    /// switchWeaponBackward brings it back into range.
    /// </summary>
    [System.NonSerialized]
    public static int selectedWeapon = new int();
    /// <summary>
    /// HUD icons, one per weapon index. setSelectedWeapon loops over this array's own length and
    /// passes each position to hasAmmo, so position i must be the icon for weapon i. Update reads
    /// positions 1 to 13 by fixed index, so the array needs at least fourteen entries.
    /// </summary>
    public UnityEngine.UI.Image[] weaponImages;
    /// <summary>
    /// Upgrade icon sprites, chosen in Update by upgrade level (level 1 / level 2): axe 0/1, pistol
    /// 3/2, shotgun 4/5, super shotgun 6/7, SMG 8/9, rocket launcher 10/11, dynamite 12/13, railgun
    /// 14/15, minigun 16/17, flamethrower 18/19, crossbow 23/24, wand 26/25. Entries 20 to 22 are
    /// not read in this script.
    /// </summary>
    public Sprite[] weaponSprites;
    /// <summary>
    /// Seconds the weapon bar stays visible. Each switch sets it to 1, and Update counts it down by
    /// frame time. At 60 frames per second the bar therefore stays up for roughly 60 frames, then
    /// the timer is clamped to 0 and the bar hidden.
    /// </summary>
    public float visibilityTimer = new float();
    /// <summary>
    /// Parent object of the weapon icons. Update shows it only while visibilityTimer is positive.
    /// </summary>
    public GameObject weaponBar;
    /// <summary>
    /// One flag per weapon index, raised by a direct-slot key press in the current frame. Update
    /// recreates the array when any slot key goes down and sets the flag for a pressed key whose
    /// weapon may be chosen. SelectWeaponFromBinding wipes it again after a switch.
    /// </summary>
    public bool[] pickedWeaponToSelect = new bool[14];
    /// <summary>
    /// Marks the indices already switched to during the current PickWeaponFromBinding scan, so the
    /// recursive scan cannot select the same index twice. Update replaces it with a fresh all-false
    /// array just before each scan.
    /// </summary>
    public bool[] previouslySelectedWeaponFromBinding = new bool[14];
    /// <summary>
    /// Index held just before the last direct-slot switch. Only SelectWeaponFromBinding writes it,
    /// and nothing in this script reads it.
    /// </summary>
    public int previouslySelectedWeapon = new int();
    /// <summary>
    /// Instance copy of the static selectedWeapon, refreshed at the start of every Update.
    /// </summary>
    public int selectedGun = new int();
    /// <summary>
    /// Menu managers queried in Update: while any of their screens is open, switching input is
    /// ignored. upgradesManager also supplies the upgrade levels that choose the icon sprites.
    /// </summary>
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    /// <summary>
    /// Icon tints applied by setSelectedWeapon. ORG_COLOR marks the selected weapon with ammo,
    /// REST_COLOR any other weapon with ammo, and EMPTY_COLOR any weapon hasAmmo reports as empty,
    /// selected or not.
    /// </summary>
    public Color ORG_COLOR;
    public Color REST_COLOR;
    public Color EMPTY_COLOR;
    /// <summary>
    /// Icon edge lengths written to sizeDelta: unselected icons get ORG_SIZE by ORG_SIZE (70 by
    /// default), the selected one SELECTED_SIZE by SELECTED_SIZE (90 by default).
    /// </summary>
    public int ORG_SIZE = 70;
    public int SELECTED_SIZE = 90;
    /// <summary>
    /// Clip played on every next, previous or direct-slot switch. It goes through PlayOneShot on
    /// audioSource, so rapid switches overlap instead of cutting each other off.
    /// </summary>
    public AudioClip weaponSwitchSound;
    public AudioSource audioSource;
    /// <summary>
    /// Restores the saved weapon by reading the index and running the same branch chain as the
    /// second half of setSelectedWeapon. That chain enables one weapon object and sets its
    /// crosshair. Init does not tint or resize the HUD icons; that waits for the first
    /// setSelectedWeapon call. The two chains map indices identically, so a change to one must be
    /// copied to the other.
    /// </summary>
    public virtual void Init()
    {
		// A missing key yields 0, the dagger. The loaded value is stored without the ownership
		// walk. For an index from 2 to 13 whose ownership flag is not 1, or for any value outside
		// 0 to 13, the chain below changes no object.
		selectedWeapon = FileBasedPrefs.GetInt("Active Weapon", 0);
        // Indices 0 and 1 have no ownership check, so the dagger or axe is enabled as soon as its
        // index matches. Both use crosshair sprite 9.
        if(selectedWeapon == 0)
        {
            crosshairHUD.sprite = crosshair[9];
            axe.SetActive(false);
            dagger.SetActive(true);
            pistol.SetActive(false);
            shotgun.SetActive(false);
            superShotgun.SetActive(false);
            smg.SetActive(false);
            minigun.SetActive(false);
            rocketlauncher.SetActive(false);
            wand.SetActive(false);
            dynamite.SetActive(false);
            crossbow.SetActive(false);
            flamethrower.SetActive(false);
            railgun.SetActive(false);
            reactor.SetActive(false);
        }
        else
        {
            // Axe branch: the same crosshair as the dagger, with the axe as the only active
            // object.
            if(selectedWeapon == 1)
            {
                crosshairHUD.sprite = crosshair[9];
                axe.SetActive(true);
                dagger.SetActive(false);
                pistol.SetActive(false);
                shotgun.SetActive(false);
                superShotgun.SetActive(false);
                smg.SetActive(false);
                minigun.SetActive(false);
                rocketlauncher.SetActive(false);
                wand.SetActive(false);
                dynamite.SetActive(false);
                crossbow.SetActive(false);
                flamethrower.SetActive(false);
                railgun.SetActive(false);
                reactor.SetActive(false);
            }
            else
            {
                if(selectedWeapon == 2)
                {
                    // From index 2 upward, each branch activates its weapon only when the matching
                    // SCRIPT_PLAYER_SYSTEM flag is exactly 1. Otherwise every object keeps its
                    // current active state. For example, saved index 4 with gotShotgun at 0 leaves
                    // the scene unchanged.
                    if(SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
                    {
                        crosshairHUD.sprite = crosshair[0];
                        axe.SetActive(false);
                        dagger.SetActive(false);
                        pistol.SetActive(true);
                        shotgun.SetActive(false);
                        superShotgun.SetActive(false);
                        smg.SetActive(false);
                        minigun.SetActive(false);
                        rocketlauncher.SetActive(false);
                        wand.SetActive(false);
                        dynamite.SetActive(false);
                        crossbow.SetActive(false);
                        flamethrower.SetActive(false);
                        railgun.SetActive(false);
                        reactor.SetActive(false);
                    }
                }
                else
                {
                    // The wand holds index 3, ahead of the shotguns, although it is declared later
                    // among the fields. The direct-slot binding and icon position 3 follow the
                    // same numbering.
                    if(selectedWeapon == 3)
                    {
                        if(SCRIPT_PLAYER_SYSTEM.gotWand == 1)
                        {
                            crosshairHUD.sprite = crosshair[1];
                            axe.SetActive(false);
                            dagger.SetActive(false);
                            pistol.SetActive(false);
                            shotgun.SetActive(false);
                            superShotgun.SetActive(false);
                            smg.SetActive(false);
                            minigun.SetActive(false);
                            rocketlauncher.SetActive(false);
                            wand.SetActive(true);
                            dynamite.SetActive(false);
                            crossbow.SetActive(false);
                            flamethrower.SetActive(false);
                            railgun.SetActive(false);
                            reactor.SetActive(false);
                        }
                    }
                    else
                    {
                        if(selectedWeapon == 4)
                        {
                            if(SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
                            {
                                crosshairHUD.sprite = crosshair[2];
                                axe.SetActive(false);
                                dagger.SetActive(false);
                                pistol.SetActive(false);
                                shotgun.SetActive(true);
                                superShotgun.SetActive(false);
                                smg.SetActive(false);
                                minigun.SetActive(false);
                                rocketlauncher.SetActive(false);
                                wand.SetActive(false);
                                dynamite.SetActive(false);
                                crossbow.SetActive(false);
                                flamethrower.SetActive(false);
                                railgun.SetActive(false);
                                reactor.SetActive(false);
                            }
                        }
                        else
                        {
                            if(selectedWeapon == 5)
                            {
                                if(SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
                                {
                                    // The super shotgun shares crosshair sprite 7 with the
                                    // flamethrower.
                                    crosshairHUD.sprite = crosshair[7];
                                    axe.SetActive(false);
                                    dagger.SetActive(false);
                                    pistol.SetActive(false);
                                    shotgun.SetActive(false);
                                    superShotgun.SetActive(true);
                                    smg.SetActive(false);
                                    minigun.SetActive(false);
                                    rocketlauncher.SetActive(false);
                                    wand.SetActive(false);
                                    dynamite.SetActive(false);
                                    crossbow.SetActive(false);
                                    flamethrower.SetActive(false);
                                    railgun.SetActive(false);
                                    reactor.SetActive(false);
                                }
                            }
                            else
                            {
                                if(selectedWeapon == 6)
                                {
                                    if(SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
                                    {
                                        crosshairHUD.sprite = crosshair[4];
                                        axe.SetActive(false);
                                        dagger.SetActive(false);
                                        pistol.SetActive(false);
                                        shotgun.SetActive(false);
                                        superShotgun.SetActive(false);
                                        smg.SetActive(true);
                                        minigun.SetActive(false);
                                        rocketlauncher.SetActive(false);
                                        wand.SetActive(false);
                                        dynamite.SetActive(false);
                                        crossbow.SetActive(false);
                                        flamethrower.SetActive(false);
                                        railgun.SetActive(false);
                                        reactor.SetActive(false);
                                    }
                                }
                                else
                                {
                                    if(selectedWeapon == 7)
                                    {
                                        if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
                                        {
                                            // The minigun reuses the SMG crosshair, sprite 4.
                                            crosshairHUD.sprite = crosshair[4];
                                            axe.SetActive(false);
                                            dagger.SetActive(false);
                                            pistol.SetActive(false);
                                            shotgun.SetActive(false);
                                            superShotgun.SetActive(false);
                                            smg.SetActive(false);
                                            minigun.SetActive(true);
                                            rocketlauncher.SetActive(false);
                                            wand.SetActive(false);
                                            dynamite.SetActive(false);
                                            crossbow.SetActive(false);
                                            flamethrower.SetActive(false);
                                            railgun.SetActive(false);
                                            reactor.SetActive(false);
                                        }
                                    }
                                    else
                                    {
                                        // Dynamite is index 8 and the rocket launcher 9, the
                                        // reverse of their field order.
                                        if(selectedWeapon == 8)
                                        {
                                            if(SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
                                            {
                                                crosshairHUD.sprite = crosshair[10];
                                                axe.SetActive(false);
                                                dagger.SetActive(false);
                                                pistol.SetActive(false);
                                                shotgun.SetActive(false);
                                                superShotgun.SetActive(false);
                                                smg.SetActive(false);
                                                minigun.SetActive(false);
                                                rocketlauncher.SetActive(false);
                                                wand.SetActive(false);
                                                dynamite.SetActive(true);
                                                crossbow.SetActive(false);
                                                flamethrower.SetActive(false);
                                                railgun.SetActive(false);
                                                reactor.SetActive(false);
                                            }
                                        }
                                        else
                                        {
                                            if(selectedWeapon == 9)
                                            {
                                                if(SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
                                                {
                                                    crosshairHUD.sprite = crosshair[11];
                                                    axe.SetActive(false);
                                                    dagger.SetActive(false);
                                                    pistol.SetActive(false);
                                                    shotgun.SetActive(false);
                                                    superShotgun.SetActive(false);
                                                    smg.SetActive(false);
                                                    minigun.SetActive(false);
                                                    rocketlauncher.SetActive(true);
                                                    wand.SetActive(false);
                                                    dynamite.SetActive(false);
                                                    crossbow.SetActive(false);
                                                    flamethrower.SetActive(false);
                                                    railgun.SetActive(false);
                                                    reactor.SetActive(false);
                                                }
                                            }
                                            else
                                            {
                                                if(selectedWeapon == 10)
                                                {
                                                    if(SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
                                                    {
                                                        crosshairHUD.sprite = crosshair[6];
                                                        axe.SetActive(false);
                                                        dagger.SetActive(false);
                                                        pistol.SetActive(false);
                                                        shotgun.SetActive(false);
                                                        superShotgun.SetActive(false);
                                                        smg.SetActive(false);
                                                        minigun.SetActive(false);
                                                        rocketlauncher.SetActive(false);
                                                        wand.SetActive(false);
                                                        dynamite.SetActive(false);
                                                        crossbow.SetActive(true);
                                                        flamethrower.SetActive(false);
                                                        railgun.SetActive(false);
                                                        reactor.SetActive(false);
                                                    }
                                                }
                                                else
                                                {
                                                    if(selectedWeapon == 11)
                                                    {
                                                        if(SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
                                                        {
                                                            crosshairHUD.sprite = crosshair[7];
                                                            axe.SetActive(false);
                                                            dagger.SetActive(false);
                                                            pistol.SetActive(false);
                                                            shotgun.SetActive(false);
                                                            superShotgun.SetActive(false);
                                                            smg.SetActive(false);
                                                            minigun.SetActive(false);
                                                            wand.SetActive(false);
                                                            rocketlauncher.SetActive(false);
                                                            dynamite.SetActive(false);
                                                            crossbow.SetActive(false);
                                                            flamethrower.SetActive(true);
                                                            railgun.SetActive(false);
                                                            reactor.SetActive(false);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if(selectedWeapon == 12)
                                                        {
                                                            if(SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
                                                            {
                                                                crosshairHUD.sprite = crosshair[5];
                                                                axe.SetActive(false);
                                                                dagger.SetActive(false);
                                                                pistol.SetActive(false);
                                                                shotgun.SetActive(false);
                                                                superShotgun.SetActive(false);
                                                                smg.SetActive(false);
                                                                minigun.SetActive(false);
                                                                wand.SetActive(false);
                                                                rocketlauncher.SetActive(false);
                                                                dynamite.SetActive(false);
                                                                crossbow.SetActive(false);
                                                                flamethrower.SetActive(false);
                                                                railgun.SetActive(true);
                                                                reactor.SetActive(false);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(selectedWeapon == 13)
                                                            {
                                                                // Index 13 is controlled by gotChainReactor and
                                                                // enables the reactor object, using the same
                                                                // crosshair sprite 5 as the railgun.
                                                                if(SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
                                                                {
                                                                    crosshairHUD.sprite = crosshair[5];
                                                                    axe.SetActive(false);
                                                                    dagger.SetActive(false);
                                                                    pistol.SetActive(false);
                                                                    shotgun.SetActive(false);
                                                                    superShotgun.SetActive(false);
                                                                    smg.SetActive(false);
                                                                    minigun.SetActive(false);
                                                                    wand.SetActive(false);
                                                                    rocketlauncher.SetActive(false);
                                                                    dynamite.SetActive(false);
                                                                    crossbow.SetActive(false);
                                                                    flamethrower.SetActive(false);
                                                                    railgun.SetActive(false);
                                                                    reactor.SetActive(true);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-frame work, in a fixed order. It mirrors the index, runs the bar timer and applies the
    /// crosshair preference. It then handles switching input if no pause or menu blocks it, and
    /// finally refreshes upgrade sprites and icon visibility. The last two parts run even while
    /// paused or in menus, so the icons follow ownership and upgrades at all times.
    /// </summary>
    public virtual void Update()
    {
        // Copied before any input is handled, so selectedGun holds the index as it was at the
        // start of this frame, not any switch made later in it.
        selectedGun = selectedWeapon;
        // The two timer tests run one after the other. When the timer has run out it is clamped to
        // 0 and the bar hidden, and the second test then fails. A positive value shows the bar and
        // counts down, so the frame on which the timer crosses 0 still shows the bar and the next
        // frame hides it.
        if(visibilityTimer <= 0)
        {
            visibilityTimer = 0;
            weaponBar.SetActive(false);
        }
        if(visibilityTimer > 0)
        {
            weaponBar.SetActive(true);
            visibilityTimer -= Time.deltaTime * 1;
        }
        // The preference is read twice per frame. A value of 0 hides the crosshair, 1 shows it,
        // and any other value leaves its enabled state as it was.
        if(FileBasedPrefs.GetInt("Crosshair") == 0)
        {
            crosshairHUD.enabled = false;
        }
        if(FileBasedPrefs.GetInt("Crosshair") == 1)
        {
            crosshairHUD.enabled = true;
        }
        // Switching input counts only when the game is not paused, the stats, spells, upgrades and
        // roadmap screens are all closed, and SCRIPT_PLAYER_SYSTEM.entering is false.
        if(!SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !upgradesManager.getUpgradesOpened() && !roadmapManager.getRoadmapOpened() && !SCRIPT_PLAYER_SYSTEM.entering)
        {
            // Next-weapon binding; like every switch binding here, it is ignored unless the "Use"
            // binding reads 0.
            if(hardInput.GetKeyDown("NextWeapon") && hardInput.GetKey("Use") == 0)
            {
                // The index is incremented first; switchWeaponForward then skips unowned weapons
                // and wraps past 13 to 0. Example: at 11 with neither railgun nor reactor owned,
                // 12 and 13 are skipped, 14 wraps to 0, and the dagger is chosen. Because 0 and 1
                // always stop the walk, pressing next from the dagger always lands on the axe.
                selectedWeapon++;
                switchWeaponForward();
                audioSource.PlayOneShot(weaponSwitchSound);
                visibilityTimer = 1;
                // setSelectedWeapon runs after the walk, so icons and objects reflect the settled
                // index, never the out-of-range value the increment may have produced.
                setSelectedWeapon();
            }
            // Previous-weapon binding: decrement first, then switchWeaponBackward skips unowned
            // weapons downward and wraps from below 0 to 13. Example: at 0 the index becomes -1,
            // wraps to 13 and steps down to the highest owned weapon. If nothing from 2 to 13 is
            // owned, it stops at the axe (1).
            if(hardInput.GetKeyDown("PreviousWeapon") && hardInput.GetKey("Use") == 0)
            {
                selectedWeapon--;
                switchWeaponBackward();
                visibilityTimer = 1;
                audioSource.PlayOneShot(weaponSwitchSound);
                setSelectedWeapon();
            }
            // Any slot key going down this frame discards flags left from earlier frames before
            // the new flags are set below. This also happens while "Use" is held; then no flag
            // gets set, and the scan below selects nothing.
            if(hardInput.GetKeyDown("WeaponDagger") || hardInput.GetKeyDown("WeaponAxe") || hardInput.GetKeyDown("WeaponWand") || hardInput.GetKeyDown("WeaponPistol") || hardInput.GetKeyDown("WeaponShotgun") || hardInput.GetKeyDown("WeaponSSG") || hardInput.GetKeyDown("WeaponSMG") || hardInput.GetKeyDown("WeaponMinigun") || hardInput.GetKeyDown("WeaponDynamite") || hardInput.GetKeyDown("WeaponRocketLauncher") || hardInput.GetKeyDown("WeaponCrossbow") || hardInput.GetKeyDown("WeaponFlamethrower") || hardInput.GetKeyDown("WeaponLaserRifle") || hardInput.GetKeyDown("WeaponChainReactor"))
            {
                // A fresh array of fourteen false values replaces the old one rather than being
                // cleared in place.
                pickedWeaponToSelect = new bool[14];
            }
            // Dagger and axe need no ownership flag. Every other slot also requires its
            // SCRIPT_PLAYER_SYSTEM flag to be 1, otherwise the press is ignored. Several slot keys
            // pressed on the same frame can raise several flags at once; the scan then picks the
            // lowest qualifying index.
            if(hardInput.GetKeyDown("WeaponDagger") && hardInput.GetKey("Use") == 0)
            {
                pickedWeaponToSelect[0] = true;
            }
            if(hardInput.GetKeyDown("WeaponAxe") && hardInput.GetKey("Use") == 0)
            {
                pickedWeaponToSelect[1] = true;
            }
            // Binding names do not follow index order: the wand key sets index 3 while the pistol
            // key sets 2, and "WeaponLaserRifle" sets 12, the railgun's index.
            if(hardInput.GetKeyDown("WeaponWand") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotWand == 1)
            {
                pickedWeaponToSelect[3] = true;
            }
            if(hardInput.GetKeyDown("WeaponPistol") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
            {
                pickedWeaponToSelect[2] = true;
            }
            if(hardInput.GetKeyDown("WeaponShotgun") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
            {
                pickedWeaponToSelect[4] = true;
            }
            if(hardInput.GetKeyDown("WeaponSSG") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
            {
                pickedWeaponToSelect[5] = true;
            }
            if(hardInput.GetKeyDown("WeaponSMG") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
            {
                pickedWeaponToSelect[6] = true;
            }
            if(hardInput.GetKeyDown("WeaponMinigun") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
            {
                pickedWeaponToSelect[7] = true;
            }
            if(hardInput.GetKeyDown("WeaponDynamite") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
            {
                pickedWeaponToSelect[8] = true;
            }
            if(hardInput.GetKeyDown("WeaponRocketLauncher") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
            {
                pickedWeaponToSelect[9] = true;
            }
            if(hardInput.GetKeyDown("WeaponCrossbow") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
            {
                pickedWeaponToSelect[10] = true;
            }
            if(hardInput.GetKeyDown("WeaponFlamethrower") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
            {
                pickedWeaponToSelect[11] = true;
            }
            if(hardInput.GetKeyDown("WeaponLaserRifle") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
            {
                pickedWeaponToSelect[12] = true;
            }
            if(hardInput.GetKeyDown("WeaponChainReactor") && hardInput.GetKey("Use") == 0 && SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
            {
                pickedWeaponToSelect[13] = true;
            }
            // Repeats the any-slot-key test so that the handled marks are reset and the scan runs
            // only on frames with a slot press.
            if(hardInput.GetKeyDown("WeaponDagger") || hardInput.GetKeyDown("WeaponAxe") || hardInput.GetKeyDown("WeaponWand") || hardInput.GetKeyDown("WeaponPistol") || hardInput.GetKeyDown("WeaponShotgun") || hardInput.GetKeyDown("WeaponSSG") || hardInput.GetKeyDown("WeaponSMG") || hardInput.GetKeyDown("WeaponMinigun") || hardInput.GetKeyDown("WeaponDynamite") || hardInput.GetKeyDown("WeaponRocketLauncher") || hardInput.GetKeyDown("WeaponCrossbow") || hardInput.GetKeyDown("WeaponFlamethrower") || hardInput.GetKeyDown("WeaponLaserRifle") || hardInput.GetKeyDown("WeaponChainReactor"))
            {
                previouslySelectedWeaponFromBinding = new bool[14];
                PickWeaponFromBinding();
            }
        }
        // Upgrade levels 1 and 2 each pick a sprite for the matching icon; any other level, such
        // as 0, leaves the icon's sprite as it is. Getter to icon position: axe 1, staff 3, pistol
        // 2, shotgun 4, super shotgun 5, SMG 6, minigun 7, rocket launcher 9, dynamite 8, crossbow
        // 10, flamer 11, laser 12. The dagger and reactor icons get no upgrade sprite here.
        if(upgradesManager.getAxeUpgrade() == 1)
        {
            weaponImages[1].sprite = weaponSprites[0];
        }
        if(upgradesManager.getAxeUpgrade() == 2)
        {
            weaponImages[1].sprite = weaponSprites[1];
        }
        // The staff getter drives icon 3, the wand position. Level 1 uses sprite 26 and level 2
        // sprite 25, in descending order unlike most weapons; the pistol is the other such case.
        if(upgradesManager.getStaffUpgrade() == 1)
        {
            weaponImages[3].sprite = weaponSprites[26];
        }
        if(upgradesManager.getStaffUpgrade() == 2)
        {
            weaponImages[3].sprite = weaponSprites[25];
        }
        if(upgradesManager.getPistolUpgrade() == 1)
        {
            weaponImages[2].sprite = weaponSprites[3];
        }
        if(upgradesManager.getPistolUpgrade() == 2)
        {
            weaponImages[2].sprite = weaponSprites[2];
        }
        if(upgradesManager.getShotgunUpgrade() == 1)
        {
            weaponImages[4].sprite = weaponSprites[4];
        }
        if(upgradesManager.getShotgunUpgrade() == 2)
        {
            weaponImages[4].sprite = weaponSprites[5];
        }
        if(upgradesManager.getSuperShotgunUpgrade() == 1)
        {
            weaponImages[5].sprite = weaponSprites[6];
        }
        if(upgradesManager.getSuperShotgunUpgrade() == 2)
        {
            weaponImages[5].sprite = weaponSprites[7];
        }
        if(upgradesManager.getSmgUpgrade() == 1)
        {
            weaponImages[6].sprite = weaponSprites[8];
        }
        if(upgradesManager.getSmgUpgrade() == 2)
        {
            weaponImages[6].sprite = weaponSprites[9];
        }
        if(upgradesManager.getMinigunUpgrade() == 1)
        {
            weaponImages[7].sprite = weaponSprites[16];
        }
        if(upgradesManager.getMinigunUpgrade() == 2)
        {
            weaponImages[7].sprite = weaponSprites[17];
        }
        if(upgradesManager.getRocketLauncherUpgrade() == 1)
        {
            weaponImages[9].sprite = weaponSprites[10];
        }
        if(upgradesManager.getRocketLauncherUpgrade() == 2)
        {
            weaponImages[9].sprite = weaponSprites[11];
        }
        if(upgradesManager.getDynamiteUpgrade() == 1)
        {
            weaponImages[8].sprite = weaponSprites[12];
        }
        if(upgradesManager.getDynamiteUpgrade() == 2)
        {
            weaponImages[8].sprite = weaponSprites[13];
        }
        if(upgradesManager.getCrossbowUpgrade() == 1)
        {
            weaponImages[10].sprite = weaponSprites[23];
        }
        if(upgradesManager.getCrossbowUpgrade() == 2)
        {
            weaponImages[10].sprite = weaponSprites[24];
        }
        if(upgradesManager.getFlamerUpgrade() == 1)
        {
            weaponImages[11].sprite = weaponSprites[18];
        }
        if(upgradesManager.getFlamerUpgrade() == 2)
        {
            weaponImages[11].sprite = weaponSprites[19];
        }
        if(upgradesManager.getLaserUpgrade() == 1)
        {
            weaponImages[12].sprite = weaponSprites[14];
        }
        if(upgradesManager.getLaserUpgrade() == 2)
        {
            weaponImages[12].sprite = weaponSprites[15];
        }
        // Icons 2 to 13 are shown only while their ownership flag is 1 and hidden otherwise. The
        // dagger and axe icons (0 and 1) are not toggled here.
        if(SCRIPT_PLAYER_SYSTEM.gotWand == 1)
        {
            weaponImages[3].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[3].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
        {
            weaponImages[2].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[2].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
        {
            weaponImages[4].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[4].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
        {
            weaponImages[5].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[5].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
        {
            weaponImages[6].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[6].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
        {
            weaponImages[7].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[7].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
        {
            weaponImages[9].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[9].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
        {
            weaponImages[8].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[8].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
        {
            weaponImages[10].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[10].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
        {
            weaponImages[11].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[11].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
        {
            weaponImages[12].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[12].gameObject.SetActive(false);
        }
        if(SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
        {
            weaponImages[13].gameObject.SetActive(true);
        }
        else
        {
            weaponImages[13].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scans the flags and switches to the first flagged index that is not the current weapon and
    /// has not been handled in this pass. A flag on the weapon already in hand is cleared and the
    /// scan restarts from 0 by recursion, so pressing the current weapon's key gives no switch,
    /// sound or bar. After a switch, SelectWeaponFromBinding replaces the flag array with an
    /// all-false one, so the rest of this loop, and any outer recursive loop, finds nothing more.
    /// </summary>
    public virtual void PickWeaponFromBinding()
    {
        // The bound is 14, the size both arrays are recreated with in Update and
        // SelectWeaponFromBinding.
        for(int i = 0; i < 14; i++)
        {
            if(pickedWeaponToSelect[i])
            {
                // Example: with the dagger (0) selected and only flag 2 set, i reaches 2, marks it
                // handled and switches to the pistol.
                if(selectedWeapon != i && pickedWeaponToSelect[i] && !previouslySelectedWeaponFromBinding[i])
                {
                    previouslySelectedWeaponFromBinding[i] = true;
                    // The handled mark is set before the switch, so it is already in place if the
                    // scan is re-entered.
                    SelectWeaponFromBinding(i);
                }
                else
                {
                    // Example: with the pistol (2) in hand, the pistol key is pressed. Flag 2 is
                    // cleared, and the recursive call rescans, finds no flag and returns without
                    // switching. Each recursion first clears one flag, so the depth never exceeds
                    // the number of raised flags.
                    if(selectedWeapon == i && pickedWeaponToSelect[i])
                    {
                        pickedWeaponToSelect[i] = false;
                        PickWeaponFromBinding();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Performs a direct-slot switch to wepId. It records the old index and stores the new one,
    /// plays the sound, shows the bar for one second, and refreshes icons and objects. There is no
    /// ownership check here, because Update raises flags only for weapons that may be chosen. An
    /// unowned index from 2 to 13 passed in some other way would be stored, but the activation
    /// chain would change no object.
    /// </summary>
    public virtual void SelectWeaponFromBinding(int wepId)
    {
        pickedWeaponToSelect[wepId] = false;
        visibilityTimer = 1;
        // Captured before selectedWeapon is overwritten, so it holds the outgoing weapon.
        previouslySelectedWeapon = selectedWeapon;
        selectedWeapon = wepId;
        audioSource.PlayOneShot(weaponSwitchSound);
        setSelectedWeapon();
        // Resetting all flags ends the surrounding PickWeaponFromBinding scan: its loop reads the
        // field again on each iteration and now sees only false. One key press therefore causes at
        // most one switch.
        pickedWeaponToSelect = new bool[14];
    }

    /// <summary>
    /// Moves selectedWeapon to the nearest owned weapon at or above its current value, one step per
    /// recursive call. Dagger (0) and axe (1) are accepted as they are; 2 to 13 are accepted only
    /// when their ownership flag is 1. Anything above 13 wraps to 0, which ends the walk, and a
    /// negative value matches no branch and is left alone. Starting at 2 with nothing owned takes
    /// fourteen calls: 2 through 13, then 14, then 0.
    /// </summary>
    public virtual void switchWeaponForward()
    {
        // The empty branches for 0 and 1 accept the index and stop the walk.
        if(selectedWeapon == 0)
        {
        }
        else
        {
            if(selectedWeapon == 1)
            {
            }
            else
            {
                // Example: at 2 without the pistol, the index becomes 3; if the wand is owned, the
                // walk stops there.
                if(selectedWeapon == 2)
                {
                    if(SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
                    {
                    }
                    else
                    {
                        selectedWeapon += 1;
                        switchWeaponForward();
                    }
                }
                else
                {
                    if(selectedWeapon == 3)
                    {
                        if(SCRIPT_PLAYER_SYSTEM.gotWand == 1)
                        {
                        }
                        else
                        {
                            selectedWeapon += 1;
                            switchWeaponForward();
                        }
                    }
                    else
                    {
                        if(selectedWeapon == 4)
                        {
                            if(SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
                            {
                            }
                            else
                            {
                                selectedWeapon += 1;
                                switchWeaponForward();
                            }
                        }
                        else
                        {
                            if(selectedWeapon == 5)
                            {
                                if(SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
                                {
                                }
                                else
                                {
                                    selectedWeapon += 1;
                                    switchWeaponForward();
                                }
                            }
                            else
                            {
                                if(selectedWeapon == 6)
                                {
                                    if(SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
                                    {
                                    }
                                    else
                                    {
                                        selectedWeapon += 1;
                                        switchWeaponForward();
                                    }
                                }
                                else
                                {
                                    if(selectedWeapon == 7)
                                    {
                                        if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
                                        {
                                        }
                                        else
                                        {
                                            selectedWeapon += 1;
                                            switchWeaponForward();
                                        }
                                    }
                                    else
                                    {
                                        if(selectedWeapon == 8)
                                        {
                                            if(SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
                                            {
                                            }
                                            else
                                            {
                                                selectedWeapon += 1;
                                                switchWeaponForward();
                                            }
                                        }
                                        else
                                        {
                                            if(selectedWeapon == 9)
                                            {
                                                if(SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
                                                {
                                                }
                                                else
                                                {
                                                    selectedWeapon += 1;
                                                    switchWeaponForward();
                                                }
                                            }
                                            else
                                            {
                                                if(selectedWeapon == 10)
                                                {
                                                    if(SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        selectedWeapon += 1;
                                                        switchWeaponForward();
                                                    }
                                                }
                                                else
                                                {
                                                    if(selectedWeapon == 11)
                                                    {
                                                        if(SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
                                                        {
                                                        }
                                                        else
                                                        {
                                                            selectedWeapon += 1;
                                                            switchWeaponForward();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if(selectedWeapon == 12)
                                                        {
                                                            if(SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
                                                            {
                                                            }
                                                            else
                                                            {
                                                                selectedWeapon += 1;
                                                                switchWeaponForward();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(selectedWeapon == 13)
                                                            {
                                                                if(SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    selectedWeapon += 1;
                                                                    switchWeaponForward();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Any value past 13, such as 14 after incrementing
                                                                // from 13, restarts at the dagger; the recursive
                                                                // call then hits the index-0 branch and returns.
                                                                if(selectedWeapon > 13)
                                                                {
                                                                    selectedWeapon = 0;
                                                                    switchWeaponForward();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Downward counterpart of switchWeaponForward. Indices 13 to 2 are accepted only when owned, 1
    /// and 0 stop the walk, and any negative value wraps to 13 and continues down. Values above 13
    /// match no branch and stay as they are. Example: previous pressed at 5 with the pistol owned
    /// but neither shotgun nor the wand: 4, then 3, then 2, which is kept.
    /// </summary>
    public virtual void switchWeaponBackward()
    {
        if(selectedWeapon == 13)
        {
            if(SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
            {
            }
            else
            {
                selectedWeapon += -1;
                switchWeaponBackward();
            }
        }
        else
        {
            if(selectedWeapon == 12)
            {
                if(SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
                {
                }
                else
                {
                    selectedWeapon += -1;
                    switchWeaponBackward();
                }
            }
            else
            {
                if(selectedWeapon == 11)
                {
                    if(SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
                    {
                    }
                    else
                    {
                        selectedWeapon += -1;
                        switchWeaponBackward();
                    }
                }
                else
                {
                    if(selectedWeapon == 10)
                    {
                        if(SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
                        {
                        }
                        else
                        {
                            selectedWeapon += -1;
                            switchWeaponBackward();
                        }
                    }
                    else
                    {
                        if(selectedWeapon == 9)
                        {
                            if(SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
                            {
                            }
                            else
                            {
                                selectedWeapon += -1;
                                switchWeaponBackward();
                            }
                        }
                        else
                        {
                            if(selectedWeapon == 8)
                            {
                                if(SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
                                {
                                }
                                else
                                {
                                    selectedWeapon += -1;
                                    switchWeaponBackward();
                                }
                            }
                            else
                            {
                                if(selectedWeapon == 7)
                                {
                                    if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
                                    {
                                    }
                                    else
                                    {
                                        selectedWeapon += -1;
                                        switchWeaponBackward();
                                    }
                                }
                                else
                                {
                                    if(selectedWeapon == 6)
                                    {
                                        if(SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
                                        {
                                        }
                                        else
                                        {
                                            selectedWeapon += -1;
                                            switchWeaponBackward();
                                        }
                                    }
                                    else
                                    {
                                        if(selectedWeapon == 5)
                                        {
                                            if(SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
                                            {
                                            }
                                            else
                                            {
                                                selectedWeapon += -1;
                                                switchWeaponBackward();
                                            }
                                        }
                                        else
                                        {
                                            if(selectedWeapon == 4)
                                            {
                                                if(SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
                                                {
                                                }
                                                else
                                                {
                                                    selectedWeapon += -1;
                                                    switchWeaponBackward();
                                                }
                                            }
                                            else
                                            {
                                                if(selectedWeapon == 3)
                                                {
                                                    if(SCRIPT_PLAYER_SYSTEM.gotWand == 1)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        selectedWeapon += -1;
                                                        switchWeaponBackward();
                                                    }
                                                }
                                                else
                                                {
                                                    if(selectedWeapon == 2)
                                                    {
                                                        if(SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
                                                        {
                                                        }
                                                        else
                                                        {
                                                            selectedWeapon += -1;
                                                            switchWeaponBackward();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The axe stops the downward walk, so a wrap from -1
                                                        // with nothing from 2 to 13 owned ends on 1 and
                                                        // never reaches the dagger.
                                                        if(selectedWeapon == 1)
                                                        {
                                                        }
                                                        else
                                                        {
                                                            if(selectedWeapon == 0)
                                                            {
                                                            }
                                                            else
                                                            {
                                                                // Reached only for negative indices, normally -1
                                                                // after decrementing from the dagger. Restarting at
                                                                // 13 lets the walk find the highest owned weapon.
                                                                if(selectedWeapon < 0)
                                                                {
                                                                    selectedWeapon = 13;
                                                                    switchWeaponBackward();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports whether weapon i has anything to fire, for icon tinting in setSelectedWeapon.
    /// Dagger, axe and any index outside 2 to 13 report true. The wand checks mana and the
    /// flamethrower fuelAmmo, both counted empty when not above 0; every other weapon is empty when
    /// its counter is 0 or less. Ownership plays no part.
    /// </summary>
    public virtual bool hasAmmo(int i)
    {
        // The pistol counts as empty at 0 rounds or fewer.
        if(i == 2 && SCRIPT_PLAYER_SYSTEM.pistolAmmo <= 0)
        {
            return false;
        }
        else
        {
            if(i == 3 && !(SCRIPT_PLAYER_SYSTEM.mana > 0))
            {
                return false;
            }
            else
            {
                // Shotgun and super shotgun share shotgunAmmo, and SMG and minigun share smgAmmo.
                // So i = 5 with shotgunAmmo at 0 returns false. These two tests are plain ifs
                // outside the else chain, so an index that passes them continues to the dynamite
                // test.
                if(i == 4 || i == 5)
                {
                    if(SCRIPT_PLAYER_SYSTEM.shotgunAmmo <= 0)
                    {
                        return false;
                    }
                }
                if(i == 6 || i == 7)
                {
                    if(SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0)
                    {
                        return false;
                    }
                }
                if(i == 8 && SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)
                {
                    return false;
                }
                else
                {
                    if(i == 9 && SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo <= 0)
                    {
                        return false;
                    }
                    else
                    {
                        if(i == 10 && SCRIPT_PLAYER_SYSTEM.crossbowAmmo <= 0)
                        {
                            return false;
                        }
                        else
                        {
                            // Example: fuelAmmo 0 makes the flamethrower icon show EMPTY_COLOR;
                            // any positive amount counts as available.
                            if(i == 11 && !(SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0))
                            {
                                return false;
                            }
                            else
                            {
                                if(i == 12 && SCRIPT_PLAYER_SYSTEM.railgunAmmo <= 0)
                                {
                                    return false;
                                }
                                else
                                {
                                    if(i == 13 && SCRIPT_PLAYER_SYSTEM.chainReactorAmmo <= 0)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached when no test above found an empty counter, which includes every index with no
        // ammo rule.
        return true;
    }

    /// <summary>
    /// Applies the current selectedWeapon to the HUD and the scene. Each icon gets a tint from
    /// hasAmmo and a size from whether it is the selection. The same activation chain as Init then
    /// enables one weapon object and sets the crosshair. Callers assign selectedWeapon first; the
    /// only ownership check here is in the object activation.
    /// </summary>
    public virtual void setSelectedWeapon()
    {
        // The loop runs to weaponImages.Length, not 14. Any icon beyond position 13 is passed to
        // hasAmmo, gets true, and is tinted REST_COLOR at ORG_SIZE.
        for(int i = 0; i < weaponImages.Length; i++)
        {
            if(i == selectedWeapon)
            {
                // The selected icon is drawn at SELECTED_SIZE, tinted EMPTY_COLOR when out of ammo
                // and ORG_COLOR otherwise.
                if(!hasAmmo(i))
                {
                    weaponImages[i].color = EMPTY_COLOR;
                    ((RectTransform)weaponImages[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(SELECTED_SIZE,SELECTED_SIZE);
                }
                else
                {
                    weaponImages[i].color = ORG_COLOR;
                    ((RectTransform)weaponImages[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(SELECTED_SIZE,SELECTED_SIZE);
                }
                // Moving the selected icon to the end of its parent's children makes Unity UI draw
                // it above its siblings, so the enlarged icon overlaps its neighbours instead of
                // sitting under them. If the parent uses a layout group, the changed sibling order
                // also changes the icons' arrangement.
                weaponImages[i].transform.SetAsLastSibling();
            }
            else
            {
                // Every unselected icon returns to ORG_SIZE, which undoes the previous selection's
                // enlargement. Its tint is EMPTY_COLOR when out of ammo and REST_COLOR otherwise.
                if(!hasAmmo(i))
                {
                    weaponImages[i].color = EMPTY_COLOR;
                    ((RectTransform)weaponImages[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(ORG_SIZE,ORG_SIZE);
                }
                else
                {
                    weaponImages[i].color = REST_COLOR;
                    ((RectTransform)weaponImages[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(ORG_SIZE,ORG_SIZE);
                }
            }
        }
        // Same index-to-object and crosshair mapping as in Init, so both copies must change
        // together. Dagger and axe switch without any ownership check.
        if(selectedWeapon == 0)
        {
            crosshairHUD.sprite = crosshair[9];
            axe.SetActive(false);
            dagger.SetActive(true);
            pistol.SetActive(false);
            shotgun.SetActive(false);
            superShotgun.SetActive(false);
            smg.SetActive(false);
            minigun.SetActive(false);
            rocketlauncher.SetActive(false);
            wand.SetActive(false);
            dynamite.SetActive(false);
            crossbow.SetActive(false);
            flamethrower.SetActive(false);
            railgun.SetActive(false);
            reactor.SetActive(false);
        }
        else
        {
            if(selectedWeapon == 1)
            {
                crosshairHUD.sprite = crosshair[9];
                axe.SetActive(true);
                dagger.SetActive(false);
                pistol.SetActive(false);
                shotgun.SetActive(false);
                superShotgun.SetActive(false);
                smg.SetActive(false);
                minigun.SetActive(false);
                rocketlauncher.SetActive(false);
                wand.SetActive(false);
                dynamite.SetActive(false);
                crossbow.SetActive(false);
                flamethrower.SetActive(false);
                railgun.SetActive(false);
                reactor.SetActive(false);
            }
            else
            {
                if(selectedWeapon == 2)
                {
                    // When this flag is not 1, the previously active object stays on even though
                    // icon 2 was just drawn as the selection.
                    if(SCRIPT_PLAYER_SYSTEM.gotPistol == 1)
                    {
                        crosshairHUD.sprite = crosshair[0];
                        axe.SetActive(false);
                        dagger.SetActive(false);
                        pistol.SetActive(true);
                        shotgun.SetActive(false);
                        superShotgun.SetActive(false);
                        smg.SetActive(false);
                        minigun.SetActive(false);
                        rocketlauncher.SetActive(false);
                        wand.SetActive(false);
                        dynamite.SetActive(false);
                        crossbow.SetActive(false);
                        flamethrower.SetActive(false);
                        railgun.SetActive(false);
                        reactor.SetActive(false);
                    }
                }
                else
                {
                    if(selectedWeapon == 3)
                    {
                        if(SCRIPT_PLAYER_SYSTEM.gotWand == 1)
                        {
                            crosshairHUD.sprite = crosshair[1];
                            axe.SetActive(false);
                            dagger.SetActive(false);
                            pistol.SetActive(false);
                            shotgun.SetActive(false);
                            superShotgun.SetActive(false);
                            smg.SetActive(false);
                            minigun.SetActive(false);
                            rocketlauncher.SetActive(false);
                            wand.SetActive(true);
                            dynamite.SetActive(false);
                            crossbow.SetActive(false);
                            flamethrower.SetActive(false);
                            railgun.SetActive(false);
                            reactor.SetActive(false);
                        }
                    }
                    else
                    {
                        if(selectedWeapon == 4)
                        {
                            if(SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)
                            {
                                crosshairHUD.sprite = crosshair[2];
                                axe.SetActive(false);
                                dagger.SetActive(false);
                                pistol.SetActive(false);
                                shotgun.SetActive(true);
                                superShotgun.SetActive(false);
                                smg.SetActive(false);
                                minigun.SetActive(false);
                                rocketlauncher.SetActive(false);
                                wand.SetActive(false);
                                dynamite.SetActive(false);
                                crossbow.SetActive(false);
                                flamethrower.SetActive(false);
                                railgun.SetActive(false);
                                reactor.SetActive(false);
                            }
                        }
                        else
                        {
                            if(selectedWeapon == 5)
                            {
                                if(SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)
                                {
                                    crosshairHUD.sprite = crosshair[7];
                                    axe.SetActive(false);
                                    dagger.SetActive(false);
                                    pistol.SetActive(false);
                                    shotgun.SetActive(false);
                                    superShotgun.SetActive(true);
                                    smg.SetActive(false);
                                    minigun.SetActive(false);
                                    rocketlauncher.SetActive(false);
                                    wand.SetActive(false);
                                    dynamite.SetActive(false);
                                    crossbow.SetActive(false);
                                    flamethrower.SetActive(false);
                                    railgun.SetActive(false);
                                    reactor.SetActive(false);
                                }
                            }
                            else
                            {
                                if(selectedWeapon == 6)
                                {
                                    if(SCRIPT_PLAYER_SYSTEM.gotSMG == 1)
                                    {
                                        crosshairHUD.sprite = crosshair[4];
                                        axe.SetActive(false);
                                        dagger.SetActive(false);
                                        pistol.SetActive(false);
                                        shotgun.SetActive(false);
                                        superShotgun.SetActive(false);
                                        smg.SetActive(true);
                                        minigun.SetActive(false);
                                        rocketlauncher.SetActive(false);
                                        wand.SetActive(false);
                                        dynamite.SetActive(false);
                                        crossbow.SetActive(false);
                                        flamethrower.SetActive(false);
                                        railgun.SetActive(false);
                                        reactor.SetActive(false);
                                    }
                                }
                                else
                                {
                                    if(selectedWeapon == 7)
                                    {
                                        if(SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)
                                        {
                                            crosshairHUD.sprite = crosshair[4];
                                            axe.SetActive(false);
                                            dagger.SetActive(false);
                                            pistol.SetActive(false);
                                            shotgun.SetActive(false);
                                            superShotgun.SetActive(false);
                                            smg.SetActive(false);
                                            minigun.SetActive(true);
                                            rocketlauncher.SetActive(false);
                                            wand.SetActive(false);
                                            dynamite.SetActive(false);
                                            crossbow.SetActive(false);
                                            flamethrower.SetActive(false);
                                            railgun.SetActive(false);
                                            reactor.SetActive(false);
                                        }
                                    }
                                    else
                                    {
                                        if(selectedWeapon == 8)
                                        {
                                            if(SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)
                                            {
                                                crosshairHUD.sprite = crosshair[10];
                                                axe.SetActive(false);
                                                dagger.SetActive(false);
                                                pistol.SetActive(false);
                                                shotgun.SetActive(false);
                                                superShotgun.SetActive(false);
                                                smg.SetActive(false);
                                                minigun.SetActive(false);
                                                rocketlauncher.SetActive(false);
                                                wand.SetActive(false);
                                                dynamite.SetActive(true);
                                                crossbow.SetActive(false);
                                                flamethrower.SetActive(false);
                                                railgun.SetActive(false);
                                                reactor.SetActive(false);
                                            }
                                        }
                                        else
                                        {
                                            if(selectedWeapon == 9)
                                            {
                                                if(SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)
                                                {
                                                    crosshairHUD.sprite = crosshair[11];
                                                    axe.SetActive(false);
                                                    dagger.SetActive(false);
                                                    pistol.SetActive(false);
                                                    shotgun.SetActive(false);
                                                    superShotgun.SetActive(false);
                                                    smg.SetActive(false);
                                                    minigun.SetActive(false);
                                                    rocketlauncher.SetActive(true);
                                                    wand.SetActive(false);
                                                    dynamite.SetActive(false);
                                                    crossbow.SetActive(false);
                                                    flamethrower.SetActive(false);
                                                    railgun.SetActive(false);
                                                    reactor.SetActive(false);
                                                }
                                            }
                                            else
                                            {
                                                if(selectedWeapon == 10)
                                                {
                                                    if(SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)
                                                    {
                                                        crosshairHUD.sprite = crosshair[6];
                                                        axe.SetActive(false);
                                                        dagger.SetActive(false);
                                                        pistol.SetActive(false);
                                                        shotgun.SetActive(false);
                                                        superShotgun.SetActive(false);
                                                        smg.SetActive(false);
                                                        minigun.SetActive(false);
                                                        rocketlauncher.SetActive(false);
                                                        wand.SetActive(false);
                                                        dynamite.SetActive(false);
                                                        crossbow.SetActive(true);
                                                        flamethrower.SetActive(false);
                                                        railgun.SetActive(false);
                                                        reactor.SetActive(false);
                                                    }
                                                }
                                                else
                                                {
                                                    if(selectedWeapon == 11)
                                                    {
                                                        if(SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)
                                                        {
                                                            crosshairHUD.sprite = crosshair[7];
                                                            axe.SetActive(false);
                                                            dagger.SetActive(false);
                                                            pistol.SetActive(false);
                                                            shotgun.SetActive(false);
                                                            superShotgun.SetActive(false);
                                                            smg.SetActive(false);
                                                            minigun.SetActive(false);
                                                            wand.SetActive(false);
                                                            rocketlauncher.SetActive(false);
                                                            dynamite.SetActive(false);
                                                            crossbow.SetActive(false);
                                                            flamethrower.SetActive(true);
                                                            railgun.SetActive(false);
                                                            reactor.SetActive(false);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if(selectedWeapon == 12)
                                                        {
                                                            if(SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)
                                                            {
                                                                crosshairHUD.sprite = crosshair[5];
                                                                axe.SetActive(false);
                                                                dagger.SetActive(false);
                                                                pistol.SetActive(false);
                                                                shotgun.SetActive(false);
                                                                superShotgun.SetActive(false);
                                                                smg.SetActive(false);
                                                                minigun.SetActive(false);
                                                                wand.SetActive(false);
                                                                rocketlauncher.SetActive(false);
                                                                dynamite.SetActive(false);
                                                                crossbow.SetActive(false);
                                                                flamethrower.SetActive(false);
                                                                railgun.SetActive(true);
                                                                reactor.SetActive(false);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(selectedWeapon == 13)
                                                            {
                                                                if(SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)
                                                                {
                                                                    crosshairHUD.sprite = crosshair[5];
                                                                    axe.SetActive(false);
                                                                    dagger.SetActive(false);
                                                                    pistol.SetActive(false);
                                                                    shotgun.SetActive(false);
                                                                    superShotgun.SetActive(false);
                                                                    smg.SetActive(false);
                                                                    minigun.SetActive(false);
                                                                    wand.SetActive(false);
                                                                    rocketlauncher.SetActive(false);
                                                                    dynamite.SetActive(false);
                                                                    crossbow.SetActive(false);
                                                                    flamethrower.SetActive(false);
                                                                    railgun.SetActive(false);
                                                                    reactor.SetActive(true);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Settles the current index on an owned weapon without incrementing it, then refreshes icons
    /// and objects. An owned weapon stays; an unowned one from 2 to 13 moves up to the next owned
    /// one, wrapping to the dagger past 13. No sound plays and the bar timer is untouched. Example:
    /// index 9 with gotRocketLauncher 0 and gotCrossbow 1 becomes 10.
    /// </summary>
    public virtual void findNextWeapon()
    {
        switchWeaponForward();
        setSelectedWeapon();
    }

    /// <summary>
    /// Selects the given index directly, with no walk, sound or bar display. For indices 2 to 13
    /// the ownership flag must already be 1 for the weapon object to switch; otherwise only the
    /// icons change. A value outside 0 to 13 enlarges no icon and changes no object.
    /// </summary>
    public virtual void pickupWeapon(int weapon)
    {
        selectedWeapon = weapon;
        setSelectedWeapon();
    }

    /// <summary>
    /// Empty method; calling it has no effect.
    /// </summary>
    public virtual void Main()
    {
    }
}
