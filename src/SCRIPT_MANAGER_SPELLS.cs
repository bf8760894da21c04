/*
 * Runs a spell shop and spell stat panel in a Unity scene. Every frame, Update recomputes each
 * spell's mana cost, damage, duration and summoned ammo from the static player stats in
 * SCRIPT_PLAYER_SYSTEM, and syncs the window, cost labels and slot visibility. Picking a slot
 * through a selectedSpellN method stores a "SpellN" key, fills the description panel and shows the
 * buy button when the spell can be bought. checkConfirmSpell then shows a one-time warning or
 * calls buySpells, which dispatches on that key to buySpellN. Each purchase spends unlock points,
 * marks the spell owned and ends in updateBoughtState, which repaints slot sprites and clears the
 * selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class SCRIPT_MANAGER_SPELLS : MonoBehaviour
{
	[Header("Dependencies")]
	public  SCRIPT_SPELL_SWITCH spellsSelector;
	public  SCRIPT_MANAGER_UPGRADES upgradesManager;

	[Header("Spells Properties")]
	public  int                 selectedUpgrade;
	public  int                 activePage;
	/// <summary>
	/// Update turns spellsWindow on or off from this flag every frame, so setting it (directly or
	/// through setSpellsOpened) is how the window is opened and closed.
	/// </summary>
	public  Boolean             spellsOpened;
	/// <summary>
	/// Holds "Spell1" to "Spell8" after a selectedSpellN call and is the key buySpells dispatches
	/// on; updateBoughtState resets it to empty, after which buySpells buys nothing.
	/// </summary>
	public  String              currentSelectedUpgrade;
	public  Boolean             usingMagic;
	/// <summary>
	/// Unlock point prices for the eight spells, compared against SCRIPT_PLAYER_SYSTEM.unlockPoints
	/// when selecting, buying and painting slots, and written to the cost labels each frame.
	/// </summary>
	public  int                 stormRageCost                          = 4;
	public  int                 holyGuardCost                          = 3;
	public  int                 freezingBlastCost                      = 3;
	public  int                 magicLightCost                         = 1;
	public  int                 bombermanCost                          = 3;
	public  int                 sammonerCost                           = 4;
	public  int                 executorCost                           = 3;
	public  int                 curseCost                              = 4;
	
	[Header("Spells UI Elements")]
	public  Text                availableUPUpgrades;
	public  GameObject          confirmWindow;
	public  GameObject          confirmWindowFirstOption;
	public  GameObject          firstOption;
	public  GameObject          spellsWindow;
	public  GameObject          upgradeButton;
	public  Sprite              spellSlotNotAvailable;
	public  Sprite              spellSlotAvailable;
	public  Sprite              spellSlotBought;
	/// <summary>
	/// Indices 0 to 7 are the spell icons shown by selectedSpell1 to selectedSpell8, and index 8 is
	/// the image updateBoughtState puts back when the selection is cleared, so the array needs at
	/// least nine entries.
	/// </summary>
	public  Sprite[]            upgradeIcons;
	public  Image               upgradeImage;
	public  Text                upgradesDescription;
	/// <summary>
	/// One description panel per spell in the same 0 to 7 order as the icons; setActiveDescription
	/// shows the one whose array index matches its argument and hides the rest.
	/// </summary>
	public  GameObject[]        descriptions;
	/// <summary>
	/// Indexed by the same 0 to 7 spell index as descriptions, so it needs at least eight entries.
	/// </summary>
	public  Text[]              txtUseCost;
	
	[Header("UI AUDIO")]
	public  AudioClip           selectAudio;
	public  AudioClip           clickAudio;
	public  AudioSource         soundSource;
	public  AudioClip           buySound;
	public  AudioClip           cannotBuySound;
	
	[Header("Storm Rage Properties")]
	public  int                 stormRageBaseManaCost                  = 40;
	public  int                 stormRageManaCost                      = 40;
	public  float               stormRageBaseDamage                    = 40.0f;
	public  float               stormRageDamage                        = 10.0f;
	public  float               stormRageBaseDuration                  = 10.0f;
	public  float               stormRageDuration                      = 10.0f;
	public  int                 stormRageParallelBolts                 = 1;
	/// <summary>
	/// Wisdom thresholds for parallel bolts: below the first level gives 1 bolt, from the first up
	/// to below the second gives 2, and the second level or more gives 3.
	/// </summary>
	public  int                 stormRageFirstImprovementLevel         = 5;
	public  int                 stormRageSecondImprovementLevel        = 10;
	
	[Header("Storm Rage UI Elements")]
	public  GameObject          stormRageSpell;
	public  Text                stormRageSpellCost;
	public  Text                txtParallelBolts;
	public  Text                txtDamagePerHit;
	public  Text                txtDuration;
	
	[Header("Holy Guard Properties")]
	public  float               holyGuardBaseManaCost                  = 20;
	/// <summary>
	/// Derived each Update as holyGuardBaseManaCost times manaDrain; its Inspector value is only
	/// seen before the first Update.
	/// </summary>
	public  float               holyGuardManaCost;
	public  float               holyGuardBaseDamageAbsorbAmount        = 10;
	public  float               holyGuardDamageAbsorbAmount;
	
	[Header("Holy Guard UI Elements")]
	public  GameObject          holyGuardSpell;
	public  Text                holyGuardSpellCost;
	public  Text                txtDamageAbsorption;
	
	[Header("Freezing Blast Properties")]
	public  float               freezingBlastBaseManaCost              = 10;
	public  float               freezingBlastManaCost;
	public  float               freezingBlastBaseFreezeTime            = 5;
	public  float               freezingBlastFreezeTime;
	public  float               freezingBlastBaseRange                 = 5;
	public  float               freezingBlastRange;
	/// <summary>
	/// Wisdom at or above this level switches the freezing blast description from the orb type to
	/// the wave type.
	/// </summary>
	public  int                 freezingBlastImprovementLevel          = 5;	
	
	[Header("Freezing Blast UI Elements")]
	public  GameObject          freezingBlastSpell;
	public  Text                freezingBlastSpellCost;
	public  Text                txtFreezingBlastRange;
	public  Text                txtFreezingBlastFreezeTime;
	public  Text                txtFreezingBlastType;
	
	[Header("Magic Light UI Elements")]
	public  GameObject          magicLightSpell;
	public  Text                magicLightSpellCost;
	
	[Header("Bomberman Properties")]
	public  float               bombermanBaseManaCost                  = 10;
	public  float               bombermanManaCost;
	
	[Header("Bomberman UI Elements")]
	public  GameObject          bombermanSpell;
	public  Text                bombermanSpellCost;
	public  Text                txtBombermanType;
	
	[Header("Summoner Properties")]
	public  float               sammonerBaseManaCost                   = 1.0f;
	public  float               sammonerManaCost;
	/// <summary>
	/// Per-weapon base ammo for the summon spell; Update adds a capacity-based bonus to each and
	/// scales the sum by a wisdom tier.
	/// </summary>
	public  float               sammonerBasePistolAmmo;
	public  float               sammonerBaseShotgunAmmo;
	public  float               sammonerBaseSmgAmmo;
	public  float               sammonerBaseDynamiteAmmo;
	public  float               sammonerBaseRocketAmmo;
	public  float               sammonerBaseCrossbowAmmo;
	public  float               sammonerBaseFuelAmmo;
	[Header("")]
	public  float               sammonerPistolAmmo;
	public  float               sammonerShotgunAmmo;
	public  float               sammonerSmgAmmo;
	public  float               sammonerDynamiteAmmo;
	public  float               sammonerRocketAmmo;
	/// <summary>
	/// Despite sitting among the derived fields, this is the laser base value that Update reads to
	/// compute sammonerLaserAmmo.
	/// </summary>
	public  float               sammonerBaseLaserAmmo;
	public  float               sammonerCrossbowAmmo;
	public  float               sammonerFuelAmmo;
	public  float               sammonerLaserAmmo;
	
	[Header("Summoner UI Elements")]
	public  GameObject          sammonerSpell;
	public  Text                sammonerSpellCost;
	
	[Header("Executor Properties")]
	public  float               executorBaseManaCost                   = 10;
	public  float               executorManaCost                       = 10;
	public  float               executorBaseDamage                     = 20;
	public  float               executorDamage;
	
	[Header("Executor UI Elements")]
	public  GameObject          executorSpell;
	public  Text                executorSpellCost;
	public  Text                txtExecutorDamage;
	
	[Header("Curse Properties")]
	public  float               curseBaseManaCost                      = 40;
	public  float               curseManaCost;
	public  float               curseBaseDuration                      = 5;
	public  float               curseDuration;
	
	[Header("Curse UI Elements")]
	public  GameObject          curseSpell;
	public  Text                curseSpellCost;
	public  Text                txtCurseDuration;

    /// <summary>
    /// Paints every slot sprite once at scene start, so slots show their bought or affordable state
    /// before any purchase happens.
    /// </summary>
    public virtual void Start()
	{
		updateBoughtState();
	}

    /// <summary>
    /// The getters return values last written by Update, so a read made earlier in a frame than
    /// this component's Update sees the previous frame's numbers.
    /// </summary>
    public virtual float getStormRageManaCost()
	{
		// Stored as an int after truncation in Update and widened to float here.
		return stormRageManaCost;
	}

    public virtual float getStormRageDamage()
	{
		return stormRageDamage;
	}

    public virtual float getStormRageDuration()
	{
		return stormRageDuration;
	}

    public virtual int getStormRageParallelBolts()
	{
		return stormRageParallelBolts;
	}

    public virtual float getHolyGuardManaCost()
	{
		return holyGuardManaCost;
	}

    public virtual float getHolyGuardDamageAbsorbAmount()
	{
		return holyGuardDamageAbsorbAmount;
	}

    public virtual float getFreezingBlastManaCost()
	{
		return freezingBlastManaCost;
	}

    public virtual float getFreezingBlastFreezeTime()
	{
		return freezingBlastFreezeTime;
	}

    public virtual float getFreezingBlastRange()
	{
		return freezingBlastRange;
	}

    /// <summary>
    /// Returns the integer wisdom threshold as a float.
    /// </summary>
    public virtual float getFreezingBlastImprovementLevel()
	{
		return freezingBlastImprovementLevel;
	}

    public virtual float getBombermanManaCost()
	{
		return bombermanManaCost;
	}

    public virtual float getCurseManaCost()
	{
		return curseManaCost;
	}

    public virtual float getCurseDuration()
	{
		return curseDuration;
	}

    public virtual float getSammonerManaCost()
	{
		return sammonerManaCost;
	}

    public virtual float getExecutorManaCost()
	{
		return executorManaCost;
	}

    public virtual float getExecutorDamage()
	{
		return executorDamage;
	}

    /// <summary>
    /// Maps a weapon type code to the summon spell's ammo amount for that weapon, truncating the
    /// float amount toward zero.
    /// </summary>
    public virtual int ammoToAdd( int type )
{
		// Codes run 1 pistol, 2 shotgun, 3 SMG, 4 dynamite, 5 rocket, 6 crossbow, 7 fuel and 8
		// laser; any other code, including 0 or negatives, returns 0.
		int weaponType = (type);
		if (weaponType == 1)
		{
			return ((int)sammonerPistolAmmo);
		}
		else if (weaponType == 2)
		{
			return ((int)sammonerShotgunAmmo);
		}
		else if (weaponType == 3)
		{
			return ((int)sammonerSmgAmmo);
		}
		else
		{
			if (weaponType == 4)
			{
				return ((int)sammonerDynamiteAmmo);
			}
			else if (weaponType == 5)
			{
				return ((int)sammonerRocketAmmo);
			}
			else if (weaponType == 6)
			{
				return ((int)sammonerCrossbowAmmo);
			}
			else if (weaponType == 7)
			{
				return ((int)sammonerFuelAmmo);
			}
			else if (weaponType == 8)
			{
				return ((int)sammonerLaserAmmo);
			}
			else
			{
				return 0;
			}
		}
}

    /// <summary>
    /// Recomputes all derived spell values and syncs the shop UI every frame, so stat changes made
    /// elsewhere to SCRIPT_PLAYER_SYSTEM show up within one frame.
    /// </summary>
    public virtual void Update()
	{
		// The cast truncates the scaled cost: with the base of 40 and a manaDrain factor of 0.75
		// the cost becomes 30.
		stormRageManaCost                   = (int)(stormRageBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain);
		// Damage and duration both gain four tenths of wisdom; for example wisdom 10 adds 4,
		// giving 44 damage and a 14 second duration from the defaults.
		stormRageDamage                     = stormRageBaseDamage + (SCRIPT_PLAYER_SYSTEM.wisdom * 4 / 10);
		stormRageDuration                   = stormRageBaseDuration + (SCRIPT_PLAYER_SYSTEM.wisdom * 4 / 10);
		
		// With the default levels of 5 and 10, wisdom 3 gives 1 bolt, wisdom 7 gives 2 and wisdom
		// 12 gives 3.
		if(SCRIPT_PLAYER_SYSTEM.wisdom < stormRageFirstImprovementLevel) 
		{
			stormRageParallelBolts = 1;
		} 
		else if(SCRIPT_PLAYER_SYSTEM.wisdom >= stormRageFirstImprovementLevel && SCRIPT_PLAYER_SYSTEM.wisdom < stormRageSecondImprovementLevel) 
		{
			stormRageParallelBolts = 2;
		}
		else if (SCRIPT_PLAYER_SYSTEM.wisdom >= stormRageSecondImprovementLevel) 
		{
			stormRageParallelBolts = 3;
		}
		
		holyGuardManaCost                   = holyGuardBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		// Absorption grows by eight tenths of wisdom, so wisdom 10 turns the base of 10 into 18.
		holyGuardDamageAbsorbAmount         = holyGuardBaseDamageAbsorbAmount + (SCRIPT_PLAYER_SYSTEM.wisdom * 8 / 10);
		
		freezingBlastManaCost               = freezingBlastBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		// Freeze time gains two tenths of wisdom and range four tenths, so wisdom 10 gives 7
		// seconds and a range of 9 from the base of 5 each.
		freezingBlastFreezeTime             = freezingBlastBaseFreezeTime + (SCRIPT_PLAYER_SYSTEM.wisdom * 2 / 10);
		freezingBlastRange                  = freezingBlastBaseRange + (SCRIPT_PLAYER_SYSTEM.wisdom * 4 / 10);
		
		bombermanManaCost                   = bombermanBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		
		sammonerManaCost                    = sammonerBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		
		
		// Summon ammo is (base plus a per-weapon fraction of capacity) times a wisdom tier. The
		// tier is 3 at wisdom 10 or more, 2 from 5 to below 10, and 1 below 5. These thresholds
		// are fixed here and do not use the storm rage level fields.
		if(SCRIPT_PLAYER_SYSTEM.wisdom >= 10)
		{
			sammonerPistolAmmo                  = (sammonerBasePistolAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10))* 3;
			sammonerShotgunAmmo                 = (sammonerBaseShotgunAmmo  +  (SCRIPT_PLAYER_SYSTEM.capacity * 3 / 10))* 3;
			sammonerSmgAmmo                     = (sammonerBaseSmgAmmo      +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10))* 3;
			sammonerDynamiteAmmo                = (sammonerBaseDynamiteAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 1 / 10))* 3;
			sammonerRocketAmmo                  = (sammonerBaseRocketAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10))* 3;
			sammonerCrossbowAmmo                = (sammonerBaseCrossbowAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10))* 3;
			sammonerFuelAmmo                    = (sammonerBaseFuelAmmo     +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10))* 3;
			sammonerLaserAmmo                   = (sammonerBaseLaserAmmo    +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10))* 3;
		}
		else if(SCRIPT_PLAYER_SYSTEM.wisdom >= 5)
		{
			// For example a pistol base of 10 with capacity 10 and wisdom 7 gives (10 + 4) * 2 =
			// 28.
			sammonerPistolAmmo                  = (sammonerBasePistolAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10))* 2;
			sammonerShotgunAmmo                 = (sammonerBaseShotgunAmmo  +  (SCRIPT_PLAYER_SYSTEM.capacity * 3 / 10))* 2;
			sammonerSmgAmmo                     = (sammonerBaseSmgAmmo      +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10))* 2;
			sammonerDynamiteAmmo                = (sammonerBaseDynamiteAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 1 / 10))* 2;
			sammonerRocketAmmo                  = (sammonerBaseRocketAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10))* 2;
			sammonerCrossbowAmmo                = (sammonerBaseCrossbowAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10))* 2;
			sammonerFuelAmmo                    = (sammonerBaseFuelAmmo     +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10))* 2;
			sammonerLaserAmmo                   = (sammonerBaseLaserAmmo    +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10))* 2;
		}
		else if(SCRIPT_PLAYER_SYSTEM.wisdom < 5)
		{
			sammonerPistolAmmo                  = (sammonerBasePistolAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10));
			sammonerShotgunAmmo                 = (sammonerBaseShotgunAmmo  +  (SCRIPT_PLAYER_SYSTEM.capacity * 3 / 10));
			sammonerSmgAmmo                     = (sammonerBaseSmgAmmo      +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10));
			sammonerDynamiteAmmo                = (sammonerBaseDynamiteAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 1 / 10));
			sammonerRocketAmmo                  = (sammonerBaseRocketAmmo   +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10));
			sammonerCrossbowAmmo                = (sammonerBaseCrossbowAmmo +  (SCRIPT_PLAYER_SYSTEM.capacity * 2 / 10));
			sammonerFuelAmmo                    = (sammonerBaseFuelAmmo     +  (SCRIPT_PLAYER_SYSTEM.capacity * 6 / 10));
			sammonerLaserAmmo                   = (sammonerBaseLaserAmmo    +  (SCRIPT_PLAYER_SYSTEM.capacity * 4 / 10));
		}
		
		executorManaCost                    = executorBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		// Damage adds a tenth of (base plus wisdom) and a tenth of (base plus strength) to the
		// base; with base 20, wisdom 10 and strength 0 this gives 20 + 3 + 2 = 25.
		executorDamage                      = executorBaseDamage + ((executorBaseDamage + SCRIPT_PLAYER_SYSTEM.wisdom) / 10) + ((executorBaseDamage + SCRIPT_PLAYER_SYSTEM.strength) / 10);
		
		curseManaCost                       = curseBaseManaCost * SCRIPT_PLAYER_SYSTEM.manaDrain;
		// Curse duration gains four tenths of wisdom, so wisdom 10 turns the base of 5 into 9.
		curseDuration                       = curseBaseDuration + (SCRIPT_PLAYER_SYSTEM.wisdom * 4 / 10);
		
		
		availableUPUpgrades.text            = "" + SCRIPT_PLAYER_SYSTEM.unlockPoints;
		
		
		// While the window is open, shakeTime is forced off every frame.
		if(spellsOpened)
		{
			spellsWindow.SetActive(true);
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		
		if(!spellsOpened)
		{
			spellsWindow.SetActive(false);
		}
		
		// The labels show unlock point prices, not mana costs; mana costs appear only in the
		// description panel.
		stormRageSpellCost.text             = "" + stormRageCost;
		holyGuardSpellCost.text             = "" + holyGuardCost;
		freezingBlastSpellCost.text         = "" + freezingBlastCost;
		magicLightSpellCost.text            = "" + magicLightCost;
		bombermanSpellCost.text             = "" + bombermanCost;
		sammonerSpellCost.text              = "" + sammonerCost;
		executorSpellCost.text              = "" + executorCost;
		curseSpellCost.text                 = "" + curseCost;

		
		// A slot is switched on once its availability flag is 1, and nothing here switches it off
		// again if the flag later drops.
		if(SCRIPT_PLAYER_SYSTEM.availableSpell1 == 1)
		{
			stormRageSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell2 == 1)
		{
			holyGuardSpell.SetActive(true);
		}
        
		if(SCRIPT_PLAYER_SYSTEM.availableSpell3 == 1)
		{
			freezingBlastSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell4 == 1)
		{
			magicLightSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell5 == 1)
		{
			bombermanSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell6 == 1)
		{
			sammonerSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell7 == 1)
		{
			executorSpell.SetActive(true);
		}

		if(SCRIPT_PLAYER_SYSTEM.availableSpell8 == 1)
		{
			curseSpell.SetActive(true);
		}
	}
	
    /// <summary>
    /// Shows only the description panel whose index equals selectedDesc and fills that spell's stat
    /// labels; buySpells passes -1, which matches no panel, hides them all and fills nothing.
    /// </summary>
    public virtual void setActiveDescription( int selectedDesc )
{
		foreach( GameObject desc in descriptions )
		{
			// The index is looked up on each pass so the comparison uses array position rather
			// than a separate counter.
			int desc_index = Array.IndexOf(descriptions, desc);
			if(desc_index == selectedDesc)
			{
				desc.SetActive(true);
			}
			else
			{
				desc.SetActive(false);
			}
		}
		
		// The texts are filled once per call from the values Update last computed, so an open
		// description does not refresh if stats change until a slot is selected again.
		if(selectedDesc == 0)
		{
			// Shows the current cost followed by the saving from the base; a base of 40 and a
			// current cost of 30 reads "30.0(-10.0) Mana" after the label.
			txtUseCost[selectedDesc].text = LocalizationText.GetText("lblUseCost") + "" + stormRageManaCost.ToString("0.0") + "(-" + (stormRageBaseManaCost - stormRageManaCost).ToString("0.0") + ") Mana";
			txtParallelBolts.text = LocalizationText.GetText("lblParallelBolts") + "" + stormRageParallelBolts;
			txtDamagePerHit.text  = LocalizationText.GetText("lblDamagePerHit") + "" + stormRageDamage + "(+" +  (stormRageDamage - stormRageBaseDamage)  + ") " + LocalizationText.GetText("lblDamage");
			txtDuration.text      = LocalizationText.GetText("lblDuration") + "" + stormRageDuration + "(+" +  (stormRageDuration - stormRageBaseDuration) + ") " + LocalizationText.GetText("lblSeconds");
		}
		else if(selectedDesc == 1)
		{
			txtUseCost[selectedDesc].text = LocalizationText.GetText("lblUseCost") + "" + holyGuardManaCost.ToString("0.0") + "(-" + (holyGuardBaseManaCost - holyGuardManaCost).ToString("0.0") + ") Mana";
			txtDamageAbsorption.text = LocalizationText.GetText("lblDamageAbsorption") + "" + holyGuardDamageAbsorbAmount + "(+" +  (holyGuardDamageAbsorbAmount - holyGuardBaseDamageAbsorbAmount) + ") " + LocalizationText.GetText("lblDamage");
		}
		else if(selectedDesc == 2)
		{
			txtUseCost[selectedDesc].text         = LocalizationText.GetText("lblUseCost") + "" + freezingBlastManaCost.ToString("0.0") + "(-" + (freezingBlastBaseManaCost - freezingBlastManaCost).ToString("0.0") + ") Mana";
			txtFreezingBlastRange.text            = LocalizationText.GetText("lblDuration") + "" + freezingBlastRange + "(+" +  (freezingBlastRange - freezingBlastBaseRange) + ") " + LocalizationText.GetText("lblSeconds");
			txtFreezingBlastFreezeTime.text       = LocalizationText.GetText("lblFreezeTime") + "" + freezingBlastFreezeTime + "(+" +  (freezingBlastFreezeTime - freezingBlastBaseFreezeTime) + ") " + LocalizationText.GetText("lblSeconds");

			// Below freezingBlastImprovementLevel the type reads as orb, and at or above it as
			// wave.
			if(SCRIPT_PLAYER_SYSTEM.wisdom < freezingBlastImprovementLevel) 
			{
				txtFreezingBlastType.text = LocalizationText.GetText("lblType") + LocalizationText.GetText("lblOrb");
			} 
			else if(SCRIPT_PLAYER_SYSTEM.wisdom >= freezingBlastImprovementLevel) 
			{
				txtFreezingBlastType.text = LocalizationText.GetText("lblType") + LocalizationText.GetText("lblWave");
			}
		}
		else if(selectedDesc == 3)
		{
			// This spell has no mana cost shown, so only a dash follows the label.
			txtUseCost[selectedDesc].text = LocalizationText.GetText("lblUseCost") + "-";
		}
		else if(selectedDesc == 4)
		{
			txtUseCost[selectedDesc].text = LocalizationText.GetText("lblUseCost") + "" + bombermanManaCost.ToString("0.0") + "(-" + (bombermanBaseManaCost - bombermanManaCost).ToString("0.0") + ") Mana";
			// Dynamite upgrade levels 0, 1 and 2 each pick a type label; any other value leaves
			// the previous text in place.
			if(upgradesManager.getDynamiteUpgrade() == 0)
			{
				txtBombermanType.text = LocalizationText.GetText("lblType") + LocalizationText.GetText("lblDynamite");
			}
			else if(upgradesManager.getDynamiteUpgrade() == 1)
			{
				txtBombermanType.text = LocalizationText.GetText("lblType") + LocalizationText.GetText("lblUpgradeDynamite1");
			}
			else if(upgradesManager.getDynamiteUpgrade() == 2)
			{
				txtBombermanType.text = LocalizationText.GetText("lblType") + LocalizationText.GetText("lblUpgradeDynamite2");
			}
		}
		else if(selectedDesc == 5)
		{
			txtUseCost[selectedDesc].text = LocalizationText.GetText("lblUseCost") + "" + sammonerManaCost.ToString("0.0") + "(-" + (sammonerBaseManaCost - sammonerManaCost).ToString("0.0") + ") Mana";
		}
		else if(selectedDesc == 6)
		{
			txtUseCost[selectedDesc].text         = LocalizationText.GetText("lblUseCost") + "" + executorManaCost.ToString("0.0") + "(-" + (executorBaseManaCost - executorManaCost).ToString("0.0") + ") Mana";
			// The extra damage is shown with one decimal, while the total damage uses the default
			// number format.
			txtExecutorDamage.text                       = LocalizationText.GetText("lblDamage") + ": " + executorDamage + "(+" +  (executorDamage - executorBaseDamage).ToString("0.0") + ") " + LocalizationText.GetText("lblDamage");
		}
		else if(selectedDesc == 7)
		{
			txtUseCost[selectedDesc].text         = LocalizationText.GetText("lblUseCost") + "" + curseManaCost.ToString("0.0") + "(-" + (curseBaseManaCost - curseManaCost).ToString("0.0") + ") Mana";
			// Both duration and bonus are formatted with one decimal; wisdom 10 reads "9.0(+4.0)"
			// after the label.
			txtCurseDuration.text                 = LocalizationText.GetText("lblDuration") + curseDuration.ToString("0.0") + "(+" +  (curseDuration - curseBaseDuration).ToString("0.0") + ") " + LocalizationText.GetText("lblSeconds");
		}
	}

    /// <summary>
    /// Called when slot 1 is picked. It shows icon 0 and the spell's localized description, fills
    /// description panel 0 and stores the "Spell1" key that buySpells dispatches on. The other
    /// selectedSpellN methods follow the same pattern with index N-1 and key "SpellN".
    /// </summary>
    public virtual void selectedSpell1()
	{
		upgradeImage.sprite         = upgradeIcons[0];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell1Desc");
		setActiveDescription(0);
		currentSelectedUpgrade      = "Spell1";
		
		// The buy button appears only when the player has enough unlock points and does not own
		// the spell yet; buySpell1 also requires the availability flag.
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= stormRageCost && SCRIPT_PLAYER_SYSTEM.hasSpell1 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell2()
	{
		upgradeImage.sprite         = upgradeIcons[1];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell2Desc");
		setActiveDescription(1);
		currentSelectedUpgrade      = "Spell2";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= holyGuardCost && SCRIPT_PLAYER_SYSTEM.hasSpell2 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell3()
	{
		upgradeImage.sprite         = upgradeIcons[2];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell3Desc");
		setActiveDescription(2);
		currentSelectedUpgrade      = "Spell3";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= freezingBlastCost && SCRIPT_PLAYER_SYSTEM.hasSpell3 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell4()
	{
		upgradeImage.sprite         = upgradeIcons[3];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell4Desc");
		setActiveDescription(3);
		currentSelectedUpgrade      = "Spell4";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= magicLightCost && SCRIPT_PLAYER_SYSTEM.hasSpell4 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell5()
	{
		upgradeImage.sprite         = upgradeIcons[4];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell5Desc");
		setActiveDescription(4);
		currentSelectedUpgrade      = "Spell5";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= bombermanCost && SCRIPT_PLAYER_SYSTEM.hasSpell5 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell6()
	{
		upgradeImage.sprite         = upgradeIcons[5];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell6Desc");
		setActiveDescription(5);
		currentSelectedUpgrade      = "Spell6";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= sammonerCost && SCRIPT_PLAYER_SYSTEM.hasSpell6 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell7()
	{
		upgradeImage.sprite         = upgradeIcons[6];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell7Desc");
		setActiveDescription(6);
		currentSelectedUpgrade      = "Spell7";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= executorCost && SCRIPT_PLAYER_SYSTEM.hasSpell7 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    public virtual void selectedSpell8()
	{
		upgradeImage.sprite         = upgradeIcons[7];
		upgradesDescription.text    = LocalizationText.GetText("lblSpell8Desc");
		setActiveDescription(7);
		currentSelectedUpgrade      = "Spell8";
		
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= curseCost && SCRIPT_PLAYER_SYSTEM.hasSpell8 == 0)
		{
			upgradeButton.SetActive(true);
		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

    /// <summary>
    /// On the first buy attempt, while the stored BuyWarning pref is 0, this opens the confirmation
    /// window, moves UI focus to its first option and stores 1, so later attempts skip the window
    /// and buy straight away.
    /// </summary>
    public virtual void checkConfirmSpell()
	{
		if(FileBasedPrefs.GetInt("BuyWarning", 0) == 0)
		{
			confirmWindow.SetActive(true);
			EventSystem.current.SetSelectedGameObject(confirmWindowFirstOption);
			FileBasedPrefs.SetInt("BuyWarning", 1);
		}
		else
		{
			buySpells();
		}
	}

    /// <summary>
    /// Resets the BuyWarning pref to 0 so the warning appears again on the next attempt, then
    /// closes the window and returns focus to the main first option.
    /// </summary>
    public virtual void cancelConfirmUpgrade()
	{
		FileBasedPrefs.SetInt("BuyWarning", 0);
		confirmWindow.SetActive(false);
		EventSystem.current.SetSelectedGameObject(firstOption);
	}

    /// <summary>
    /// Dispatches on the key stored by the last selectedSpellN call. An empty key matches nothing,
    /// so only the window closing and panel hiding below take effect.
    /// </summary>
    public virtual void buySpells()
{
		if(currentSelectedUpgrade.Equals("Spell1"))
		{
			buySpell1();
		}
		else if(currentSelectedUpgrade.Equals("Spell2"))
		{
			buySpell2();
		}
		else if(currentSelectedUpgrade.Equals("Spell3"))
		{
			buySpell3();
		}
		else if(currentSelectedUpgrade.Equals("Spell4"))
		{
			buySpell4();
		}
		else if(currentSelectedUpgrade.Equals("Spell5"))
		{
			buySpell5();
		}
		else if(currentSelectedUpgrade.Equals("Spell6"))
		{
			buySpell6();
		}
		else if(currentSelectedUpgrade.Equals("Spell7"))
		{
			buySpell7();
		}
		else if(currentSelectedUpgrade.Equals("Spell8"))
		{
			buySpell8();
		}
		
		// Runs whether or not a purchase happened: it closes the confirmation window, refocuses
		// the first option and hides every description panel.
		confirmWindow.SetActive(false);
		EventSystem.current.SetSelectedGameObject(firstOption);
		
		setActiveDescription(-1);
	}

    /// <summary>
    /// Buys spell 1 when the player has enough unlock points, does not own it and has it available;
    /// otherwise only the failure sound plays. The other buySpellN methods follow the same pattern
    /// with index N-1.
    /// </summary>
    public virtual void buySpell1()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= stormRageCost && SCRIPT_PLAYER_SYSTEM.hasSpell1 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell1 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= stormRageCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell1     = 1;
			upgradeButton.SetActive(false);
			// Sets the switcher's static selectedSpell to this spell's zero-based index before
			// calling switchSpellForward on the assigned switcher instance.
			SCRIPT_SPELL_SWITCH.selectedSpell = 0;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		// Called on success and failure alike, so slot sprites are repainted and the current
		// selection is cleared after every attempt.
		updateBoughtState();
	}

    public virtual void buySpell2()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= holyGuardCost && SCRIPT_PLAYER_SYSTEM.hasSpell2 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell2 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= holyGuardCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell2     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 1;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell3()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= freezingBlastCost && SCRIPT_PLAYER_SYSTEM.hasSpell3 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell3 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= freezingBlastCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell3     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 2;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell4()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= magicLightCost && SCRIPT_PLAYER_SYSTEM.hasSpell4 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell4 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= magicLightCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell4     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 3;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell5()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= bombermanCost && SCRIPT_PLAYER_SYSTEM.hasSpell5 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell5 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= bombermanCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell5     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 4;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell6()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= sammonerCost && SCRIPT_PLAYER_SYSTEM.hasSpell6 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell6 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= sammonerCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell6     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 5;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell7()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= executorCost && SCRIPT_PLAYER_SYSTEM.hasSpell7 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell7 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= executorCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell7     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 6;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void buySpell8()
	{
		if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= curseCost && SCRIPT_PLAYER_SYSTEM.hasSpell8 == 0 && SCRIPT_PLAYER_SYSTEM.availableSpell8 == 1)
		{
			soundSource.PlayOneShot(buySound);
			SCRIPT_PLAYER_SYSTEM.unlockPoints -= curseCost;
			SCRIPT_PLAYER_SYSTEM.hasSpell8     = 1;
			upgradeButton.SetActive(false);
			SCRIPT_SPELL_SWITCH.selectedSpell = 7;
			spellsSelector.switchSpellForward();
		}
		else
		{
			soundSource.PlayOneShot(cannotBuySound);
		}
		updateBoughtState();
	}

    public virtual void updateBoughtState()
	{
		// Each slot gets one of three sprites in priority order: bought if owned, available if the
		// unlock points cover its price, otherwise not available. Affordability ignores the
		// availability flag.
		if(SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
		{
			((Image)stormRageSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= stormRageCost)
		{
			((Image)stormRageSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)stormRageSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell2========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
		{
			((Image)holyGuardSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= holyGuardCost)
		{
			((Image)holyGuardSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)holyGuardSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell3========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
		{
			((Image)freezingBlastSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= freezingBlastCost)
		{
			((Image)freezingBlastSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)freezingBlastSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell4========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
		{
			((Image)magicLightSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= magicLightCost)
		{
			((Image)magicLightSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)magicLightSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell5========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
		{
			((Image)bombermanSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= bombermanCost)
		{
			((Image)bombermanSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)bombermanSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell6========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
		{
			((Image)sammonerSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= sammonerCost)
		{
			((Image)sammonerSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)sammonerSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell7========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
		{
			((Image)executorSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= executorCost)
		{
			((Image)executorSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)executorSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}
		//=======spell8========//
		if(SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
		{
			((Image)curseSpell.GetComponent(typeof(Image))).sprite = spellSlotBought;
		}
		else if(SCRIPT_PLAYER_SYSTEM.unlockPoints >= curseCost)
		{
			((Image)curseSpell.GetComponent(typeof(Image))).sprite = spellSlotAvailable;
		}
		else
		{
			((Image)curseSpell.GetComponent(typeof(Image))).sprite = spellSlotNotAvailable;
		}

		// Clears the description panel and the selection key so a following buySpells call buys
		// nothing until a slot is selected again.
		upgradeImage.sprite = upgradeIcons[8];
		upgradesDescription.text = String.Empty;
		currentSelectedUpgrade = String.Empty;
	}

    public virtual bool getSpellsOpened()
	{
		return spellsOpened;
	}

    /// <summary>
    /// Sets the open flag, closes any open confirmation window and repaints the slot sprites so
    /// unlock point changes made while the window was closed are shown; Update then shows or hides
    /// the window on the next frame.
    /// </summary>
    public virtual void setSpellsOpened( bool opened )
	{
		spellsOpened = opened;
		confirmWindow.SetActive(false);
		updateBoughtState();
	}
}
