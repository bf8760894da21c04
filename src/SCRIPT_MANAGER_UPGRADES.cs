/*
 * Runs the weapon upgrade screen. Twelve weapons each offer two upgrades that exclude each other,
 * and each weapon's state field records which one, if any, was bought. Update polls shared player
 * data every frame: it shows the window and one of three pages, writes costs and points into
 * labels, and sets each slot's sprite and visibility from weapon ownership, points and state.
 * Clicking a slot calls a SelectedUpgrade method, which stores a key in currentSelectedUpgrade.
 * checkConfirmUpgrade or buyUpgrade then maps that key to an Upgrade method, which checks the
 * points, charges them and sets the state. After every purchase attempt, page change or load,
 * updateBoughtState clears the key, so each purchase needs a fresh selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Boo.Lang.Runtime;

/// <summary>
/// Most UI and slot references below must be assigned in the scene. Update dereferences them every
/// frame without null checks, so an unassigned one throws there and stops the rest of that frame's
/// refresh.
/// </summary>
[Serializable]
public class SCRIPT_MANAGER_UPGRADES : MonoBehaviour
{
    /// <summary>
    /// Label that Update rewrites every frame with the player's current unlock points.
    /// </summary>
    [HeaderAttribute("UI UPGRADES")]
    public Text availableUPUpgrades;
    /// <summary>
    /// Price in unlock points for either of the axe's two upgrades. Each weapon has one cost shared
    /// by both its slots, so slot 1 and slot 2 charge the same amount. The constructor sets the
    /// default prices.
    /// </summary>
    public int axeUpgradeCost;
    public int pistolUpgradeCost;
    public int shotgunUpgradeCost;
    public int superShotgunUpgradeCost;
    public int smgUpgradeCost;
    public int rocketLauncherUpgradeCost;
    /// <summary>
    /// Cost for the wand slots. The wand's bought state is kept in staffUpgrade and its labels are
    /// the staff cost labels, so these three names refer to one weapon.
    /// </summary>
    public int wandUpgradeCost;
    public int crossbowUpgradeCost;
    public int dynamiteUpgradeCost;
    /// <summary>
    /// Cost for the railgun slots, whose state is laserUpgrade. The railgun objects, the laser
    /// fields and the Railgun selection keys all refer to one weapon.
    /// </summary>
    public int laserUpgradeCost;
    public int flamerUpgradeCost;
    public int minigunUpgradeCost;
    public int selectedUpgrade;
    /// <summary>
    /// Index of the visible page, 0 to 2. NextPage and PreviousPage can push it one step outside
    /// that range, and Update wraps it back: 3 becomes 0 and -1 becomes 2.
    /// </summary>
    public int activePage;
    /// <summary>
    /// Update polls this every frame to show or hide upgradesWindow. Set it through
    /// setUpgradesOpened so the confirm window and the selection are reset as well.
    /// </summary>
    public bool upgradesOpened;

    // 0 = no upgrade, 1 = first upgrade, 2 = second upgrade
    public int axeUpgrade;
    public int pistolUpgrade;
    /// <summary>
    /// Bought state of the wand. UpgradeWand1 and UpgradeWand2, the wand branch of Update and
    /// getStaffUpgrade all use this field.
    /// </summary>
    public int staffUpgrade;
    public int shotgunUpgrade;
    public int superShotgunUpgrade;
    public int smgUpgrade;
    public int minigunUpgrade;
    public int dynamiteUpgrade;
    public int rocketLauncherUpgrade;
    public int crossbowUpgrade;
    public int flamerUpgrade;
    /// <summary>
    /// Bought state of the railgun, always read together with laserUpgradeCost.
    /// </summary>
    public int laserUpgrade;

    /// <summary>
    /// Key of the slot last clicked, such as AxeUpgrade1, which buyUpgrade matches against a fixed
    /// list. An empty string means nothing is selected, and buyUpgrade then calls no Upgrade
    /// method.
    /// </summary>
    public string currentSelectedUpgrade;

    /// <summary>
    /// Confirmation dialog, shown on a buy click while the BuyWarning preference is 0. buyUpgrade,
    /// cancelConfirmUpgrade and setUpgradesOpened hide it.
    /// </summary>
    public GameObject confirmWindow;
    /// <summary>
    /// Gets input focus when the confirm window opens, so navigation starts inside the dialog.
    /// </summary>
    public GameObject confirmWindowFirstOption;
    /// <summary>
    /// Gets focus back after buyUpgrade closes the confirm window.
    /// </summary>
    public GameObject previousPageButton;
    public GameObject upgradesWindow;
    /// <summary>
    /// Update keeps exactly one of the three pages active, chosen by activePage.
    /// </summary>
    public GameObject UpgradesPage1;
    public GameObject UpgradesPage2;
    public GameObject UpgradesPage3;
    /// <summary>
    /// Buy button. Only a SelectedUpgrade method turns it on, and only when the selected slot is
    /// affordable and unbought. updateBoughtState and closing the screen hide it.
    /// </summary>
    public GameObject upgradeButton;
    /// <summary>
    /// Slot sprites: upgradeNotAvailable for a slot the player cannot buy yet, upgradeAvailable for
    /// one that is affordable and unbought, and upgradeBought for the slot whose upgrade was taken.
    /// </summary>
    public Sprite upgradeNotAvailable;
    public Sprite upgradeAvailable;
    public Sprite upgradeBought;
    /// <summary>
    /// Description and name of the selected slot, filled from localization keys by the
    /// SelectedUpgrade methods. LoadUpgrades and ResetUpgrades blank the description.
    /// </summary>
    public Text upgradesDescription;
    public Text upgradeName;

    //Axe Upgrades
    public GameObject axe1;
    /// <summary>
    /// Each weapon has two slot objects, its first and second upgrade. Update sets their Image
    /// sprite and active flag, and once one is bought the other is hidden.
    /// </summary>
    public GameObject axe2;
    //Pistol Upgrades
    public GameObject pistol1;
    public GameObject pistol2;
    //Shotgun Upgrades
    public GameObject shotgun1;
    public GameObject shotgun2;
    //Supershotgun Upgrades
    public GameObject supershotgun1;
    public GameObject supershotgun2;
    //SMG Upgrades
    public GameObject smg1;
    public GameObject smg2;
    //RocketLauncher Upgrades
    public GameObject rocketlauncher1;
    public GameObject rocketlauncher2;
    //Wand Upgrades
    public GameObject wand1;
    public GameObject wand2;
    //Crossbow Upgrades
    public GameObject crossbow1;
    public GameObject crossbow2;
    //Dynamite upgrades
    public GameObject dynamite1;
    public GameObject dynamite2;
    //Railgun upgrades
    public GameObject railgun1;
    /// <summary>
    /// The railgun slot objects are driven by gotRailgun, laserUpgrade and laserUpgradeCost.
    /// </summary>
    public GameObject railgun2;
    //Flamer upgrades
    public GameObject flamer1;
    public GameObject flamer2;
    //Minigun Upgrades
    public GameObject minigun1;
    public GameObject minigun2;

    /// <summary>
    /// Two cost labels per weapon, one per slot. Update writes the weapon's single shared cost into
    /// both every frame.
    /// </summary>
    public Text axeUpgradeCost1UI;
    public Text axeUpgradeCost2UI;
    public Text pistolUpgradeCost1UI;
    public Text pistolUpgradeCost2UI;
    public Text shotgunUpgradeCost1UI;
    public Text shotgunUpgradeCost2UI;
    public Text superShotgunUpgradeCost1UI;
    public Text superShotgunUpgradeCost2UI;
    public Text smgUpgradeCost1UI;
    public Text smgUpgradeCost2UI;
    public Text rocketLauncherUpgradeCost1UI;
    public Text rocketLauncherUpgradeCost2UI;
    public Text dynamiteUpgradeCost1UI;
    public Text dynamiteUpgradeCost2UI;
    public Text laserUpgradeCost1UI;
    public Text laserUpgradeCost2UI;
    public Text minigunUpgradeCost1UI;
    public Text minigunUpgradeCost2UI;
    public Text flamerUpgradeCost1UI;
    public Text flamerUpgradeCost2UI;
    /// <summary>
    /// The staff labels show wandUpgradeCost, matching the wand slots.
    /// </summary>
    public Text staffUpgradeCost1UI;
    public Text staffUpgradeCost2UI;
    public Text crossbowUpgradeCost1UI;
    public Text crossbowUpgradeCost2UI;

    [HeaderAttribute("AUDIO")]
    public AudioClip selectAudio;
    public AudioClip clickAudio;
    /// <summary>
    /// Plays buySound on a successful purchase and cannotBuySound when the points or the state
    /// forbid it.
    /// </summary>
    public AudioSource soundSource;
    public AudioClip buySound;
    public AudioClip cannotBuySound;

    /// <summary>
    /// Sets default prices. As with any serialized MonoBehaviour field, values saved with the scene
    /// or prefab replace these after construction, so a price change must also be made where the
    /// component is serialized.
    /// </summary>
    public SCRIPT_MANAGER_UPGRADES()
    {
        axeUpgradeCost = 1;
        pistolUpgradeCost = 2;
        shotgunUpgradeCost = 3;
        superShotgunUpgradeCost = 4;
        smgUpgradeCost = 3;
        rocketLauncherUpgradeCost = 4;
        wandUpgradeCost = 3;
        crossbowUpgradeCost = 4;
        dynamiteUpgradeCost = 4;
        laserUpgradeCost = 5;
        flamerUpgradeCost = 3;
        minigunUpgradeCost = 4;
    }


    /// <summary>
    /// Restores each weapon's bought state from FileBasedPrefs, one key per weapon, and a missing
    /// key yields 0 (nothing bought). A stored value other than 0, 1 or 2 matches none of Update's
    /// state branches, so that weapon's slots keep their previous look. The Upgrade methods also
    /// refuse it, since they require 0.
    /// </summary>
    public virtual void LoadUpgrades()
    {
        axeUpgrade = FileBasedPrefs.GetInt("AxeUpgrade", 0);
        // The wand's state is stored under the StaffUpgrade key.
        staffUpgrade = FileBasedPrefs.GetInt("StaffUpgrade", 0);
        pistolUpgrade = FileBasedPrefs.GetInt("PistolUpgrade", 0);
        shotgunUpgrade = FileBasedPrefs.GetInt("ShotgunUpgrade", 0);
        superShotgunUpgrade = FileBasedPrefs.GetInt("SuperShotgunUpgrade", 0);
        smgUpgrade = FileBasedPrefs.GetInt("SmgUpgrade", 0);
        minigunUpgrade = FileBasedPrefs.GetInt("MinigunUpgrade", 0);
        dynamiteUpgrade = FileBasedPrefs.GetInt("DynamiteUpgrade", 0);
        rocketLauncherUpgrade = FileBasedPrefs.GetInt("RocketLauncherUpgrade", 0);
        crossbowUpgrade = FileBasedPrefs.GetInt("CrossbowUpgrade", 0);
        flamerUpgrade = FileBasedPrefs.GetInt("FlamerUpgrade", 0);
        laserUpgrade = FileBasedPrefs.GetInt("LaserUpgrade", 0);
        // Clears any selection and hides the buy button, so a key chosen before loading cannot be
        // bought against the new states.
        updateBoughtState();

        upgradesDescription.text = string.Empty;
    }


    /// <summary>
    /// Sets every weapon back to not bought, in memory only. The FileBasedPrefs keys read by
    /// LoadUpgrades are left untouched, and unlock points are not given back.
    /// </summary>
    public virtual void ResetUpgrades()
    {
        axeUpgrade = 0;
        staffUpgrade = 0;
        pistolUpgrade = 0;
        shotgunUpgrade = 0;
        superShotgunUpgrade = 0;
        smgUpgrade = 0;
        minigunUpgrade = 0;
        dynamiteUpgrade = 0;
        rocketLauncherUpgrade = 0;
        crossbowUpgrade = 0;
        flamerUpgrade = 0;
        laserUpgrade = 0;
        updateBoughtState();

        upgradesDescription.text = string.Empty;
    }


    /// <summary>
    /// Polling refresh that Unity runs every frame while the component is enabled. Nothing here
    /// reacts to events: every label, page and slot is recomputed from this class's fields and the
    /// static data in SCRIPT_PLAYER_SYSTEM. Changes made anywhere else therefore show up on the
    /// next frame.
    /// </summary>
    public virtual void Update()
    {
        // Shows the player's current unlock points. Adding the number to an empty string through
        // the Boo runtime turns it into text.
        availableUPUpgrades.text = ""+RuntimeServices.op_Addition(string.Empty, (object)SCRIPT_PLAYER_SYSTEM.unlockPoints);

        if (upgradesOpened)
        {
            // The window's visibility follows upgradesOpened every frame, so setting the flag is
            // enough to open or close it.
            upgradesWindow.SetActive(true);
            // While the screen is open, this static flag on SCRIPT_PLAYER_SYSTEM is forced to
            // false every frame.
            SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        }


        if (!upgradesOpened)
            upgradesWindow.SetActive(false);

        // Exactly one page object is active for activePage 0, 1 or 2. For any other value none of
        // these blocks runs, and the pages keep their last state.
        if (activePage == 0)
        {
            UpgradesPage1.SetActive(true);
            UpgradesPage2.SetActive(false);
            UpgradesPage3.SetActive(false);
        }

        if (activePage == 1)
        {
            UpgradesPage1.SetActive(false);
            UpgradesPage2.SetActive(true);
            UpgradesPage3.SetActive(false);
        }

        if (activePage == 2)
        {
            UpgradesPage1.SetActive(false);
            UpgradesPage2.SetActive(false);
            UpgradesPage3.SetActive(true);
        }

        // Wrapping happens after the page blocks. Example: on page index 2, NextPage makes
        // activePage 3. In that frame no page block matches and the old page stays visible, the
        // wrap sets 0, and the next frame shows the first page. PreviousPage from 0 gives -1,
        // which becomes 2 the same way.
        if (activePage < 0) activePage = 2;
        if (activePage > 2) activePage = 0;


    //TEXT
    //UPGRADES
        axeUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)axeUpgradeCost);
        // Both slots of a weapon cost the same, so both labels show one value.
        axeUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)axeUpgradeCost);

        pistolUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)pistolUpgradeCost);
        pistolUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)pistolUpgradeCost);

        // The staff labels take the wand's cost.
        staffUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)wandUpgradeCost);
        staffUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)wandUpgradeCost);

        shotgunUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)shotgunUpgradeCost);
        shotgunUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)shotgunUpgradeCost);

        superShotgunUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)superShotgunUpgradeCost);
        superShotgunUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)superShotgunUpgradeCost);

        smgUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)smgUpgradeCost);
        smgUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)smgUpgradeCost);

        rocketLauncherUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)rocketLauncherUpgradeCost);
        rocketLauncherUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)rocketLauncherUpgradeCost);

        dynamiteUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)dynamiteUpgradeCost);
        dynamiteUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)dynamiteUpgradeCost);

        laserUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)laserUpgradeCost);
        laserUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)laserUpgradeCost);

        minigunUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)minigunUpgradeCost);
        minigunUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)minigunUpgradeCost);

        flamerUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)flamerUpgradeCost);
        flamerUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)flamerUpgradeCost);

        crossbowUpgradeCost1UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)crossbowUpgradeCost);
        crossbowUpgradeCost2UI.text = ""+RuntimeServices.op_Addition(string.Empty, (object)crossbowUpgradeCost);



        //IMAGES


        //axe -----------------------------------------------
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)axeUpgradeCost && axeUpgrade == 0)
        {
            ((Image)axe1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // First axe slot. The axe has no ownership flag, so unlike every other weapon its
            // slots are always evaluated. With nothing bought and fewer points than the cost, the
            // slot is shown with the locked sprite.
            axe1.SetActive(true);
        }
        else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            ((Image)axe1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
            // Nothing bought and enough points: the slot is shown with the available sprite.
            axe1.SetActive(true);
        }
        else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 2)
        {
            ((Image)axe1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Slot 2 was taken and the points cover the cost, so slot 1 is hidden. With fewer
            // points no branch of this chain matches, and the slot-2 chain below hides slot 1
            // instead.
            axe1.SetActive(false);
        }
        else if (axeUpgrade == 1)
        {
            ((Image)axe1.GetComponent(typeof(Image))).sprite = upgradeBought;
            // Slot 1 was taken: it shows the bought sprite and slot 2 is hidden, whatever the
            // points.
            axe1.SetActive(true);
            axe2.SetActive(false);
        }

        // The slot-2 chain mirrors slot 1 with states 1 and 2 swapped. Example: axeUpgrade 2, 0
        // points, cost 1. The slot-1 chain matched nothing, so this chain reaches its last branch,
        // shows slot 2 as bought and turns slot 1 off.
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)axeUpgradeCost && axeUpgrade == 0)
        {
            ((Image)axe2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            axe2.SetActive(true);
        }
        else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            ((Image)axe2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
            axe2.SetActive(true);
        }
        else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 1)
        {
            ((Image)axe2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Slot 1 was taken and the points cover the cost, so slot 2 is hidden. With fewer
            // points, the slot-1 chain above has already hidden it.
            axe2.SetActive(false);
        }
        else if (axeUpgrade == 2)
        {
            ((Image)axe2.GetComponent(typeof(Image))).sprite = upgradeBought;
            // Slot 2 was taken: slot 2 gets the bought sprite and slot 1 is hidden.
            axe2.SetActive(true);
            axe1.SetActive(false);
        }
        //pistol ----------------
        if (SCRIPT_PLAYER_SYSTEM.gotPistol == 1)  
        {
            // The pistol slots are evaluated only when gotPistol is 1; any other value takes the
            // else branch. Inside, both chains follow the axe's state rules using pistolUpgrade
            // and pistolUpgradeCost.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)pistolUpgradeCost && pistolUpgrade == 0)
            {
                ((Image)pistol1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                pistol1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
            {
                ((Image)pistol1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                pistol1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 2)
            {
                ((Image)pistol1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                pistol1.SetActive(false);
            }
            else if (pistolUpgrade == 1)
            {
                ((Image)pistol1.GetComponent(typeof(Image))).sprite = upgradeBought;
                pistol1.SetActive(true);
                pistol2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)pistolUpgradeCost && pistolUpgrade == 0)
            {
                ((Image)pistol2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                pistol2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
            {
                ((Image)pistol2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                pistol2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 1)
            {
                ((Image)pistol2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                pistol2.SetActive(false);
            }
            else if (pistolUpgrade == 2)
            {
                ((Image)pistol2.GetComponent(typeof(Image))).sprite = upgradeBought;
                pistol2.SetActive(true);
                pistol1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {           
            ((Image)pistol1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)pistol2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Weapon not owned: both slots get the locked sprite and are hidden, even if
            // pistolUpgrade already records a purchase. A loaded state stays invisible until the
            // ownership flag becomes 1.
            pistol1.SetActive(false);
            pistol2.SetActive(false);
        }

        //shotgun ---------------
        if (SCRIPT_PLAYER_SYSTEM.gotShotgun == 1) 
        {
            // Shotgun block, gated by gotShotgun. Example with cost 3: at 2 points and state 0
            // both slots show locked, and at 3 points both show available. After slot 1 is bought,
            // it shows bought and slot 2 is hidden.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)shotgunUpgradeCost && shotgunUpgrade == 0)
            {
                ((Image)shotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                shotgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
            {
                ((Image)shotgun1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                shotgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 2)
            {
                ((Image)shotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                shotgun1.SetActive(false);
            }
            else if (shotgunUpgrade == 1)
            {
                ((Image)shotgun1.GetComponent(typeof(Image))).sprite = upgradeBought;
                shotgun1.SetActive(true);
                shotgun2.SetActive(false);

            }
           
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)shotgunUpgradeCost && shotgunUpgrade == 0)
            {
                ((Image)shotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                shotgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
            {
                ((Image)shotgun2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                shotgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 1)
            {
                ((Image)shotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                shotgun2.SetActive(false);
            }
            else if (shotgunUpgrade == 2)
            {
                ((Image)shotgun2.GetComponent(typeof(Image))).sprite = upgradeBought;
                shotgun2.SetActive(true);
                shotgun1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {         
            ((Image)shotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)shotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Both shotgun slots stay hidden while the shotgun is not owned.
            shotgun2.SetActive(false);
            shotgun1.SetActive(false);
        }

        //supershotgun
        if (SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1) 
        {
            // Super shotgun block, gated by gotSuperShotgun. Its selection keys use the short name
            // SSG, while the fields here use superShotgun.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
            {
                ((Image)supershotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                supershotgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
            {
                ((Image)supershotgun1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                supershotgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 2)
            {
                ((Image)supershotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                supershotgun1.SetActive(false);
            }
            else if (superShotgunUpgrade == 1)
            {
                ((Image)supershotgun1.GetComponent(typeof(Image))).sprite = upgradeBought;
                supershotgun1.SetActive(true);
                supershotgun2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
            {
                ((Image)supershotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                supershotgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
            {
                ((Image)supershotgun2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                supershotgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 1)
            {
                ((Image)supershotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                supershotgun2.SetActive(false);
            }
            else if (superShotgunUpgrade == 2)
            {
                ((Image)supershotgun2.GetComponent(typeof(Image))).sprite = upgradeBought;
                supershotgun2.SetActive(true);
                supershotgun1.SetActive(false);
            }
        }
        else // Dont have the weapon yet
        { 
            ((Image)supershotgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)supershotgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Hidden while the super shotgun is not owned.
            supershotgun1.SetActive(false);
            supershotgun2.SetActive(false);
        }



        //SMG---------------------------
        
        if (SCRIPT_PLAYER_SYSTEM.gotSMG == 1) 
        {
            // SMG block, gated by gotSMG. Example with cost 3 and 5 points: both slots show
            // available. Buying slot 2 leaves 2 points, and from then on slot 2 shows bought and
            // slot 1 is hidden, regardless of points.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)smgUpgradeCost && smgUpgrade == 0)
            {
                ((Image)smg1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                smg1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
            {
                ((Image)smg1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                smg1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 2)
            {
                ((Image)smg1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                smg1.SetActive(false);
            }
            else if (smgUpgrade == 1)
            {
                ((Image)smg1.GetComponent(typeof(Image))).sprite = upgradeBought;
                smg1.SetActive(true);
                smg2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)smgUpgradeCost && smgUpgrade == 0)
            {
                ((Image)smg2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                smg2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
            {
                ((Image)smg2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                smg2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 1)
            {
                ((Image)smg2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                smg2.SetActive(false);
            }
            else if (smgUpgrade == 2)
            {
                ((Image)smg2.GetComponent(typeof(Image))).sprite = upgradeBought;
                smg2.SetActive(true);
                smg1.SetActive(false);
            }
        }
        else // Dont have the weapon yet
        {
            ((Image)smg1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)smg2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Hidden while the SMG is not owned.
            smg1.SetActive(false);
            smg2.SetActive(false);
        }

        //Minigun
        if (SCRIPT_PLAYER_SYSTEM.gotMinigun == 1) 
        {
            // Minigun block, gated by gotMinigun, with a default cost of 4.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)minigunUpgradeCost && minigunUpgrade == 0)
            {
                ((Image)minigun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                minigun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
            {
                ((Image)minigun1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                minigun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 2)
            {
                ((Image)minigun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                minigun1.SetActive(false);
            }
            else if (minigunUpgrade == 1)
            {
                ((Image)minigun1.GetComponent(typeof(Image))).sprite = upgradeBought;
                minigun1.SetActive(true);
                minigun2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)minigunUpgradeCost && minigunUpgrade == 0)
            {
                ((Image)minigun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                minigun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
            {
                ((Image)minigun2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                minigun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 1)
            {
                ((Image)minigun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                minigun2.SetActive(false);
            }
            else if (minigunUpgrade == 2)
            {
                ((Image)minigun2.GetComponent(typeof(Image))).sprite = upgradeBought;
                minigun2.SetActive(true);
                minigun1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)minigun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)minigun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Hidden while the minigun is not owned.
            minigun2.SetActive(false);
            minigun1.SetActive(false);
        }

        //rocket launcher

        if (SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1) 
        {
            // Rocket launcher block, gated by gotRocketLauncher, using the rocketLauncher fields.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
            {
                ((Image)rocketlauncher1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                rocketlauncher1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
            {
                ((Image)rocketlauncher1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                rocketlauncher1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 2)
            {
                ((Image)rocketlauncher1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                rocketlauncher1.SetActive(false);
            }
            else if (rocketLauncherUpgrade == 1)
            {
                ((Image)rocketlauncher1.GetComponent(typeof(Image))).sprite = upgradeBought;
                rocketlauncher1.SetActive(true);
                rocketlauncher2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
            {
                ((Image)rocketlauncher2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                rocketlauncher2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
            {
                ((Image)rocketlauncher2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                rocketlauncher2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 1)
            {
                ((Image)rocketlauncher2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                rocketlauncher2.SetActive(false);
            }
            else if (rocketLauncherUpgrade == 2)
            {
                ((Image)rocketlauncher2.GetComponent(typeof(Image))).sprite = upgradeBought;
                rocketlauncher2.SetActive(true);
                rocketlauncher1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)rocketlauncher2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)rocketlauncher1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            rocketlauncher2.SetActive(false);
            rocketlauncher1.SetActive(false);
        }

        //DYNAMITE
        if (SCRIPT_PLAYER_SYSTEM.gotDynamite == 1) 
        {
            // Dynamite block, gated by gotDynamite, with a default cost of 4.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
            {
                ((Image)dynamite1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                dynamite1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
            {
                ((Image)dynamite1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                dynamite1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 2)
            {
                ((Image)dynamite1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                dynamite1.SetActive(false);
            }
            else if (dynamiteUpgrade == 1)
            {
                ((Image)dynamite1.GetComponent(typeof(Image))).sprite = upgradeBought;
                dynamite1.SetActive(true);
                dynamite2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
            {
                ((Image)dynamite2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                dynamite2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
            {
                ((Image)dynamite2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                dynamite2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 1)
            {
                ((Image)dynamite2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                dynamite2.SetActive(false);
            }
            else if (dynamiteUpgrade == 2)
            {
                ((Image)dynamite2.GetComponent(typeof(Image))).sprite = upgradeBought;
                dynamite2.SetActive(true);
                dynamite1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)dynamite2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)dynamite1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            dynamite2.SetActive(false);
            dynamite1.SetActive(false);
        }

        //CROSSBOW
        if (SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1) 
        {
            // Crossbow block, gated by gotCrossbow.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)crossbowUpgradeCost && crossbowUpgrade == 0)
            {
                ((Image)crossbow1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                crossbow1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
            {
                ((Image)crossbow1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                crossbow1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 2)
            {
                ((Image)crossbow1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                crossbow1.SetActive(false);
            }
            else if (crossbowUpgrade == 1)
            {
                ((Image)crossbow1.GetComponent(typeof(Image))).sprite = upgradeBought;
                crossbow1.SetActive(true);
                crossbow2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)crossbowUpgradeCost && crossbowUpgrade == 0)
            {
                ((Image)crossbow2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                crossbow2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
            {
                ((Image)crossbow2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                crossbow2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 1)
            {
                ((Image)crossbow2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                crossbow2.SetActive(false);
            }
            else if (crossbowUpgrade == 2)
            {
                ((Image)crossbow2.GetComponent(typeof(Image))).sprite = upgradeBought;
                crossbow2.SetActive(true);
                crossbow1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)crossbow2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)crossbow1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            crossbow2.SetActive(false);
            crossbow1.SetActive(false);
        }

        //WAND
        if (SCRIPT_PLAYER_SYSTEM.gotWand == 1) 
        {
            // Wand block: ownership comes from gotWand, the cost from wandUpgradeCost and the
            // state from staffUpgrade.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)wandUpgradeCost && staffUpgrade == 0)
            {
                ((Image)wand1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                wand1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
            {
                ((Image)wand1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                wand1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 2)
            {
                ((Image)wand1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                wand1.SetActive(false);
            }
            else if (staffUpgrade == 1)
            {
                ((Image)wand1.GetComponent(typeof(Image))).sprite = upgradeBought;
                wand1.SetActive(true);
                wand2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)wandUpgradeCost && staffUpgrade == 0)
            {
                ((Image)wand2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                wand2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
            {
                ((Image)wand2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                wand2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 1)
            {
                ((Image)wand2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                wand2.SetActive(false);
            }
            else if (staffUpgrade == 2)
            {
                ((Image)wand2.GetComponent(typeof(Image))).sprite = upgradeBought;
                wand2.SetActive(true);
                wand1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)wand2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)wand1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            wand2.SetActive(false);
            wand1.SetActive(false);
        }

        //FLAMER
        if (SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1) 
        {
            // Flamer block, gated by gotFlamethrower, while the state and cost use the flamer
            // fields.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)flamerUpgradeCost && flamerUpgrade == 0)
            {
                ((Image)flamer1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                flamer1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
            {
                ((Image)flamer1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                flamer1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 2)
            {
                ((Image)flamer1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                flamer1.SetActive(false);
            }
            else if (flamerUpgrade == 1)
            {
                ((Image)flamer1.GetComponent(typeof(Image))).sprite = upgradeBought;
                flamer1.SetActive(true);
                flamer2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)flamerUpgradeCost && flamerUpgrade == 0)
            {
                ((Image)flamer2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                flamer2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
            {
                ((Image)flamer2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                flamer2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 1)
            {
                ((Image)flamer2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                flamer2.SetActive(false);
            }
            else if (flamerUpgrade == 2)
            {
                ((Image)flamer2.GetComponent(typeof(Image))).sprite = upgradeBought;
                flamer2.SetActive(true);
                flamer1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)flamer2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)flamer1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            flamer2.SetActive(false);
            flamer1.SetActive(false);
        }

        //LASER
        if (SCRIPT_PLAYER_SYSTEM.gotRailgun == 1) 
        {
            // Railgun block: gotRailgun gates it, while the cost and state are the laser fields.
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)laserUpgradeCost && laserUpgrade == 0)
            {
                ((Image)railgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                railgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
            {
                ((Image)railgun1.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                railgun1.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 2)
            {
                ((Image)railgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                railgun1.SetActive(false);
            }
            else if (laserUpgrade == 1)
            {
                ((Image)railgun1.GetComponent(typeof(Image))).sprite = upgradeBought;
                railgun1.SetActive(true);
                railgun2.SetActive(false);

            }
            
            if (SCRIPT_PLAYER_SYSTEM.unlockPoints < (float)laserUpgradeCost && laserUpgrade == 0)
            {
                ((Image)railgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                railgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
            {
                ((Image)railgun2.GetComponent(typeof(Image))).sprite = upgradeAvailable;
                railgun2.SetActive(true);
            }
            else if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 1)
            {
                ((Image)railgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
                railgun2.SetActive(false);
            }
            else if (laserUpgrade == 2)
            {
                ((Image)railgun2.GetComponent(typeof(Image))).sprite = upgradeBought;
                railgun2.SetActive(true);
                railgun1.SetActive(false);
            }
            
        }
        else // Dont have the weapon yet
        {
            ((Image)railgun2.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            ((Image)railgun1.GetComponent(typeof(Image))).sprite = upgradeNotAvailable;
            // Hidden while the railgun is not owned. This is the last weapon block of the frame.
            railgun2.SetActive(false);
            railgun1.SetActive(false);
        }
    }

    /// <summary>
    /// Handles a click on the first axe slot. It fills the name and description from localization
    /// keys and stores the key that buyUpgrade dispatches on. The buy button is turned on only when
    /// nothing of the axe is bought and the points cover the cost. This method never turns the
    /// button off, so it stays as the last call or updateBoughtState left it.
    /// </summary>
    public virtual void SelectedUpgradeAxe1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeAxe1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeAxe1Desc");
        currentSelectedUpgrade = "AxeUpgrade1";
        // UpgradeAxe1 repeats this test at purchase time, so points spent in between lead to the
        // cannot-buy sound rather than a purchase.
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// Differs from slot 1 only in its text keys and in the key AxeUpgrade2, which makes the
    /// purchase set state 2.
    /// </summary>
    public virtual void SelectedUpgradeAxe2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeAxe2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeAxe2Desc");
        currentSelectedUpgrade = "AxeUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First pistol slot. Its key PistolUpgrade1 leads to UpgradePistol1, which sets state 1.
    /// </summary>
    public virtual void SelectedUpgradePistol1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradePistol2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradePistol2Desc");
        currentSelectedUpgrade = "PistolUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradePistol2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradePistol1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradePistol1Desc");
        currentSelectedUpgrade = "PistolUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First shotgun slot, tested against shotgunUpgradeCost and shotgunUpgrade.
    /// </summary>
    public virtual void SelectedUpgradeShotgun1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeShotgun1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeShotgun1Desc");
        currentSelectedUpgrade = "ShotgunUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeShotgun2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeShotgun2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeShotgun2Desc");
        currentSelectedUpgrade = "ShotgunUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// The key here is SSGUpgrade1, which buyUpgrade maps to UpgradeSuperShotgun1.
    /// </summary>
    public virtual void SelectedUpgradeSSG1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeSSG1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeSSG1Desc");
        currentSelectedUpgrade = "SSGUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeSSG2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeSSG2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeSSG2Desc");
        currentSelectedUpgrade = "SSGUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First SMG slot. The key SMGUpgrade1 must match buyUpgrade's list exactly, including case.
    /// </summary>
    public virtual void SelectedUpgradeSMG1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeSMG1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeSMG1Desc");
        currentSelectedUpgrade = "SMGUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeSMG2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeSMG2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeSMG2Desc");
        currentSelectedUpgrade = "SMGUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First rocket launcher slot. Its key RocketLauncherUpgrade1 leads to UpgradeRocketLauncher1.
    /// </summary>
    public virtual void SelectedUpgradeRocketLauncher1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeRocketLauncher2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeRocketLauncher2Desc");
        currentSelectedUpgrade = "RocketLauncherUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeRocketLauncher2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeRocketLauncher1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeRocketLauncher1Desc");
        currentSelectedUpgrade = "RocketLauncherUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First wand slot. The text comes from the Staff localization keys, the key is WandUpgrade1,
    /// and the test reads staffUpgrade.
    /// </summary>
    public virtual void SelectedUpgradeWand1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeStaff1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeStaff1Desc");
        currentSelectedUpgrade = "WandUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeWand2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeStaff2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeStaff2Desc");
        currentSelectedUpgrade = "WandUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First crossbow slot, tested against crossbowUpgradeCost.
    /// </summary>
    public virtual void SelectedUpgradeCrossbow1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeCrossbow1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeCrossbow1Desc");
        currentSelectedUpgrade = "CrossbowUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeCrossbow2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeCrossbow2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeCrossbow2Desc");
        currentSelectedUpgrade = "CrossbowUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First dynamite slot. Its key DynamiteUpgrade1 leads to UpgradeDynamite1.
    /// </summary>
    public virtual void SelectedUpgradeDynamite1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeDynamite1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeDynamite1Desc");
        currentSelectedUpgrade = "DynamiteUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeDynamite2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeDynamite2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeDynamite2Desc");
        currentSelectedUpgrade = "DynamiteUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First railgun slot. buyUpgrade dispatches the key RailgunUpgrade1 to UpgradeLaser1, and the
    /// test uses the laser cost and state.
    /// </summary>
    public virtual void SelectedUpgradeRailgun1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeRailgun1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeRailgun1Desc");
        currentSelectedUpgrade = "RailgunUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeRailgun2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeRailgun2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeRailgun2Desc");
        currentSelectedUpgrade = "RailgunUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First flamer slot. The key FlamethrowerUpgrade1 maps to UpgradeFlamer1.
    /// </summary>
    public virtual void SelectedUpgradeFlamer1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeFlamethrower1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeFlamethrower1Desc");
        currentSelectedUpgrade = "FlamethrowerUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeFlamer2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeFlamethrower2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeFlamethrower2Desc");
        currentSelectedUpgrade = "FlamethrowerUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// First minigun slot, tested against minigunUpgradeCost.
    /// </summary>
    public virtual void SelectedUpgradeMinigun1()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeMinigun1");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeMinigun1Desc");
        currentSelectedUpgrade = "MinigunUpgrade1";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    public virtual void SelectedUpgradeMinigun2()
    {
        upgradeName.text = LocalizationText.GetText("lblUpgradeMinigun2");
        upgradesDescription.text = LocalizationText.GetText("lblUpgradeMinigun2Desc");
        currentSelectedUpgrade = "MinigunUpgrade2";
        if (SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
        {
            upgradeButton.SetActive(true);
        }
    }

    /// <summary>
    /// Entry point for the buy button. While the BuyWarning preference is 0, it opens the confirm
    /// window and sets the preference to 1 without buying anything. Any later call buys at once.
    /// buyUpgrade closes the confirm window itself when it is open.
    /// </summary>
    public virtual void checkConfirmUpgrade()
    {
        if (FileBasedPrefs.GetInt("BuyWarning", 0) == 0)
        {
            confirmWindow.SetActive(true);
            // Moves focus into the dialog so navigation starts on its first option.
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(confirmWindowFirstOption);
            // Written before any purchase happens, so the warning shows once and stays off until
            // cancelConfirmUpgrade writes 0 again.
            FileBasedPrefs.SetInt("BuyWarning", 1);
        }
        else
            buyUpgrade();
    }

    /// <summary>
    /// Closing the dialog without buying re-arms the warning, so the next buy click shows it again.
    /// </summary>
    public virtual void cancelConfirmUpgrade()
    {
        FileBasedPrefs.SetInt("BuyWarning", 0);
        confirmWindow.SetActive(false);
    }

    /// <summary>
    /// Runs the purchase for currentSelectedUpgrade, closes the confirm window, then counts a
    /// successful purchase on one platform. Keys are compared with exact Equals. An empty or
    /// unknown key calls no Upgrade method and plays no sound, but the window is still closed.
    /// </summary>
    public virtual void buyUpgrade()
    {
        // A successful Upgrade method raises one state from 0 to 1 or 2, and a failed one changes
        // none, so comparing the sum before and after shows whether something was bought. Example:
        // axe 1 and pistol 2 give 3. Buying shotgun slot 2 makes 5, while a refused purchase
        // leaves 3.
        int stateBefore = upgradeStateSum();
        // Each Upgrade method ends with updateBoughtState, which clears currentSelectedUpgrade, so
        // one call buys at most one upgrade.
        if (currentSelectedUpgrade.Equals("AxeUpgrade1"))
            UpgradeAxe1();
        else if (currentSelectedUpgrade.Equals("AxeUpgrade2"))
            UpgradeAxe2();
        else if (currentSelectedUpgrade.Equals("PistolUpgrade1"))
            UpgradePistol1();
        else if (currentSelectedUpgrade.Equals("PistolUpgrade2"))
            UpgradePistol2();
        else if (currentSelectedUpgrade.Equals("ShotgunUpgrade1"))
            UpgradeShotgun1();
        else if (currentSelectedUpgrade.Equals("ShotgunUpgrade2"))
            UpgradeShotgun2();
        else if (currentSelectedUpgrade.Equals("SSGUpgrade1"))
            UpgradeSuperShotgun1();
        else if (currentSelectedUpgrade.Equals("SSGUpgrade2"))
            UpgradeSuperShotgun2();
        else if (currentSelectedUpgrade.Equals("SMGUpgrade1"))
            UpgradeSMG1();
        else if (currentSelectedUpgrade.Equals("SMGUpgrade2"))
            UpgradeSMG2();
        else if (currentSelectedUpgrade.Equals("MinigunUpgrade1"))
            UpgradeMinigun1();
        else if (currentSelectedUpgrade.Equals("MinigunUpgrade2"))
            UpgradeMinigun2();
        else if (currentSelectedUpgrade.Equals("RocketLauncherUpgrade1"))
            UpgradeRocketLauncher1();
        else if (currentSelectedUpgrade.Equals("RocketLauncherUpgrade2"))
            UpgradeRocketLauncher2();
        else if (currentSelectedUpgrade.Equals("DynamiteUpgrade1"))
            UpgradeDynamite1();
        else if (currentSelectedUpgrade.Equals("DynamiteUpgrade2"))
            UpgradeDynamite2();
        else if (currentSelectedUpgrade.Equals("RailgunUpgrade1"))
            UpgradeLaser1();
        else if (currentSelectedUpgrade.Equals("RailgunUpgrade2"))
            UpgradeLaser2();
        else if (currentSelectedUpgrade.Equals("WandUpgrade1"))
            UpgradeWand1();
        else if (currentSelectedUpgrade.Equals("WandUpgrade2"))
            UpgradeWand2();
        else if (currentSelectedUpgrade.Equals("CrossbowUpgrade1"))
            UpgradeCrossbow1();
        else if (currentSelectedUpgrade.Equals("CrossbowUpgrade2"))
            UpgradeCrossbow2();
        else if (currentSelectedUpgrade.Equals("FlamethrowerUpgrade1"))
            UpgradeFlamer1();
        else if (currentSelectedUpgrade.Equals("FlamethrowerUpgrade2"))
            UpgradeFlamer2();

        // The dialog is closed whether or not the purchase succeeded, and focus goes back to the
        // page navigation.
        if (confirmWindow.activeSelf)
        {
            confirmWindow.SetActive(false);
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(previousPageButton);

        }
        
        // STEAM and GOG ACHIEVEMENT
        int tempInt;
        // The platform statistic is updated only when the Upgrade method above bought something.
        // Only one platform is updated: GOG is checked first, and Steam only
        // when GOG is not enabled.
        if (upgradeStateSum() == stateBefore)
            return;
        tempInt = 0;
        if (DefineChecker.Instance.GogEnabled)
        {
            if (GalaxyManager.Instance != null)
            {
                // Read, add one, then read back. The achievement is granted only when the
                // read-back value is exactly 10, which is the purchase that brings the stat to 10.
                tempInt = GalaxyManager.Instance.StatsAndAchievements.GetStatInt("upgradedWeapons");
                GalaxyManager.Instance.StatsAndAchievements.SetStatInt("upgradedWeapons", tempInt + 1);
                tempInt = GalaxyManager.Instance.StatsAndAchievements.GetStatInt("upgradedWeapons");
                if (tempInt == 10)
                    GalaxyManager.Instance.StatsAndAchievements.SetAchievement("upgradedArsenal");
            }
        }
        else if (DefineChecker.Instance.SteamEnabled)
        {
            // The Steam branch runs only when GOG is disabled. It checks SteamManager.Instance,
            // then works through SteamManager.Handler with the same stat name, increment and
            // threshold of 10.
            if (SteamManager.Instance != null)
            {
                tempInt = SteamManager.Handler.GetStatInt("upgradedWeapons");
                SteamManager.Handler.SetStatInt("upgradedWeapons", tempInt + 1);
                tempInt = SteamManager.Handler.GetStatInt("upgradedWeapons");
                if (tempInt == 10)
                    SteamManager.Handler.SetAchievement("upgradedArsenal");
            }
        }

    }

    /// <summary>
    /// Buys the axe's first upgrade when nothing of the axe is bought and the points cover the
    /// cost: it plays buySound, subtracts the cost and sets state 1. Otherwise it plays
    /// cannotBuySound and changes nothing. Example: cost 1 and 3 points leave 2 points and
    /// axeUpgrade 1. A later call for either axe slot fails because the state is no longer 0.
    /// </summary>
    public virtual void UpgradeAxe1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            // Runs only after the test above, so points at or above the cost end at zero or more.
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= axeUpgradeCost;
            axeUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);

        }
        // Runs on success and failure alike: it hides the buy button and clears the selection, so
        // the player must pick a slot again before another purchase.
        updateBoughtState();
    }

    /// <summary>
    /// Same test and the same price as UpgradeAxe1, but records state 2. The two axe upgrades
    /// exclude each other through their shared state field.
    /// </summary>
    public virtual void UpgradeAxe2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)axeUpgradeCost && axeUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= axeUpgradeCost;
            axeUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First pistol slot, cost 2 by default. Example: 2 points buy it and leave 0, while with 1
    /// point the cannot-buy sound plays.
    /// </summary>
    public virtual void UpgradePistol1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= pistolUpgradeCost;
            
            pistolUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second pistol slot, recorded as state 2 for the same cost.
    /// </summary>
    public virtual void UpgradePistol2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)pistolUpgradeCost && pistolUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= pistolUpgradeCost;

            pistolUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First shotgun slot, recorded as state 1 after paying shotgunUpgradeCost.
    /// </summary>
    public virtual void UpgradeShotgun1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= shotgunUpgradeCost;

            shotgunUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second shotgun slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeShotgun2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)shotgunUpgradeCost && shotgunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= shotgunUpgradeCost;
            shotgunUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First super shotgun slot, reached from the SSGUpgrade1 key.
    /// </summary>
    public virtual void UpgradeSuperShotgun1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= superShotgunUpgradeCost;
            superShotgunUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second super shotgun slot, reached from SSGUpgrade2.
    /// </summary>
    public virtual void UpgradeSuperShotgun2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)superShotgunUpgradeCost && superShotgunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= superShotgunUpgradeCost;
            superShotgunUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First SMG slot. Example with the default cost 3: 4 points leave 1 and smgUpgrade becomes 1.
    /// </summary>
    public virtual void UpgradeSMG1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= smgUpgradeCost;
            smgUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second SMG slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeSMG2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)smgUpgradeCost && smgUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= smgUpgradeCost;
            smgUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First rocket launcher slot, paying rocketLauncherUpgradeCost.
    /// </summary>
    public virtual void UpgradeRocketLauncher1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= rocketLauncherUpgradeCost;
            rocketLauncherUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second rocket launcher slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeRocketLauncher2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)rocketLauncherUpgradeCost && rocketLauncherUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= rocketLauncherUpgradeCost;
            rocketLauncherUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

   
    /// <summary>
    /// First wand slot: pays wandUpgradeCost and writes staffUpgrade.
    /// </summary>
    public virtual void UpgradeWand1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= wandUpgradeCost;
            staffUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second wand slot, also written to staffUpgrade.
    /// </summary>
    public virtual void UpgradeWand2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)wandUpgradeCost && staffUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= wandUpgradeCost;
            staffUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First crossbow slot, paying crossbowUpgradeCost.
    /// </summary>
    public virtual void UpgradeCrossbow1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= crossbowUpgradeCost;
            crossbowUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second crossbow slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeCrossbow2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)crossbowUpgradeCost && crossbowUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= crossbowUpgradeCost;
            crossbowUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }


    /// <summary>
    /// First dynamite slot, paying dynamiteUpgradeCost.
    /// </summary>
    public virtual void UpgradeDynamite1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= dynamiteUpgradeCost;
            dynamiteUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second dynamite slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeDynamite2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)dynamiteUpgradeCost && dynamiteUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= dynamiteUpgradeCost;
            dynamiteUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

   

    /// <summary>
    /// First railgun slot, reached from the RailgunUpgrade1 key. It pays laserUpgradeCost and
    /// writes laserUpgrade.
    /// </summary>
    public virtual void UpgradeLaser1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= laserUpgradeCost;
            laserUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second railgun slot, reached from RailgunUpgrade2.
    /// </summary>
    public virtual void UpgradeLaser2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)laserUpgradeCost && laserUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= laserUpgradeCost;
            laserUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First flamer slot, reached from the FlamethrowerUpgrade1 key.
    /// </summary>
    public virtual void UpgradeFlamer1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
        {

            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= flamerUpgradeCost;
            flamerUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second flamer slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeFlamer2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)flamerUpgradeCost && flamerUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= flamerUpgradeCost;
            flamerUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// First minigun slot, paying minigunUpgradeCost.
    /// </summary>
    public virtual void UpgradeMinigun1()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= minigunUpgradeCost;
            minigunUpgrade = 1;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Second minigun slot, recorded as state 2.
    /// </summary>
    public virtual void UpgradeMinigun2()
    {
        if ((float)SCRIPT_PLAYER_SYSTEM.unlockPoints >= (float)minigunUpgradeCost && minigunUpgrade == 0)
        {
            soundSource.PlayOneShot(buySound);
            SCRIPT_PLAYER_SYSTEM.unlockPoints -= minigunUpgradeCost;
            minigunUpgrade = 2;
        }
        else
        {
            soundSource.PlayOneShot(cannotBuySound);
        }
        updateBoughtState();
    }

    /// <summary>
    /// Moves one page forward, and Update wraps 3 back to 0 on its next runs. Clearing the
    /// selection keeps a buy button from the old page from staying visible on the new one.
    /// </summary>
    public virtual void NextPage()
    {
        activePage++;
        updateBoughtState();
    }

    /// <summary>
    /// Moves one page back, and Update turns -1 into 2.
    /// </summary>
    public virtual void PreviousPage()
    {
        activePage--;
        updateBoughtState();
    }

    /// <summary>
    /// Shared reset used after loading, resetting, every purchase attempt and every page change. It
    /// hides the buy button and forgets the selection, so buyUpgrade finds no key until a slot is
    /// chosen again. It changes no states or sprites; Update redraws those.
    /// </summary>
    public virtual void updateBoughtState()
    {
        upgradeButton.SetActive(false);
        currentSelectedUpgrade = string.Empty;
    }

    /// <summary>
    /// Returns the flag that Update uses to show or hide the window.
    /// </summary>
    public virtual bool getUpgradesOpened()
    {
        return upgradesOpened;
    }

    /// <summary>
    /// Opens or closes the screen, and the window itself follows on Update's next run. The confirm
    /// window is hidden in both cases. Closing also drops the selection and hides the buy button,
    /// the same effect as updateBoughtState without calling it.
    /// </summary>
    public virtual void setUpgradesOpened(bool opened)
    {
        upgradesOpened = opened;
        confirmWindow.SetActive(false);
        if (!opened)
        {
            upgradeButton.SetActive(false);
            currentSelectedUpgrade = string.Empty;
        }
    }

    /// <summary>
    /// Returns the axe state: 0 for nothing bought, 1 for the first slot, 2 for the second. The
    /// getters below return their weapons' states in the same form.
    /// </summary>
    public virtual int getAxeUpgrade()
    {
        return axeUpgrade;
    }

    /// <summary>
    /// Returns the wand's state, stored under its staff name.
    /// </summary>
    public virtual int getStaffUpgrade()
    {
        return staffUpgrade;
    }

    public virtual int getPistolUpgrade()
    {
        return pistolUpgrade;
    }

    public virtual int getShotgunUpgrade()
    {
        return shotgunUpgrade;
    }

    public virtual int getSuperShotgunUpgrade()
    {
        return superShotgunUpgrade;
    }

    public virtual int getSmgUpgrade()
    {
        return smgUpgrade;
    }

    public virtual int getMinigunUpgrade()
    {
        return minigunUpgrade;
    }

    public virtual int getDynamiteUpgrade()
    {
        return dynamiteUpgrade;
    }

    public virtual int getRocketLauncherUpgrade()
    {
        return rocketLauncherUpgrade;
    }

    public virtual int getCrossbowUpgrade()
    {
        return crossbowUpgrade;
    }

    public virtual int getFlamerUpgrade()
    {
        return flamerUpgrade;
    }

    /// <summary>
    /// Returns the railgun's state, stored as laserUpgrade.
    /// </summary>
    public virtual int getLaserUpgrade()
    {
        return laserUpgrade;
    }

    /// <summary>
    /// Sum of all twelve states, from 0 with nothing bought to at most 24. buyUpgrade only compares
    /// two readings of it, so only whether it changed matters, not its value.
    /// </summary>
    private int upgradeStateSum()
    {
        return axeUpgrade + staffUpgrade + pistolUpgrade + shotgunUpgrade + superShotgunUpgrade + smgUpgrade
            + minigunUpgrade + dynamiteUpgrade + rocketLauncherUpgrade + crossbowUpgrade + flamerUpgrade + laserUpgrade;
    }

    public virtual void Main()
    {
    }
}
