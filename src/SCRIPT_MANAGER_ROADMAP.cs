/*
 * Drives the hub's episode roadmap. It copies saved completion flags into locked and completed
 * markers, switches which episode page and whether the window are visible, fills description texts
 * for the selected area, and points a portal object at the chosen level. FindPortalObject looks up
 * the portal by name in the hub scene and then calls Init, so the markers match the flags saved at
 * that moment. Update runs every frame and keeps the visible page and the window in step with
 * activeEpisodePage and roadmapOpened, which the select and GoTo methods change. Each GoTo method
 * reads the flags again, sets roadmapOpened to false whenever it acts, and either arms the portal
 * with a scene name or disarms it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every GameObject and Text field below is used without a null check by Init, Update, the selected
/// methods or the GoTo methods, so each must hold a reference before the code that uses it runs.
/// </summary>
[System.Serializable]
public class SCRIPT_MANAGER_ROADMAP : MonoBehaviour 
{

	/// <summary>
	/// The hub portal whose BoxCollider, SCRIPT_START_LEVEL sprite object and levelName the GoTo
	/// methods rewrite. FindPortalObject replaces it only when the loaded level is SCENE_HUB; in
	/// other scenes the serialized value stays.
	/// </summary>
	public GameObject portalObject;
	[Header("UI ROADMAP")]
	public bool roadmapOpened;
	/// <summary>
	/// Index of the episode page that Update shows: 0 through 4 map to roadmapEpisode1 through
	/// roadmapEpisode5, and the select methods set it. Any other value matches no branch in Update,
	/// so the five pages keep whatever active state they last had.
	/// </summary>
	public int activeEpisodePage;
	public int activePage;
		
	/// <summary>
	/// Root of the roadmap panel. It is toggled only through roadmapOpened, never directly by the
	/// select or GoTo methods.
	/// </summary>
	public GameObject roadmapWindow;
	/// <summary>
	/// One root per episode page. Update keeps exactly one of these five active while
	/// activeEpisodePage is between 0 and 4.
	/// </summary>
	public GameObject roadmapEpisode1;
	public GameObject roadmapEpisode2;
	public GameObject roadmapEpisode3;
	public GameObject roadmapEpisode4;
	public GameObject roadmapEpisode5;
	/// <summary>
	/// Episode completion markers. Init shows each one only while that episode's BOSS_n_COMPLETE
	/// flag reads 1.
	/// </summary>
	public GameObject roadmapEpisode1Completed;
	public GameObject roadmapEpisode2Completed;
	public GameObject roadmapEpisode3Completed;
	public GameObject roadmapEpisode4Completed;
	public GameObject roadmapEpisode5Completed;

	/// <summary>
	/// Description labels: the select methods write episodeNameDesc, and the selected methods write
	/// partNameDesc and levelCountDesc.
	/// </summary>
	public Text episodeNameDesc;
	public Text partNameDesc;
	public Text levelCountDesc;

	/// <summary>
	/// Per-area markers, paired as Locked and Completed. Init shows an area's Completed marker from
	/// that area's own flag and drives the next area's Locked marker from the same flag, so each
	/// flag moves progress one step along the chain. The dungeons have only a Completed marker. For
	/// episodes 2 to 5, the episodeNLocked cover and episodeNLockedDesc are driven by the previous
	/// boss flag.
	/// </summary>
	public GameObject episode1DungeonsCompleted;
	public GameObject episode1SewersLocked;
	public GameObject episode1SewersCompleted;
	public GameObject episode1CementaryLocked;
	public GameObject episode1CementaryCompleted;
	public GameObject episode1CastleLocked;
	public GameObject episode1CastleCompleted;
	public GameObject episode1BossLocked;
	public GameObject episode1BossCompleted;
	public GameObject episode2Locked;
	public GameObject episode2LockedDesc;
	public GameObject episode2IceDesertsLocked;
	public GameObject episode2IceDesertsCompleted;
	public GameObject episode2IceCavesLocked;
	public GameObject episode2IceCavesCompleted;
	public GameObject episode2BaseLocked;
	public GameObject episode2BaseCompleted;
	public GameObject episode2LabsLocked;
	public GameObject episode2LabsCompleted;
	public GameObject episode2BossLocked;
	public GameObject episode2BossCompleted;
	public GameObject episode3Locked;
	public GameObject episode3LockedDesc;
	public GameObject episode3SandDesertsLocked;
	public GameObject episode3SandDesertsCompleted;
	public GameObject episode3RuinsLocked;
	public GameObject episode3RuinsCompleted;
	public GameObject episode3TempleLocked;
	public GameObject episode3TempleCompleted;
	public GameObject episode3TreasuryLocked;
	public GameObject episode3TreasuryCompleted;
	public GameObject episode3BossLocked;
	public GameObject episode3BossCompleted;
	public GameObject episode4Locked;
	public GameObject episode4LockedDesc;
	public GameObject episode4BlocksLocked;
	public GameObject episode4BlocksCompleted;
	public GameObject episode4CityLocked;
	public GameObject episode4CityCompleted;
	public GameObject episode4FactoryLocked;
	public GameObject episode4FactoryCompleted;
	public GameObject episode4MilitaryLocked;
	public GameObject episode4MilitaryCompleted;
	public GameObject episode4BossLocked;
	public GameObject episode4BossCompleted;
	public GameObject episode5Locked;
	public GameObject episode5LockedDesc;
	public GameObject episode5HellCastleLocked;
	public GameObject episode5HellCastleCompleted;
	public GameObject episode5HellAntarcticaLocked;
	public GameObject episode5HellAntarcticaCompleted;
	public GameObject episode5HellEgyptLocked;
	public GameObject episode5HellEgyptCompleted;
	public GameObject episode5HellCityLocked;
	public GameObject episode5HellCityCompleted;
	public GameObject episode5BossLocked;
	public GameObject episode5BossCompleted;

	/// <summary>
	/// Must run before any GoTo method in the hub, because those methods call GetComponent on
	/// portalObject. Init is called whatever scene is loaded, so this call also refreshes every
	/// marker.
	/// </summary>
	public virtual void FindPortalObject() 
	{
		// Application.loadedLevelName gives the name of the last loaded scene. GameObject.Find
		// returns null when no active object named LOCATION_PORTAL exists, and that null would
		// then be stored in portalObject.
		if(Application.loadedLevelName == "SCENE_HUB")
			portalObject = GameObject.Find("LOCATION_PORTAL");

		Init ();
	}

	/// <summary>
	/// Rebuilds every marker from saved flags in one pass. Each block reads one key with 0 as the
	/// default, so a key that was never saved counts as not complete. Only a stored 1 counts as
	/// complete; any other number takes the else branch. Blocks do not look at each other, so a
	/// later flag of 1 next to an earlier 0 shows that later Completed marker while an earlier lock
	/// stays visible. Markers are not refreshed on their own afterwards; call Init again to pick up
	/// flags saved later.
	/// </summary>
	public virtual void Init ()
	{

		// Example with DUNGEONS_1_COMPLETE = 1 and DUNGEONS_2_COMPLETE = 0: this block shows the
		// dungeons check and hides the sewers lock. The next block then hides the sewers check and
		// shows the cemetery lock, which leaves sewers as the only open, unfinished area of
		// episode 1.
		if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE", 0) == 1)
		{
			episode1DungeonsCompleted.SetActive(true);
			episode1SewersLocked.SetActive(false);
		}
		else
		{
			episode1DungeonsCompleted.SetActive(false);
			episode1SewersLocked.SetActive(true);
		}

		if(FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE", 0) == 1)
		{
			episode1SewersCompleted.SetActive(true);
			episode1CementaryLocked.SetActive(false);
		}
		else
		{
			episode1SewersCompleted.SetActive(false);
			episode1CementaryLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE", 0) == 1)
		{
			episode1CementaryCompleted.SetActive(true);
			episode1CastleLocked.SetActive(false);
		}
		else
		{
			episode1CementaryCompleted.SetActive(false);
			episode1CastleLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("CASTLE_1_COMPLETE", 0) == 1)
		{
			episode1CastleCompleted.SetActive(true);
			episode1BossLocked.SetActive(false);
		}
		else
		{
			episode1CastleCompleted.SetActive(false);
			episode1BossLocked.SetActive(true);
		}
		
		// A boss flag closes an episode. Besides the boss marker, it toggles the episode's roadmap
		// completion marker and the next episode's cover lock and description lock as one group.
		// The same shape repeats for bosses 2, 3 and 4.
		if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE", 0) == 1)
		{
			episode1BossCompleted.SetActive(true);
			roadmapEpisode1Completed.SetActive(true);
			episode2Locked.SetActive(false);
			episode2LockedDesc.SetActive(false);
			episode2IceDesertsLocked.SetActive(false);
		}
		else
		{
			episode1BossCompleted.SetActive(false);
			roadmapEpisode1Completed.SetActive(false);
			episode2Locked.SetActive(true);
			episode2LockedDesc.SetActive(true);
			episode2IceDesertsLocked.SetActive(true);
		}
		
		// Episode 2 chain: ice deserts, ice caves, base, labs, then the boss. Each flag reveals
		// its own check and hides the lock of the next area, exactly as in episode 1.
		if(FileBasedPrefs.GetInt("ICEDESERTS_COMPLETE", 0) == 1)
		{
			episode2IceDesertsCompleted.SetActive(true);
			episode2IceCavesLocked.SetActive(false);
		}
		else
		{
			episode2IceDesertsCompleted.SetActive(false);
			episode2IceCavesLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("ICECAVES_COMPLETE", 0) == 1)
		{
			episode2IceCavesCompleted.SetActive(true);
			episode2BaseLocked.SetActive(false);
		}
		else
		{
			episode2IceCavesCompleted.SetActive(false);
			episode2BaseLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("ABANDONEDBASE_COMPLETE", 0) == 1)
		{
			episode2BaseCompleted.SetActive(true);
			episode2LabsLocked.SetActive(false);
		}
		else
		{
			episode2BaseCompleted.SetActive(false);
			episode2LabsLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("ARCTICLABS_COMPLETE", 0) == 1)
		{
			episode2LabsCompleted.SetActive(true);
			episode2BossLocked.SetActive(false);
		}
		else
		{
			episode2LabsCompleted.SetActive(false);
			episode2BossLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("BOSS_2_COMPLETE", 0) == 1)
		{
			episode2BossCompleted.SetActive(true);
			roadmapEpisode2Completed.SetActive(true);
			episode3Locked.SetActive(false);
			episode3LockedDesc.SetActive(false);
			// An episode's first area has no lock of its own inside the chain; the previous boss
			// flag hides it together with the episode lock.
			episode3SandDesertsLocked.SetActive(false);
		}
		else
		{
			episode2BossCompleted.SetActive(false);
			roadmapEpisode2Completed.SetActive(false);
			episode3Locked.SetActive(true);
			episode3LockedDesc.SetActive(true);
			episode3SandDesertsLocked.SetActive(true);
		}
		
		// Episode 3 chain: sand deserts, ruins, temple, treasury, then BOSS_3_COMPLETE, which also
		// drives the episode 4 cover.
		if(FileBasedPrefs.GetInt("SANDDESERTS_COMPLETE", 0) == 1)
		{
			episode3SandDesertsCompleted.SetActive(true);
			episode3RuinsLocked.SetActive(false);
		}
		else
		{
			episode3SandDesertsCompleted.SetActive(false);
			episode3RuinsLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("RUINS_COMPLETE", 0) == 1)
		{
			episode3RuinsCompleted.SetActive(true);
			episode3TempleLocked.SetActive(false);
		}
		else
		{
			episode3RuinsCompleted.SetActive(false);
			episode3TempleLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("TEMPLE_COMPLETE", 0) == 1)
		{
			episode3TempleCompleted.SetActive(true);
			episode3TreasuryLocked.SetActive(false);
		}
		else
		{
			episode3TempleCompleted.SetActive(false);
			episode3TreasuryLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("TREASURY_COMPLETE", 0) == 1)
		{
			episode3TreasuryCompleted.SetActive(true);
			episode3BossLocked.SetActive(false);
		}
		else
		{
			episode3TreasuryCompleted.SetActive(false);
			episode3BossLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("BOSS_3_COMPLETE", 0) == 1)
		{
			roadmapEpisode3Completed.SetActive(true);
			episode3BossCompleted.SetActive(true);
			episode4Locked.SetActive(false);
			episode4LockedDesc.SetActive(false);
			episode4BlocksLocked.SetActive(false);
		}
		else
		{
			roadmapEpisode3Completed.SetActive(false);
			episode3BossCompleted.SetActive(false);
			episode4Locked.SetActive(true);
			episode4LockedDesc.SetActive(true);
			episode4BlocksLocked.SetActive(true);
		}
		
		// Episode 4 chain: blocks, city, factory, military, then BOSS_4_COMPLETE, which drives the
		// episode 5 cover.
		if(FileBasedPrefs.GetInt("BLOCKS_COMPLETE", 0) == 1)
		{
			episode4BlocksCompleted.SetActive(true);
			episode4CityLocked.SetActive(false);
		}
		else
		{
			episode4BlocksCompleted.SetActive(false);
			episode4CityLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("CITY_COMPLETE", 0) == 1)
		{
			episode4CityCompleted.SetActive(true);
			episode4FactoryLocked.SetActive(false);
		}
		else
		{
			episode4CityCompleted.SetActive(false);
			episode4FactoryLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("FACTORY_COMPLETE", 0) == 1)
		{
			episode4FactoryCompleted.SetActive(true);
			episode4MilitaryLocked.SetActive(false);
		}
		else
		{
			episode4FactoryCompleted.SetActive(false);
			episode4MilitaryLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("MILITARY_COMPLETE", 0) == 1)
		{
			episode4MilitaryCompleted.SetActive(true);
			episode4BossLocked.SetActive(false);
		}
		else
		{
			episode4MilitaryCompleted.SetActive(false);
			episode4BossLocked.SetActive(true);
		}
		
		// Same pattern as the earlier boss blocks, with the statements in a different order. The
		// order has no effect here because each SetActive targets a different object.
		if(FileBasedPrefs.GetInt("BOSS_4_COMPLETE", 0) == 1)
		{
			episode5Locked.SetActive(false);
			episode5LockedDesc.SetActive(false);
			episode5HellCastleLocked.SetActive(false);
			roadmapEpisode4Completed.SetActive(true);
			episode4BossCompleted.SetActive(true);
		}
		else
		{
			episode5Locked.SetActive(true);
			episode5LockedDesc.SetActive(true);
			episode5HellCastleLocked.SetActive(true);
			roadmapEpisode4Completed.SetActive(false);
			episode4BossCompleted.SetActive(false);
		}
		
		// Episode 5 chain: hell castle, hell antarctica, hell egypt, hell city, then the final
		// boss.
		if(FileBasedPrefs.GetInt("HELLCASTLE_COMPLETE", 0) == 1)
		{
			episode5HellCastleCompleted.SetActive(true);
			episode5HellAntarcticaLocked.SetActive(false);
		}
		else
		{
			episode5HellCastleCompleted.SetActive(false);
			episode5HellAntarcticaLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("HELLANTARCTICA_COMPLETE",0) == 1)
		{
			episode5HellAntarcticaCompleted.SetActive(true);
			episode5HellEgyptLocked.SetActive(false);
		}
		else
		{
			episode5HellAntarcticaCompleted.SetActive(false);
			episode5HellEgyptLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("HELLEGYPT_COMPLETE", 0) == 1)
		{
			episode5HellEgyptCompleted.SetActive(true);
			episode5HellCityLocked.SetActive(false);
		}
		else
		{
			episode5HellEgyptCompleted.SetActive(false);
			episode5HellCityLocked.SetActive(true);
		}
		
		if(FileBasedPrefs.GetInt("HELLCITY_COMPLETE", 0) == 1)
		{
			episode5HellCityCompleted.SetActive(true);
			episode5BossLocked.SetActive(false);
		}
		else
		{
			episode5HellCityCompleted.SetActive(false);
			episode5BossLocked.SetActive(true);
		}
		
		// The last boss has no following episode, so this block only toggles the two completion
		// markers.
		if(FileBasedPrefs.GetInt("BOSS_5_COMPLETE", 0) == 1)
		{
			roadmapEpisode5Completed.SetActive(true);
			episode5BossCompleted.SetActive(true);
		}
		else
		{
			roadmapEpisode5Completed.SetActive(false);
			episode5BossCompleted.SetActive(false);
		}
	}
	
	/// <summary>
	/// Runs every frame, so page and window state are applied again and again. A SetActive call
	/// made elsewhere on these six objects is overwritten on the next frame while the matching
	/// condition holds.
	/// </summary>
	public virtual void Update ()
	{
		// The five checks are separate ifs rather than else-ifs. At most one can match, because
		// each compares against a different constant.
		if(activeEpisodePage == 0) 
		{
			roadmapEpisode1.SetActive(true);
			roadmapEpisode2.SetActive(false);
			roadmapEpisode3.SetActive(false);
			roadmapEpisode4.SetActive(false);
			roadmapEpisode5.SetActive(false);
		}
		
		if(activeEpisodePage == 1) 
		{
			roadmapEpisode1.SetActive(false);
			roadmapEpisode2.SetActive(true);
			roadmapEpisode3.SetActive(false);
			roadmapEpisode4.SetActive(false);
			roadmapEpisode5.SetActive(false);
		}
		
		if(activeEpisodePage == 2) 
		{
			roadmapEpisode1.SetActive(false);
			roadmapEpisode2.SetActive(false);
			roadmapEpisode3.SetActive(true);
			roadmapEpisode4.SetActive(false);
			roadmapEpisode5.SetActive(false);
		}
		
		if(activeEpisodePage == 3) 
		{
			roadmapEpisode1.SetActive(false);
			roadmapEpisode2.SetActive(false);
			roadmapEpisode3.SetActive(false);
			roadmapEpisode4.SetActive(true);
			roadmapEpisode5.SetActive(false);
		}
		
		if(activeEpisodePage == 4) 
		{
			roadmapEpisode1.SetActive(false);
			roadmapEpisode2.SetActive(false);
			roadmapEpisode3.SetActive(false);
			roadmapEpisode4.SetActive(false);
			roadmapEpisode5.SetActive(true);
		}
		
		// While the window is open, it stays active and the static SCRIPT_PLAYER_SYSTEM.shakeTime
		// is forced to false on every frame. Once roadmapOpened is false, this class no longer
		// touches shakeTime.
		if(roadmapOpened)
		{
			roadmapWindow.SetActive(true);
			
			SCRIPT_PLAYER_SYSTEM.shakeTime = false;
		}
		
		if(!roadmapOpened)
			roadmapWindow.SetActive(false);
	}
	
	/// <summary>
	/// Each selected method fills the description for one area. The part name comes from a
	/// localization key. The level count is built by appending a literal digit to the localized
	/// lblLevelCount text: here, that text followed by 2. These methods read no flag, so a locked
	/// area shows the same text as an open one.
	/// </summary>
	public virtual void selectedSewers ()
	{
		partNameDesc.text = LocalizationText.GetText("lblSewers");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedDungeons()
	{
		partNameDesc.text = LocalizationText.GetText("lblDungeons");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedCementary()
	{
		partNameDesc.text = LocalizationText.GetText("lblCementary");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	public virtual void selectedCastle()
	{
		partNameDesc.text = LocalizationText.GetText("lblCastle");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "4";
	}
	
	/// <summary>
	/// The boss entries of every episode append 1 as their count.
	/// </summary>
	public virtual void selectedBoss1()
	{
		partNameDesc.text = LocalizationText.GetText("lblBoss1");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "1";
	}
	
	public virtual void selectedPolarTundra()
	{
		partNameDesc.text = LocalizationText.GetText("lblPolarTundra");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedIceCaves()
	{
		partNameDesc.text = LocalizationText.GetText("lblIceCaves");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedAbandonedBase()
	{
		partNameDesc.text = LocalizationText.GetText("lblAbandonedBase");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	public virtual void selectedLabs()
	{
		partNameDesc.text = LocalizationText.GetText("lblLabs");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "4";
	}
	
	public virtual void selectedBoss2()
	{
		partNameDesc.text = LocalizationText.GetText("lblBoss2");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "1";
	}
	
	public virtual void selectedSandDeserts()
	{
		partNameDesc.text = LocalizationText.GetText("lblSandDeserts");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedRuins()
	{
		partNameDesc.text = LocalizationText.GetText("lblRuins");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedTemple()
	{
		partNameDesc.text = LocalizationText.GetText("lblTemple");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	public virtual void selectedTreasury()
	{
		partNameDesc.text = LocalizationText.GetText("lblTreasury");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "4";
	}
	
	public virtual void selectedBoss3()
	{
		partNameDesc.text = LocalizationText.GetText("lblBoss3");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "1";
	}
	
	public virtual void selectedBlocks()
	{
		partNameDesc.text = LocalizationText.GetText("lblBlocks");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedCity()
	{
		partNameDesc.text = LocalizationText.GetText("lblCity");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedFactory()
	{
		partNameDesc.text = LocalizationText.GetText("lblFactory");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	public virtual void selectedMilitary()
	{
		partNameDesc.text = LocalizationText.GetText("lblMilitary");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "4";
	}
	
	public virtual void selectedBoss4()
	{
		partNameDesc.text = LocalizationText.GetText("lblBoss4");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "1";
	}
	
	public virtual void selectedHellCastle()
	{
		partNameDesc.text = LocalizationText.GetText("lblHellCastle");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedHellAntarctica()
	{
		partNameDesc.text = LocalizationText.GetText("lblHellAntarctica");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "2";
	}
	
	public virtual void selectedHellEgypt()
	{
		partNameDesc.text = LocalizationText.GetText("lblHellEgypt");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	/// <summary>
	/// Appends 3, the same digit as selectedHellEgypt.
	/// </summary>
	public virtual void selectedHellCity()
	{
		partNameDesc.text = LocalizationText.GetText("lblHellCity");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "3";
	}
	
	public virtual void selectedBoss5()
	{
		partNameDesc.text = LocalizationText.GetText("lblBoss5");
		levelCountDesc.text = LocalizationText.GetText("lblLevelCount") + "1";
	}
	
	/// <summary>
	/// Each GoTo method arms or disarms the single portal for one area. Arming enables the portal's
	/// BoxCollider, shows the SCRIPT_START_LEVEL sprite object and stores the scene name in
	/// levelName; disarming undoes all three. The area's own flag decides: 0 arms, 1 disarms, so an
	/// area whose flag is 1 cannot be started from here. This method checks no prerequisite flag,
	/// and a stored value other than 0 or 1 matches neither if, so nothing changes.
	/// </summary>
	public virtual void GoToDungeons ()
	{
		if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE",0) == 0) 
		{
			roadmapOpened = false;

			// Collider, sprite and levelName are always set together in these methods, so the
			// three stay in step. SCRIPT_START_LEVEL is fetched again by GetComponent on each
			// line, and a portal without that component makes the member access throw.
			portalObject.GetComponent<BoxCollider>().enabled = true;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "DUNGEONS_LEVEL_1";
		}
		
		if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE", 0) == 1) 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = false;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
			// Clearing levelName to an empty string leaves no scene name stored on the portal
			// after a finished area is chosen.
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
		}
	}
	
	/// <summary>
	/// This is the nested form that most GoTo methods use. The outer check reads the previous
	/// area's flag; when it is not 1, the method ends without touching roadmapOpened or the portal,
	/// so the roadmap stays open. Inside, 0 arms the portal and 1 disarms it.
	/// </summary>
	public virtual void GoToSewers ()
	{
		if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "DUNGEONS_LEVEL_3";
			}
			
			if(FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE", 0) == 1) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Gated on GRAVEYARD_1_COMPLETE, the same flag Init uses to hide episode1CastleLocked.
	/// </summary>
	public virtual void GoToCastle ()
	{
		if(FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("CASTLE_1_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;

				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "CASTLE_LEVEL_1";
			}
			
			if(FileBasedPrefs.GetInt("CASTLE_1_COMPLETE",0) == 1) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Requires both dungeon flags, whereas the other gated GoTo methods test only one flag. With
	/// DUNGEONS_1_COMPLETE = 1 and DUNGEONS_2_COMPLETE = 0, nothing happens and the roadmap stays
	/// open.
	/// </summary>
	public virtual void GoToGraveyard ()
	{
		if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE", 0) == 1 && FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;

				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "GRAVEYARD_LEVEL_1";
			}
			
			if(FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE",0) == 1) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// BOSS_1_COMPLETE, tested inside, is also the gate read by GoToIceDeserts, selectAntarctic and
	/// Init for the episode 2 cover.
	/// </summary>
	public virtual void GoToMedievalBoss ()
	{
		if(FileBasedPrefs.GetInt("CASTLE_1_COMPLETE",0) == 1)
		{
			if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;

				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BOSS_MEDIEVAL";
			}

			if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE",0) == 1) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// First-area form, also used by GoToSandDeserts, GoToBlocks and GoToHellCastle: one combined
	/// condition with an else. It arms only when the area flag is 0 and the previous boss flag is
	/// 1; every other combination closes the roadmap and disarms the portal. Example:
	/// BOSS_1_COMPLETE = 0 takes the else branch, so choosing a locked first area still closes the
	/// window, while a locked area in the nested form leaves it open.
	/// </summary>
	public virtual void GoToIceDeserts ()
	{
		if(FileBasedPrefs.GetInt("ICEDESERTS_COMPLETE",0) == 0 && FileBasedPrefs.GetInt("BOSS_1_COMPLETE", 0) == 1) 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = true;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "ICEDESERTS_LEVEL_1";
		}
		
		else 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = false;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
		}
	}
	
	/// <summary>
	/// From here on, the nested methods use if/else inside the gate. Any area flag other than 0,
	/// not only 1, therefore disarms the portal, while the episode 1 methods test 0 and 1
	/// separately.
	/// </summary>
	public virtual void GoToIceCaves ()
	{
		if(FileBasedPrefs.GetInt("ICEDESERTS_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("ICECAVES_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "ICECAVES_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToAbandonedBase ()
	{
		if(FileBasedPrefs.GetInt("ICECAVES_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("ABANDONEDBASE_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "ABANDONEDBASE_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToArcticLabs ()
	{
		if(FileBasedPrefs.GetInt("ABANDONEDBASE_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("ARCTICLABS_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "ARCTICLABS_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// BOSS_2_COMPLETE, tested inside, is also the gate read by GoToSandDeserts and selectEgypt.
	/// </summary>
	public virtual void GoToArcticBoss ()
	{
		if(FileBasedPrefs.GetInt("ARCTICLABS_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("BOSS_2_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BOSS_ARCTIC";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Same combined gate as GoToIceDeserts, with BOSS_2_COMPLETE as the prerequisite.
	/// </summary>
	public virtual void GoToSandDeserts ()
	{
		if(FileBasedPrefs.GetInt("SANDDESERTS_COMPLETE",0) == 0 && FileBasedPrefs.GetInt("BOSS_2_COMPLETE", 0) == 1) 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = true;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "SANDDESERTS_LEVEL_1";
		}
		
		else 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = false;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
		}
	}
	
	public virtual void GoToRuins ()
	{
		if(FileBasedPrefs.GetInt("SANDDESERTS_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("RUINS_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "RUINS_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToTemple ()
	{
		if(FileBasedPrefs.GetInt("RUINS_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("TEMPLE_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "TEMPLE_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToTreasury ()
	{
		if(FileBasedPrefs.GetInt("TEMPLE_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("TREASURY_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "TREASURY_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// BOSS_3_COMPLETE, tested inside, is also the gate read by GoToBlocks and selectIndustrial.
	/// </summary>
	public virtual void GoToEgyptBoss ()
	{
		if(FileBasedPrefs.GetInt("TREASURY_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("BOSS_3_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BOSS_EGYPT";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Same combined gate as GoToIceDeserts, with BOSS_3_COMPLETE as the prerequisite.
	/// </summary>
	public virtual void GoToBlocks ()
	{
		if(FileBasedPrefs.GetInt("BLOCKS_COMPLETE",0) == 0 && FileBasedPrefs.GetInt("BOSS_3_COMPLETE", 0) == 1) 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = true;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BLOCKS_LEVEL_1";
		}
		
		else 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = false;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
		}
	}
	
	public virtual void GoToCity ()
	{
		if(FileBasedPrefs.GetInt("BLOCKS_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("CITY_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "CITY_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToFactory ()
	{
		if(FileBasedPrefs.GetInt("CITY_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("FACTORY_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;

				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "FACTORY_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToMilitary ()
	{
		if(FileBasedPrefs.GetInt("FACTORY_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("MILITARY_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;

				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "MILITARY_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// BOSS_4_COMPLETE, tested inside, is also the gate read by GoToHellCastle and selectHell.
	/// </summary>
	public virtual void GoToIndustrialBoss ()
	{
		if(FileBasedPrefs.GetInt("MILITARY_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("BOSS_4_COMPLETE", 0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BOSS_INDUSTRIAL";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Same combined gate as GoToIceDeserts, with BOSS_4_COMPLETE as the prerequisite.
	/// </summary>
	public virtual void GoToHellCastle ()
	{
		if(FileBasedPrefs.GetInt("HELLCASTLE_COMPLETE",0) == 0 && FileBasedPrefs.GetInt("BOSS_4_COMPLETE", 0) == 1) 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = true;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "HELLCASTLE_LEVEL_1";
		}
		
		else 
		{
			roadmapOpened = false;
			
			portalObject.GetComponent<BoxCollider>().enabled = false;
			
			portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
			portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
		}
	}
	
	/// <summary>
	/// Arms the portal with the scene name HELLBASE_LEVEL_1, while the gate and completion keys are
	/// HELLCASTLE_COMPLETE and HELLANTARCTICA_COMPLETE.
	/// </summary>
	public virtual void GoToHellAntarctica ()
	{
		if(FileBasedPrefs.GetInt("HELLCASTLE_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("HELLANTARCTICA_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "HELLBASE_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToHellEgypt ()
	{
		if(FileBasedPrefs.GetInt("HELLANTARCTICA_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("HELLEGYPT_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "HELLEGYPT_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	public virtual void GoToHellCity ()
	{
		if(FileBasedPrefs.GetInt("HELLEGYPT_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("HELLCITY_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "HELLCITY_LEVEL_1";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Last link of the chain. Apart from this method, only Init reads BOSS_5_COMPLETE, for the
	/// final completion markers.
	/// </summary>
	public virtual void GoToHellBoss ()
	{
		if(FileBasedPrefs.GetInt("HELLCITY_COMPLETE", 0) == 1)
		{
			if(FileBasedPrefs.GetInt("BOSS_5_COMPLETE",0) == 0) 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = true;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(true);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = "BOSS_HELL";
			}
			
			else 
			{
				roadmapOpened = false;
				
				portalObject.GetComponent<BoxCollider>().enabled = false;
				
				portalObject.GetComponent<SCRIPT_START_LEVEL>().spriteObject.SetActive(false);
				portalObject.GetComponent<SCRIPT_START_LEVEL>().levelName = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Each select method picks the episode page that Update shows on the next frame. Episode 1 has
	/// no gate, so its name is always written.
	/// </summary>
	public virtual void selectMedieval ()
	{
		episodeNameDesc.text = LocalizationText.GetText("lblEpisode1");
		
		activeEpisodePage = 0;
	}
	
	/// <summary>
	/// The page index changes whether or not episode 2 is unlocked, but the name is written only
	/// when BOSS_1_COMPLETE is 1. Otherwise episodeNameDesc keeps the text it held before, for
	/// example the previously selected episode's name.
	/// </summary>
	public virtual void selectAntarctic ()
	{
		if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE", 0) == 1)
			episodeNameDesc.text = LocalizationText.GetText("lblEpisode2");
		
		activeEpisodePage = 1;
	}
	
	/// <summary>
	/// Same gate pattern, keyed on BOSS_2_COMPLETE.
	/// </summary>
	public virtual void selectEgypt ()
	{
		if(FileBasedPrefs.GetInt("BOSS_2_COMPLETE", 0) == 1)
			episodeNameDesc.text = LocalizationText.GetText("lblEpisode3");
		
		activeEpisodePage = 2;
	}
	
	/// <summary>
	/// Same gate pattern, keyed on BOSS_3_COMPLETE.
	/// </summary>
	public virtual void selectIndustrial ()
	{
		if(FileBasedPrefs.GetInt("BOSS_3_COMPLETE", 0) == 1)
			episodeNameDesc.text = LocalizationText.GetText("lblEpisode4");
		
		activeEpisodePage = 3;
	}
	
	/// <summary>
	/// Same gate pattern, keyed on BOSS_4_COMPLETE.
	/// </summary>
	public virtual void selectHell ()
	{
		if(FileBasedPrefs.GetInt("BOSS_4_COMPLETE", 0) == 1)
			episodeNameDesc.text = LocalizationText.GetText("lblEpisode5");
		
		activeEpisodePage = 4;
	}

	/// <summary>
	/// Returns the flag that Update reads. Right after a change, in the same frame, roadmapWindow
	/// may not yet match it.
	/// </summary>
	public virtual bool getRoadmapOpened() {
		return roadmapOpened;
	}

	/// <summary>
	/// Takes effect on the next Update, which shows or hides roadmapWindow. Passing true also
	/// starts the per-frame reset of shakeTime.
	/// </summary>
	public virtual void setRoadmapOpened(bool opened) {
		roadmapOpened = opened;
	}
}
