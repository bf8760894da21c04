/*
 * Tracks twelve one-time perks bought with perk points, saves them through FileBasedPrefs, and
 * drives the perk screen. LoadPerks fills the point total and the flags from saved keys, while
 * ResetPerks zeroes them in memory without writing anything. Every frame, Update repaints each
 * perk's background from its flag, the point count and the static stats on SCRIPT_PLAYER_SYSTEM. A
 * UI click calls a PerkNSelected method, which stores the choice in selectedPerk and shows the buy
 * button only when a purchase would succeed. buyPerk then routes to the matching PerkNBought,
 * which re-checks the same rule, spends one point and saves the flag and the point total.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_MANAGER_PERKS : MonoBehaviour
{
	//REFERNCES
	public SCRIPT_PLAYER_SYSTEM playerScript;
	[Header("AUDIO")]
	public AudioSource soundSource;
	public AudioClip buySound;
	public AudioClip cannotBuySound;
	[Header("BG Types")]
	public Sprite lockedSprite;
	public Sprite unlockedSprite;
	public Sprite availableSprite;
	public Sprite boughtSprite;
	[Header("USER INTERFACE")]
	public Text availablePerkPoints;
	public Text perk_desc;
	public GameObject buyPerkButton;
	/// <summary>
	/// Each perk_N_ui matches perk_N_bought and PerkNSelected by number; this class only swaps its
	/// sprite.
	/// </summary>
	public Image perk_1_ui;
	public Image perk_2_ui;
	public Image perk_3_ui;
	public Image perk_4_ui;
	public Image perk_5_ui;
	public Image perk_6_ui;
	public Image perk_7_ui;
	public Image perk_8_ui;
	public Image perk_9_ui;
	public Image perk_10_ui;
	public Image perk_11_ui;
	public Image perk_12_ui;
	[Header("PERKS")]
	public bool boughtPerk = false;
	/// <summary>
	/// selectedPerk holds the number 1 to 12 last set by a PerkNSelected method. At its default of
	/// 0, buyPerk matches no case but still hides the button and saves the point count.
	/// </summary>
	public byte selectedPerk;
	/// <summary>
	/// perkPoint drops by one per purchase and cannot go below zero, because every buy requires
	/// perkPoint &gt; 0; addPerkPoint raises it with no cap.
	/// </summary>
	public int perkPoint=0;
	/// <summary>
	/// Each perk_N_bought holds 0 for not bought or 1 for bought, and every check in this class
	/// compares against exactly those two values.
	/// </summary>
	public int perk_1_bought = 0;
	public int perk_2_bought = 0;
	public int perk_3_bought = 0;
	public int perk_4_bought = 0;
	public int perk_5_bought = 0;
	public int perk_6_bought = 0;
	public int perk_7_bought = 0;
	public int perk_8_bought = 0;
	public int perk_9_bought = 0;
	public int perk_10_bought = 0;
	public int perk_11_bought = 0;
	public int perk_12_bought = 0;
	/// <summary>
	/// Filled by LoadPerks and ResetPerks from a SCRIPT_PLAYER_SYSTEM on the same GameObject,
	/// separate from the inspector-set playerScript that perks 9 and 10 use.
	/// </summary>
	SCRIPT_PLAYER_SYSTEM player;

	/// <summary>
	/// Reads each value under its own key, with 0 when a key is absent, so a fresh save starts with
	/// no points and no perks. The buy button is hidden so that no button is left showing until a
	/// perk is selected again.
	/// </summary>
	public void LoadPerks()
	{
		buyPerkButton.SetActive (false);
		// These key strings must match the ones written in buyPerk and the PerkNBought methods, or
		// saved progress will not load back.
		perkPoint = FileBasedPrefs.GetInt ("PerkPoint", 0);
		perk_1_bought = FileBasedPrefs.GetInt ("Perk_MeleeMaster", 0);
		perk_2_bought = FileBasedPrefs.GetInt ("Perk_TreasureHunter", 0);
		perk_3_bought = FileBasedPrefs.GetInt ("Perk_QuickHealer", 0);
		perk_4_bought = FileBasedPrefs.GetInt ("Perk_Student", 0);
		perk_5_bought = FileBasedPrefs.GetInt ("Perk_ShotgunExpert", 0);
		perk_6_bought = FileBasedPrefs.GetInt ("Perk_Pyromaniac", 0);
		perk_7_bought = FileBasedPrefs.GetInt ("Perk_LeadCollector", 0);
		perk_8_bought = FileBasedPrefs.GetInt ("Perk_Ghost", 0);
		perk_9_bought = FileBasedPrefs.GetInt ("Perk_Vitality", 0);
		perk_10_bought = FileBasedPrefs.GetInt ("Perk_MagicPotential", 0);
		perk_11_bought = FileBasedPrefs.GetInt ("Perk_SoulStealer", 0);
		perk_12_bought = FileBasedPrefs.GetInt ("Perk_Sprinter", 0);
		player = (SCRIPT_PLAYER_SYSTEM)gameObject.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM));
	}
	/// <summary>
	/// Clears points and flags in memory only. Saved values stay as they are until a buy writes
	/// that perk's flag and PerkPoint, or until LoadPerks reads them back.
	/// </summary>
	public void ResetPerks()
	{
		buyPerkButton.SetActive (false);
		perkPoint=0;
		perk_1_bought = 0;
		perk_2_bought = 0;
		perk_3_bought = 0;
		perk_4_bought = 0;
		perk_5_bought = 0;
		perk_6_bought = 0;
		perk_7_bought = 0;
		perk_8_bought = 0;
		perk_9_bought = 0;
		perk_10_bought = 0;
		perk_11_bought = 0;
		perk_12_bought = 0;
		player = (SCRIPT_PLAYER_SYSTEM)gameObject.GetComponent (typeof(SCRIPT_PLAYER_SYSTEM));
	}
	/// <summary>
	/// Runs every frame, so the sprites follow changes to stats, points and flags without any
	/// explicit refresh call.
	/// </summary>
	public void Update()
	{
		availablePerkPoints.text = "" + perkPoint;
		// Stat total used by perk 4. For example, strength 3, vitality 2, wisdom 3 and capacity 2
		// give 10, which is just enough.
		int tmpSkillPoints = SCRIPT_PLAYER_SYSTEM.strength +  SCRIPT_PLAYER_SYSTEM.vitality + SCRIPT_PLAYER_SYSTEM.wisdom + SCRIPT_PLAYER_SYSTEM.capacity;

		// The order of checks matters: locked or unlocked is set first, available overrides it
		// when a point is free and the stat is met, and bought overrides everything. A bought perk
		// therefore shows bought even if the stat later drops. Example: strength 6, no points and
		// not bought gives unlocked; gaining a point turns it available on the next frame.
		if (SCRIPT_PLAYER_SYSTEM.strength < 5)
			perk_1_ui.sprite = lockedSprite;
		else if (perk_1_bought == 0 && perkPoint < 1)
			perk_1_ui.sprite = unlockedSprite;
		if (perk_1_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=5)
			perk_1_ui.sprite = availableSprite;
		if (perk_1_bought == 1)
			perk_1_ui.sprite = boughtSprite;

		// Perk 2 has no stat requirement, so it never gets the locked sprite.
		if (perk_2_bought == 0 && perkPoint < 1)
			perk_2_ui.sprite = unlockedSprite;
		if (perk_2_bought == 0 && perkPoint > 0)
			perk_2_ui.sprite = availableSprite;
		if (perk_2_bought == 1)
			perk_2_ui.sprite = boughtSprite;

		if (SCRIPT_PLAYER_SYSTEM.vitality < 5)
			perk_3_ui.sprite = lockedSprite;
		else if (perk_3_bought == 0 && perkPoint < 1)
			perk_3_ui.sprite = unlockedSprite;
		if (perk_3_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >=5)
			perk_3_ui.sprite = availableSprite;
		if (perk_3_bought == 1)
			perk_3_ui.sprite = boughtSprite;

		// Perk 4 locks when the four-stat total is below 10, not on any single stat.
		if (tmpSkillPoints < 10)
			perk_4_ui.sprite = lockedSprite;
		else if (perk_4_bought == 0 && perkPoint < 1)
			perk_4_ui.sprite = unlockedSprite;
		if (perk_4_bought == 0 && perkPoint > 0 && tmpSkillPoints >=10)
			perk_4_ui.sprite = availableSprite;
		if (perk_4_bought == 1)
			perk_4_ui.sprite = boughtSprite;

		// Perks 5, 6 and 7 share the same requirement of capacity >= 5.
		if (SCRIPT_PLAYER_SYSTEM.capacity < 5)
			perk_5_ui.sprite = lockedSprite;
		else if (perk_5_bought == 0 && perkPoint < 1)
			perk_5_ui.sprite = unlockedSprite;
		if (perk_5_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5)
			perk_5_ui.sprite = availableSprite;
		if (perk_5_bought == 1)
			perk_5_ui.sprite = boughtSprite;

		if (SCRIPT_PLAYER_SYSTEM.capacity < 5)
			perk_6_ui.sprite = lockedSprite;
		else if (perk_6_bought == 0 && perkPoint < 1)
			perk_6_ui.sprite = unlockedSprite;
		if (perk_6_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5)
			perk_6_ui.sprite = availableSprite;
		if (perk_6_bought == 1)
			perk_6_ui.sprite = boughtSprite;

		if (SCRIPT_PLAYER_SYSTEM.capacity < 5)
			perk_7_ui.sprite = lockedSprite;
		else if (perk_7_bought == 0 && perkPoint < 1)
			perk_7_ui.sprite = unlockedSprite;
		if (perk_7_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5)
			perk_7_ui.sprite = availableSprite;
		if (perk_7_bought == 1)
			perk_7_ui.sprite = boughtSprite;

		// Perks 8 and 10 need wisdom 5.
		if (SCRIPT_PLAYER_SYSTEM.wisdom < 5)
			perk_8_ui.sprite = lockedSprite;
		else if (perk_8_bought == 0 && perkPoint < 1)
			perk_8_ui.sprite = unlockedSprite;
		if (perk_8_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=5)
			perk_8_ui.sprite = availableSprite;
		if (perk_8_bought == 1)
			perk_8_ui.sprite = boughtSprite;

		if (SCRIPT_PLAYER_SYSTEM.vitality < 5)
			perk_9_ui.sprite = lockedSprite;
		else if (perk_9_bought == 0 && perkPoint < 1)
			perk_9_ui.sprite = unlockedSprite;
		if (perk_9_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >=5)
			perk_9_ui.sprite = availableSprite;
		if (perk_9_bought == 1)
			perk_9_ui.sprite = boughtSprite;

		if (SCRIPT_PLAYER_SYSTEM.wisdom < 5)
			perk_10_ui.sprite = lockedSprite;
		else if (perk_10_bought == 0 && perkPoint < 1)
			perk_10_ui.sprite = unlockedSprite;
		if (perk_10_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=5)
			perk_10_ui.sprite = availableSprite;
		if (perk_10_bought == 1)
			perk_10_ui.sprite = boughtSprite;

		// Perk 11 needs wisdom 7, higher than the 5 used by perks 8 and 10.
		if (SCRIPT_PLAYER_SYSTEM.wisdom < 7)
			perk_11_ui.sprite = lockedSprite;
		else if (perk_11_bought == 0 && perkPoint < 1)
			perk_11_ui.sprite = unlockedSprite;
		if (perk_11_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=7)
			perk_11_ui.sprite = availableSprite;
		if (perk_11_bought == 1)
			perk_11_ui.sprite = boughtSprite;

		// Perk 12 locks if either strength or vitality is under 3; both must reach 3 before it
		// becomes available.
		if (SCRIPT_PLAYER_SYSTEM.strength < 3 || SCRIPT_PLAYER_SYSTEM.vitality < 3)
			perk_12_ui.sprite = lockedSprite;
		else if (perk_12_bought == 0 && perkPoint < 1)
			perk_12_ui.sprite = unlockedSprite;
		if (perk_12_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=3 && SCRIPT_PLAYER_SYSTEM.vitality>=3)
			perk_12_ui.sprite = availableSprite;
		if (perk_12_bought == 1)
			perk_12_ui.sprite = boughtSprite;
	}
	/// <summary>
	/// Meant for the buy button: dispatches on selectedPerk, then hides the button and saves
	/// PerkPoint. The button is hidden even after a refused buy, and a number outside 1 to 12 runs
	/// only those last two steps.
	/// </summary>
	public void buyPerk()
	{
		switch (selectedPerk) {
		case 1:
			Perk1Bought ();
			break;	
		case 2:
			Perk2Bought ();
			break;
		case 3:
			Perk3Bought ();
			break;
		case 4:
			Perk4Bought ();
			break;
		case 5:
			Perk5Bought ();
			break;
		case 6:
			Perk6Bought ();
			break;
		case 7:
			Perk7Bought ();
			break;
		case 8:
			Perk8Bought ();
			break;
		case 9:
			Perk9Bought ();
			break;
		case 10:
			Perk10Bought ();
			break;
		case 11:
			Perk11Bought ();
			break;
		case 12:
			Perk12Bought ();
			break;
		};
		buyPerkButton.SetActive (false);
		// PerkPoint is saved here rather than in each PerkNBought, so calling a PerkNBought
		// directly updates that perk's saved flag but not the saved point total.
		FileBasedPrefs.SetInt ("PerkPoint", getPerkPoint());
	}
	/// <summary>
	/// Each PerkNSelected shows the localized description, records the choice and toggles the buy
	/// button with the same condition its PerkNBought checks, so the button appears only when a
	/// click would succeed.
	/// </summary>
	public void Perk1Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk1Desc");
		selectedPerk = 1;
		if (perk_1_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	/// <summary>
	/// Each PerkNBought re-tests its condition, because stats or points may have changed since
	/// selection. On success it plays buySound, sets the flag to 1 and spends a point; otherwise it
	/// plays cannotBuySound. The flag is saved in both cases, so a refused buy writes back the
	/// current value.
	/// </summary>
	public void Perk1Bought()
	{
		if (perk_1_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_1_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_MeleeMaster", getPerk1Bought());
	}
	public void Perk2Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk2Desc");
		selectedPerk = 2;
		if (perk_2_bought == 0 && perkPoint > 0) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk2Bought()
	{
		if (perk_2_bought == 0 && perkPoint > 0) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_2_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_TreasureHunter", getPerk2Bought());
	}
	public void Perk3Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk3Desc");
		selectedPerk = 3;
		if (perk_3_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk3Bought()
	{
		if (perk_3_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_3_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_QuickHealer", getPerk3Bought());
	}
	public void Perk4Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk4Desc");
		selectedPerk = 4;
		// The same four-stat total as in Update, recomputed from the stats at click time.
		int tmpSkillPoints = SCRIPT_PLAYER_SYSTEM.strength +  SCRIPT_PLAYER_SYSTEM.vitality + SCRIPT_PLAYER_SYSTEM.wisdom + SCRIPT_PLAYER_SYSTEM.capacity;
		if (perk_4_bought == 0 && perkPoint > 0 && tmpSkillPoints >=10) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk4Bought()
	{
		// Recomputed again at purchase, so the check uses the stats as they are when buying.
		int tmpSkillPoints = SCRIPT_PLAYER_SYSTEM.strength +  SCRIPT_PLAYER_SYSTEM.vitality + SCRIPT_PLAYER_SYSTEM.wisdom + SCRIPT_PLAYER_SYSTEM.capacity;
		if (perk_4_bought == 0 && perkPoint > 0 && tmpSkillPoints >=10) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_4_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_Student", getPerk4Bought());
	}
	public void Perk5Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk5Desc");
		selectedPerk = 5;
		if (perk_5_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk5Bought()
	{
		if (perk_5_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_5_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_ShotgunExpert", getPerk5Bought());
	}
	public void Perk6Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk6Desc");
		selectedPerk = 6;
		if (perk_6_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk6Bought()
	{
		if (perk_6_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_6_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_Pyromaniac", getPerk6Bought());
	}
	public void Perk7Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk7Desc");
		selectedPerk = 7;
		if (perk_7_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk7Bought()
	{
		if (perk_7_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.capacity >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_7_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_LeadCollector", getPerk7Bought());
	}
	public void Perk8Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk8Desc");
		selectedPerk = 8;
		if (perk_8_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk8Bought()
	{
		if (perk_8_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=5) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_8_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_Ghost", getPerk8Bought());
	}
	public void Perk9Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk9Desc");
		selectedPerk = 9;
		if (perk_9_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk9Bought()
	{
		// Besides buying, perk 9 adds 30 to current and maximum health at once through
		// playerScript, which must be assigned in the inspector. LoadPerks restores only the flag
		// and does not call these again.
		if (perk_9_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.vitality >= 5) {
			soundSource.PlayOneShot (buySound);
			perk_9_bought = 1;
			playerScript.addHealth (30);
			playerScript.addMaxHealth (30);   
			perkPoint--;			
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_Vitality", getPerk9Bought());
	}
	public void Perk10Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk10Desc");
		selectedPerk = 10;
		if (perk_10_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=5) buyPerkButton.SetActive (true); else buyPerkButton.SetActive (false);
	}
	public void Perk10Bought()
	{
		// Perk 10 works like perk 9 but adds 30 to current and maximum mana.
		if (perk_10_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >= 5) {
			soundSource.PlayOneShot (buySound);
			perk_10_bought = 1;
			playerScript.addMana (30);
			playerScript.addMaxMana (30);
			perkPoint--;			
		} else soundSource.PlayOneShot (cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_MagicPotential", getPerk10Bought());
	}
	public void Perk11Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk11Desc");
		selectedPerk = 11;
		if (perk_11_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=7) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk11Bought()
	{
		if (perk_11_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.wisdom >=7) 
		{ 
			soundSource.PlayOneShot(buySound);
			perk_11_bought = 1;
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_SoulStealer", getPerk11Bought());
	}
	public void Perk12Selected()
	{
		perk_desc.text = LocalizationText.GetText("lblPerk12Desc");
		selectedPerk = 12;
		if (perk_12_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=3 && SCRIPT_PLAYER_SYSTEM.vitality>=3) buyPerkButton.SetActive (true); else buyPerkButton.SetActive(false);
	}
	public void Perk12Bought()
	{
		
		// The same two-stat rule that Update uses for perk 12's sprite.
		if (perk_12_bought == 0 && perkPoint > 0 && SCRIPT_PLAYER_SYSTEM.strength >=3 && SCRIPT_PLAYER_SYSTEM.vitality>=3) 
		{
			soundSource.PlayOneShot (buySound);
			perk_12_bought = 1;		
			perkPoint--;
		} else soundSource.PlayOneShot(cannotBuySound);
		FileBasedPrefs.SetInt ("Perk_Sprinter", getPerk12Bought());
	}
	/// <summary>
	/// addPerkPoint changes memory only; within this class the new total reaches FileBasedPrefs
	/// only through buyPerk.
	/// </summary>
	public void addPerkPoint(){ perkPoint++; }
	public int getPerkPoint(){ return perkPoint; }
	/// <summary>
	/// These getters return the 0 or 1 flags that the PerkNBought methods save.
	/// </summary>
	public int getPerk1Bought(){ return perk_1_bought; }
	public int getPerk2Bought(){ return perk_2_bought; }
	public int getPerk3Bought(){ return perk_3_bought; }
	public int getPerk4Bought(){ return perk_4_bought; }
	public int getPerk5Bought(){ return perk_5_bought; }
	public int getPerk6Bought(){ return perk_6_bought; }
	public int getPerk7Bought(){ return perk_7_bought; }
	public int getPerk8Bought(){ return perk_8_bought; }
	public int getPerk9Bought(){ return perk_9_bought; }
	public int getPerk10Bought(){ return perk_10_bought; }
	public int getPerk11Bought(){ return perk_11_bought; }
	public int getPerk12Bought(){ return perk_12_bought; }
}
