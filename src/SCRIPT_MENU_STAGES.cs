/*
 * Drives the level-select menu: which stage buttons exist, which episode stage panel is visible,
 * and the asynchronous load of a chosen stage. Awake reads area unlock flags from FileBasedPrefs
 * and activates stage buttons in groups of two, two, three and four, then a single boss stage per
 * episode; episode 5's fourth group has three stages, and its boss is e5m11. The first area flag
 * of each episode also swaps that episode's sprite and gates its showStages method. playLevel
 * stores a scene name, and startLevel then calls mainMenu.loadLevelScreen, writes "SingleStage" =
 * 1 and begins the load. Update copies the load progress into loadingBar while async is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class SCRIPT_MENU_STAGES : MonoBehaviour
{
	/// <summary>
	/// These five are stage panels; each showStages method makes exactly one of them active and
	/// hides the other four.
	/// </summary>
	public GameObject stagesMedieval;
	public GameObject stagesAntarctic;
	public GameObject stagesEgypt;
	public GameObject stagesIndustrial;
	public GameObject stagesHell;
	public Sprite episode1unlocked;
	public Sprite episode2unlocked;
	public Sprite episode3unlocked;
	public Sprite episode4unlocked;
	public Sprite episode5unlocked;
	public GameObject episode1;
	public GameObject episode2;
	public GameObject episode3;
	public GameObject episode4;
	public GameObject episode5;
	public GameObject e1m1;
	public GameObject e1m2;
	public GameObject e1m3;
	public GameObject e1m4;
	public GameObject e1m5;
	public GameObject e1m6;
	public GameObject e1m7;
	public GameObject e1m8;
	public GameObject e1m9;
	public GameObject e1m10;
	public GameObject e1m11;
	public GameObject e1m12;
	public GameObject e2m1;
	public GameObject e2m2;
	public GameObject e2m3;
	public GameObject e2m4;
	public GameObject e2m5;
	public GameObject e2m6;
	public GameObject e2m7;
	public GameObject e2m8;
	public GameObject e2m9;
	public GameObject e2m10;
	public GameObject e2m11;
	public GameObject e2m12;
	public GameObject e3m1;
	public GameObject e3m2;
	public GameObject e3m3;
	public GameObject e3m4;
	public GameObject e3m5;
	public GameObject e3m6;
	public GameObject e3m7;
	public GameObject e3m8;
	public GameObject e3m9;
	public GameObject e3m10;
	public GameObject e3m11;
	public GameObject e3m12;
	public GameObject e4m1;
	public GameObject e4m2;
	public GameObject e4m3;
	public GameObject e4m4;
	public GameObject e4m5;
	public GameObject e4m6;
	public GameObject e4m7;
	public GameObject e4m8;
	public GameObject e4m9;
	public GameObject e4m10;
	public GameObject e4m11;
	public GameObject e4m12;
	public GameObject e5m1;
	public GameObject e5m2;
	public GameObject e5m3;
	public GameObject e5m4;
	public GameObject e5m5;
	public GameObject e5m6;
	public GameObject e5m7;
	public GameObject e5m8;
	public GameObject e5m9;
	public GameObject e5m10;
	public GameObject e5m11;
	/// <summary>
	/// A scene name that playLevel sets and that startLevel passes to Application.LoadLevelAsync.
	/// </summary>
	public string selectedLevel;
	public SCRIPT_MENU mainMenu;
	public Slider loadingBar;
	/// <summary>
	/// Stays null until startLevel runs, and Update treats null as "no load in progress".
	/// </summary>
	public AsyncOperation async;
	
	/// <summary>
	/// Every flag defaults to 0, so a fresh save activates no stage buttons. Buttons are only
	/// switched on here, never off, so locked stages keep whatever active state the scene gives
	/// them.
	/// </summary>
	public virtual void  Awake (){
		// This one flag both swaps the episode 1 sprite and opens e1m1–e1m2. showStagesMedieval
		// checks the same key, so the sprite and access to the panel always change together.
		if (FileBasedPrefs.GetInt("DUNGEONS_1_UNLOCKED", 0) == 1){
			episode1.GetComponent<Image>().sprite = episode1unlocked;
			e1m1.SetActive(true);
			e1m2.SetActive(true);
		}
		
		if (FileBasedPrefs.GetInt("DUNGEONS_2_UNLOCKED", 0) == 1){
			e1m3.SetActive(true);
			e1m4.SetActive(true);
		}
		
		if (FileBasedPrefs.GetInt("GRAVEYARD_1_UNLOCKED", 0) == 1){
			e1m5.SetActive(true);
			e1m6.SetActive(true);
			e1m7.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("CASTLE_1_UNLOCKED", 0) == 1){
			e1m8.SetActive(true);
			e1m9.SetActive(true);
			e1m10.SetActive(true);
			e1m11.SetActive(true);
		}

		// Each episode's boss button depends on its own BOSS_n flag alone, not on the area flags
		// above it.
		if (FileBasedPrefs.GetInt("BOSS_1_UNLOCKED", 0) == 1)
			e1m12.SetActive(true);

		if (FileBasedPrefs.GetInt("ICEDESERTS_UNLOCKED", 0) == 1){
			episode2.GetComponent<Image>().sprite = episode2unlocked;
			e2m1.SetActive(true);
			e2m2.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("ICECAVES_UNLOCKED", 0) == 1){
			e2m3.SetActive(true);
			e2m4.SetActive(true);
		}
		
		if (FileBasedPrefs.GetInt("ABANDONEDBASE_UNLOCKED", 0) == 1){
			e2m5.SetActive(true);
			e2m6.SetActive(true);
			e2m7.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("ARCTICLABS_UNLOCKED", 0) == 1){
			e2m8.SetActive(true);
			e2m9.SetActive(true);
			e2m10.SetActive(true);
			e2m11.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("BOSS_2_UNLOCKED", 0) == 1)
			e2m12.SetActive(true);

		if (FileBasedPrefs.GetInt("SANDDESERTS_UNLOCKED", 0) == 1){
			episode3.GetComponent<Image>().sprite = episode3unlocked;
			e3m1.SetActive(true);
			e3m2.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("RUINS_UNLOCKED", 0) == 1){
			e3m3.SetActive(true);
			e3m4.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("TEMPLE_UNLOCKED", 0) == 1){
			e3m5.SetActive(true);
			e3m6.SetActive(true);
			e3m7.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("TREASURY_UNLOCKED", 0) == 1){
			e3m8.SetActive(true);
			e3m9.SetActive(true);
			e3m10.SetActive(true);
			e3m11.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("BOSS_3_UNLOCKED", 0) == 1)
			e3m12.SetActive(true);

		if (FileBasedPrefs.GetInt("BLOCKS_UNLOCKED", 0) == 1){
			episode4.GetComponent<Image>().sprite = episode4unlocked;
			e4m1.SetActive(true);
			e4m2.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("CITY_UNLOCKED", 0) == 1){
			e4m3.SetActive(true);
			e4m4.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("FACTORY_UNLOCKED", 0) == 1){
			e4m5.SetActive(true);
			e4m6.SetActive(true);
			e4m7.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("MILITARY_UNLOCKED", 0) == 1){
			e4m8.SetActive(true);
			e4m9.SetActive(true);
			e4m10.SetActive(true);
			e4m11.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("BOSS_4_UNLOCKED", 0) == 1)
			e4m12.SetActive(true);

		// For episode 5, the sprite swap and the panel gate use "HELLCASTLE_UNLOCKED", not a
		// numbered key.
		if (FileBasedPrefs.GetInt("HELLCASTLE_UNLOCKED", 0) == 1){
			episode5.GetComponent<Image>().sprite = episode5unlocked;
			e5m1.SetActive(true);
			e5m2.SetActive(true);
		}
		
		if (FileBasedPrefs.GetInt("HELLANTARCTICA_UNLOCKED", 0) == 1){
			e5m3.SetActive(true);
			e5m4.SetActive(true);
		}

		if (FileBasedPrefs.GetInt("HELLEGYPT_UNLOCKED", 0) == 1){
			e5m5.SetActive(true);
			e5m6.SetActive(true);
			e5m7.SetActive(true);
		}

		// This group has three stages, one fewer than in the other episodes, and the boss flag
		// below opens e5m11, so there is no e5m12 button.
		if (FileBasedPrefs.GetInt("HELLCITY_UNLOCKED", 0) == 1){
			e5m8.SetActive(true);
			e5m9.SetActive(true);
			e5m10.SetActive(true);
		}
		
		if (FileBasedPrefs.GetInt("BOSS_5_UNLOCKED", 0) == 1)
			e5m11.SetActive(true);
	}
	
	/// <summary>
	/// The check on async keeps the bar untouched until a load starts. After that, loadingBar.value
	/// follows AsyncOperation.progress every frame for as long as this object exists.
	/// </summary>
	public virtual void  Update (){
		if (!RuntimeServices.EqualityOperator(async, null))
			loadingBar.value = async.progress;
	}
	
	/// <summary>
	/// The stored name is the only input startLevel uses, so calling startLevel without playLevel
	/// loads whatever selectedLevel already holds.
	/// </summary>
	public virtual void  playLevel ( string level  ){
		selectedLevel = level;
		startLevel();
	}
	
	public virtual void  startLevel (){
		// The loading screen is requested before the load begins, and loadingBar is updated only
		// once async has been assigned on the last line.
		mainMenu.loadLevelScreen();
		// The flag is written before the scene load starts, and nothing in this class resets it to
		// 0.
		FileBasedPrefs.SetInt("SingleStage", 1);
		async = Application.LoadLevelAsync(selectedLevel);
	}
	
	/// <summary>
	/// When DUNGEONS_1_UNLOCKED is not 1, the call does nothing, and whichever panel was visible
	/// stays visible.
	/// </summary>
	public virtual void  showStagesMedieval (){
		if (FileBasedPrefs.GetInt("DUNGEONS_1_UNLOCKED", 0) == 1){
			stagesMedieval.SetActive(true);
			stagesAntarctic.SetActive(false);
			stagesEgypt.SetActive(false);
			stagesIndustrial.SetActive(false);
			stagesHell.SetActive(false);
		}
	}
	
	public virtual void  showStagesAntarctic (){
		if (FileBasedPrefs.GetInt("ICEDESERTS_UNLOCKED", 0) == 1){
			stagesMedieval.SetActive(false);
			stagesAntarctic.SetActive(true);
			stagesEgypt.SetActive(false);
			stagesIndustrial.SetActive(false);
			stagesHell.SetActive(false);
		}
	}
	
	public virtual void  showStagesEgypt (){
		if (FileBasedPrefs.GetInt("SANDDESERTS_UNLOCKED", 0) == 1){
			stagesMedieval.SetActive(false);
			stagesAntarctic.SetActive(false);
			stagesEgypt.SetActive(true);
			stagesIndustrial.SetActive(false);
			stagesHell.SetActive(false);
		}
	}
	
	public virtual void  showStagesIndustrial (){
		if (FileBasedPrefs.GetInt("BLOCKS_UNLOCKED", 0) == 1){
			stagesMedieval.SetActive(false);
			stagesAntarctic.SetActive(false);
			stagesEgypt.SetActive(false);
			stagesIndustrial.SetActive(true);
			stagesHell.SetActive(false);
		}
	}
	
	public virtual void  showStagesHell (){
		if (FileBasedPrefs.GetInt("HELLCASTLE_UNLOCKED", 0) == 1){
			stagesMedieval.SetActive(false);
			stagesAntarctic.SetActive(false);
			stagesEgypt.SetActive(false);
			stagesIndustrial.SetActive(false);
			stagesHell.SetActive(true);
		}
	}
	
	public virtual void  Main (){}
}
