/*
 * Runs scene flow and stage UI. On Awake it locks the exit-to-hub button in the hub, the intro or
 * single-stage play, selects the roadmap episode from the saved CurrentEpisode value, then hides
 * the loading screen. Update copies the async load progress into the loading bar and shows point
 * reminders, but only in SCENE_HUB. loadNextLevel maps the active scene name to the next scene;
 * the last stage of each area saves the player and sets that area's completion flags, then goes to
 * the hub or a story scene. Each load calls showLoadingScreen first, which also resets timeScale
 * to 1.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_STAGE_MANAGER : MonoBehaviour 
	{
	//Managers
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	/// <summary>
	/// Its SavePrefs is called in loadNextLevel only when an area is finished for the first time,
	/// and statPoints drives the hub reminder.
	/// </summary>
	public SCRIPT_PLAYER_SYSTEM playerSystem;
	/// <summary>
	/// Only getPerkPoint is used here, to decide whether the perk reminder appears in the hub.
	/// </summary>
	public SCRIPT_MANAGER_PERKS perksManager;
	//Stage Setup
	public GameObject loadingScreen;
	/// <summary>
	/// Update writes AsyncOperation.progress into this slider every frame, so its range should be 0
	/// to 1 for the bar to fill.
	/// </summary>
	public Slider loadingBar;
	public Button btnExitToHub;
	/// <summary>
	/// Perk point reminder; like the other two texts it is filled only in SCENE_HUB and set to
	/// empty everywhere else.
	/// </summary>
	public Text reminderPP;
	public Text reminderSP; //Stat Points
	public Text reminderUP; //Unlock Points
	//Loading Screen
	private AsyncOperation async;
	/// <summary>
	/// setEpisode runs before the loading screen is hidden, so the roadmap already shows the right
	/// episode when the screen disappears.
	/// </summary>
	public virtual void  Awake (){
	
		//Disable the menu option when in HUB or on Intro
		if(SceneManager.GetActiveScene().name.Equals("SCENE_HUB")||SceneManager.GetActiveScene().name.Equals("SCENE_INTRO")){
		// The exit button is pointless where the player already is in the hub or has not reached
		// it yet.
		btnExitToHub.interactable = false;
		// Forces BuyWarning to exist and be 0 in these scenes: a missing key or 1 becomes 0, while
		// any other stored value is left alone.
		if(!FileBasedPrefs.HasKey("BuyWarning")||FileBasedPrefs.GetInt("BuyWarning",0)==1) FileBasedPrefs.SetInt("BuyWarning",0);
		}
		//Disable the menu option when playing single stage
		if(FileBasedPrefs.GetInt("SingleStage",0)==1) btnExitToHub.interactable = false;
		//Setup Episode when started up
		setEpisode();
		//Hide loadingscreen delay
		StartCoroutine (disableLoadingScreen());
		}
		
	/// <summary>
	/// WaitForSeconds runs on scaled time, so if timeScale is 0 when the scene starts the screen
	/// stays up until time runs again.
	/// </summary>
	public virtual IEnumerator  disableLoadingScreen (){
		yield return new WaitForSeconds(0.001f);
		loadingScreen.SetActive(false);
		}

	/// <summary>
	/// The reminders are recomputed every frame, so spending points in the hub clears the matching
	/// text on the next frame.
	/// </summary>
	public virtual void  Update (){
		//Loading screen update (Bar)
		if(async!=null)loadingBar.value = async.progress;
		//Show point reminders when in Hub
		if(SceneManager.GetActiveScene().name.Equals("SCENE_HUB")){
			// Each reminder shows a localized label only for a positive count; zero or negative
			// counts give an empty string.
			if(playerSystem.statPoints>0) reminderSP.text = LocalizationText.GetText("lblReminderStatPoints");else reminderSP.text = String.Empty;
			// unlockPoints is read as a static member of SCRIPT_PLAYER_SYSTEM, not through the
			// playerSystem instance.
			if(SCRIPT_PLAYER_SYSTEM.unlockPoints>0) reminderUP.text = LocalizationText.GetText("lblReminderUpgradePoints");else reminderUP.text = String.Empty;
			// getPerkPoint is called every frame while in the hub.
			if(perksManager.getPerkPoint()>0) reminderPP.text = LocalizationText.GetText("lblReminderPerkPoints");else reminderPP.text = String.Empty;
		}else{
				reminderSP.text = String.Empty;
				reminderUP.text = String.Empty;
				reminderPP.text = String.Empty;
		}
	}
	
	/// <summary>
	/// CurrentEpisode defaults to 1, so a fresh save selects the medieval roadmap; a value outside
	/// 1 to 5 selects nothing.
	/// </summary>
	public virtual void setEpisode()
		{
		// The values checked are distinct, so at most one select call runs per call even though
		// the chain mixes if and else if.
		if (FileBasedPrefs.GetInt("CurrentEpisode",1)==1) roadmapManager.selectMedieval();
		else if (FileBasedPrefs.GetInt("CurrentEpisode",1)==2) roadmapManager.selectAntarctic();
		if (FileBasedPrefs.GetInt("CurrentEpisode",1)==3) roadmapManager.selectEgypt();
		if (FileBasedPrefs.GetInt("CurrentEpisode",1)==4) roadmapManager.selectIndustrial();
		if (FileBasedPrefs.GetInt("CurrentEpisode",1)==5) roadmapManager.selectHell();
		}

	/// <summary>
	/// Loads asynchronously so the bar set up here follows the load progress.
	/// </summary>
	public virtual void loadCredits(){
		//Start loading bar
		showLoadingScreen(true);
		async =
		SceneManager.LoadSceneAsync("SCENE_STORY_5");
		}
	/// <summary>
	/// Reloads the current scene by its build index; the bar shows progress through async.
	/// </summary>
	public virtual void restartLevel(){
		//Start loading bar
		showLoadingScreen(true);
		async =
		SceneManager.LoadSceneAsync(Application.loadedLevel);
		}
	/// <summary>
	/// Clearing SingleStage here keeps the next Awake from disabling the exit button after the
	/// player returns from a single-stage run.
	/// </summary>
	public virtual void loadMainMenu()
		{
		if(FileBasedPrefs.GetInt("SingleStage",0)==1) FileBasedPrefs.SetInt("SingleStage",0);
	
		// The bar is hidden because LoadScene below is synchronous and would give it no progress
		// to show.
		showLoadingScreen(false);
		SceneManager.LoadScene("SCENE_MENU");
		}
		
	public virtual void loadHUB()
		{
		// The bar is shown, but loadLevel loads synchronously and async is not set, so it keeps
		// whatever value it had.
		showLoadingScreen(true);
		loadLevel("SCENE_HUB");
		}
		
	/// <summary>
	/// CurrentLevel is written before loading, so the saved value names the scene being entered.
	/// LoadScene takes effect on the next frame, so the active scene name seen by the caller does
	/// not change during the call.
	/// </summary>
	public virtual void loadLevel(string levelToLoad)
		{
		FileBasedPrefs.SetString("CurrentLevel", levelToLoad);
		SceneManager.LoadScene(levelToLoad);
		}

		
	
	
	
	
	/// <summary>
	/// Chooses the scene after the current one from the active scene name; a scene not listed below
	/// loads nothing and leaves the loading screen up.
	/// </summary>
	public virtual void loadNextLevel()
		{
		//Start loading bar
		showLoadingScreen(true);
		
		// A single-stage run ends by going back to the menu without recording any area progress;
		// the flag is cleared so later runs are normal.
		if(FileBasedPrefs.GetInt("SingleStage",0)==1){
			FileBasedPrefs.SetInt("SingleStage",0);
			async =
			SceneManager.LoadSceneAsync("SCENE_MENU");
		}else{
		
			// Finishing the intro sets episode 1 before the hub loads, so setEpisode there selects
			// the medieval roadmap.
			if (SceneManager.GetActiveScene().name.Equals("SCENE_INTRO")){
				//Done with Intro, carry on with Medieval 1
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				loadLevel("SCENE_HUB");
			}
			else if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_1")){
				// Levels that are not the last of their area just chain to the next level with no
				// saving.
				loadLevel("DUNGEONS_LEVEL_2");
			}
			else if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_2")){
				// The completion block is guarded by the area's COMPLETE flag, so only the first
				// clear saves. First clear of DUNGEONS_LEVEL_2: the flag is 0, so the episode is
				// set to 1, the player is saved and both flags become 1; a replay finds 1 and just
				// returns to the hub.
				if(FileBasedPrefs.GetInt("DUNGEONS_1_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				// SavedGame is set before SavePrefs and ProgressSaved after it, and the area flags
				// are written last.
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("DUNGEONS_1_COMPLETE",1);
				FileBasedPrefs.SetInt("DUNGEONS_1_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
			}
			
			else if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_3")){
				loadLevel("DUNGEONS_LEVEL_4");
			}
			
			else if (SceneManager.GetActiveScene().name.Equals("DUNGEONS_LEVEL_4")){
				if(FileBasedPrefs.GetInt("DUNGEONS_2_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("DUNGEONS_2_COMPLETE",1);
				FileBasedPrefs.SetInt("DUNGEONS_2_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
			
			else if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_1")){
				loadLevel("CASTLE_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_2")){
				loadLevel("CASTLE_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_3")){
				loadLevel("CASTLE_LEVEL_4");
				}
			else if (SceneManager.GetActiveScene().name.Equals("CASTLE_LEVEL_4")){
				if(FileBasedPrefs.GetInt("CASTLE_1_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("CASTLE_1_COMPLETE",1);
				FileBasedPrefs.SetInt("CASTLE_1_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_1")){
				loadLevel("GRAVEYARD_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_2")){
				loadLevel("GRAVEYARD_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("GRAVEYARD_LEVEL_3")){
				if(FileBasedPrefs.GetInt("GRAVEYARD_1_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("GRAVEYARD_1_COMPLETE",1);
				FileBasedPrefs.SetInt("GRAVEYARD_1_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("BOSS_MEDIEVAL")){
				if(FileBasedPrefs.GetInt("BOSS_1_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",1);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("BOSS_1_COMPLETE",1);
				FileBasedPrefs.SetInt("BOSS_1_UNLOCKED",1);}
				// Loads SCENE_STORY_1 whether or not this was the first clear.
				loadLevel("SCENE_STORY_1");
				}
		
		
		
		
		
		
			//ICE & DESERTS
			else if (SceneManager.GetActiveScene().name.Equals("ICEDESERTS_LEVEL_1")){
				loadLevel("ICEDESERTS_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ICEDESERTS_LEVEL_2")){
				if(FileBasedPrefs.GetInt("ICEDESERTS_COMPLETE",0)==0){
				// Ice areas store episode 2, so the next hub Awake selects the Antarctic roadmap
				// through setEpisode.
				FileBasedPrefs.SetInt("CurrentEpisode",2);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("ICEDESERTS_COMPLETE",1);
				FileBasedPrefs.SetInt("ICEDESERTS_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("ICECAVES_LEVEL_1")){
				loadLevel("ICECAVES_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ICECAVES_LEVEL_2")){
				if(FileBasedPrefs.GetInt("ICECAVES_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",2);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("ICECAVES_COMPLETE",1);
				FileBasedPrefs.SetInt("ICECAVES_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_1")){
				loadLevel("ABANDONEDBASE_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_2")){
				loadLevel("ABANDONEDBASE_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ABANDONEDBASE_LEVEL_3")){
				if(FileBasedPrefs.GetInt("ABANDONEDBASE_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",2);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("ABANDONEDBASE_COMPLETE",1);
				FileBasedPrefs.SetInt("ABANDONEDBASE_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_1")){
				loadLevel("ARCTICLABS_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_2")){
				loadLevel("ARCTICLABS_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_3")){
				loadLevel("ARCTICLABS_LEVEL_4");
				}
			else if (SceneManager.GetActiveScene().name.Equals("ARCTICLABS_LEVEL_4")){
				if(FileBasedPrefs.GetInt("ARCTICLABS_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",2);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("ARCTICLABS_COMPLETE",1);
				FileBasedPrefs.SetInt("ARCTICLABS_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("BOSS_ARCTIC")){
				if(FileBasedPrefs.GetInt("BOSS_2_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",2);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("BOSS_2_COMPLETE",1);
				FileBasedPrefs.SetInt("BOSS_2_UNLOCKED",1);}
				loadLevel("SCENE_STORY_2");
				}
				
			//DESERTS & RUINS
			else if (SceneManager.GetActiveScene().name.Equals("SANDDESERTS_LEVEL_1")){
				loadLevel("SANDDESERTS_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("SANDDESERTS_LEVEL_2")){
				if(FileBasedPrefs.GetInt("SANDDESERTS_COMPLETE",0)==0){
				// Desert and ruin areas store episode 3, which setEpisode maps to selectEgypt.
				FileBasedPrefs.SetInt("CurrentEpisode",3);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("SANDDESERTS_COMPLETE",1);
				FileBasedPrefs.SetInt("SANDDESERTS_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("RUINS_LEVEL_1")){
				loadLevel("RUINS_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("RUINS_LEVEL_2")){
				if(FileBasedPrefs.GetInt("RUINS_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",3);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("RUINS_COMPLETE",1);
				FileBasedPrefs.SetInt("RUINS_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_1")){
				loadLevel("TEMPLE_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_2")){
				loadLevel("TEMPLE_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("TEMPLE_LEVEL_3")){
				if(FileBasedPrefs.GetInt("TEMPLE_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",3);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("TEMPLE_COMPLETE",1);
				FileBasedPrefs.SetInt("TEMPLE_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_1")){
				loadLevel("TREASURY_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_2")){
				loadLevel("TREASURY_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_3")){
				loadLevel("TREASURY_LEVEL_4");
				}
			else if (SceneManager.GetActiveScene().name.Equals("TREASURY_LEVEL_4")){
				if(FileBasedPrefs.GetInt("TREASURY_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",3);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("TREASURY_COMPLETE",1);
				FileBasedPrefs.SetInt("TREASURY_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("BOSS_EGYPT")){
				if(FileBasedPrefs.GetInt("BOSS_3_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",3);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("BOSS_3_COMPLETE",1);
				FileBasedPrefs.SetInt("BOSS_3_UNLOCKED",1);}
				loadLevel("SCENE_STORY_3");
				}
			
			else if (SceneManager.GetActiveScene().name.Equals("BLOCKS_LEVEL_1")){
				loadLevel("BLOCKS_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("BLOCKS_LEVEL_2")){
				if(FileBasedPrefs.GetInt("BLOCKS_COMPLETE",0)==0){
				// These areas store episode 4, which setEpisode maps to selectIndustrial.
				FileBasedPrefs.SetInt("CurrentEpisode",4);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("BLOCKS_COMPLETE",1);
				FileBasedPrefs.SetInt("BLOCKS_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("CITY_LEVEL_1")){
				loadLevel("CITY_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("CITY_LEVEL_2")){
				if(FileBasedPrefs.GetInt("CITY_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",4);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("CITY_COMPLETE",1);
				FileBasedPrefs.SetInt("CITY_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_1")){
				loadLevel("FACTORY_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_2")){
				loadLevel("FACTORY_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("FACTORY_LEVEL_3")){
				if(FileBasedPrefs.GetInt("FACTORY_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",4);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("FACTORY_COMPLETE",1);
				FileBasedPrefs.SetInt("FACTORY_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_1")){
				loadLevel("MILITARY_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_2")){
				loadLevel("MILITARY_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_3")){
				loadLevel("MILITARY_LEVEL_4");
				}
			else if (SceneManager.GetActiveScene().name.Equals("MILITARY_LEVEL_4")){
				if(FileBasedPrefs.GetInt("MILITARY_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",4);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("MILITARY_COMPLETE",1);
				FileBasedPrefs.SetInt("MILITARY_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
			
			else if (SceneManager.GetActiveScene().name.Equals("BOSS_INDUSTRIAL")){
				if(FileBasedPrefs.GetInt("BOSS_4_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",4);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("BOSS_4_COMPLETE",1);
				FileBasedPrefs.SetInt("BOSS_4_UNLOCKED",1);}
				loadLevel("SCENE_STORY_4");
				}
			
			else if (SceneManager.GetActiveScene().name.Equals("HELLCASTLE_LEVEL_1")){
				loadLevel("HELLCASTLE_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("HELLCASTLE_LEVEL_2")){
				if(FileBasedPrefs.GetInt("HELLCASTLE_COMPLETE",0)==0){
				// Hell areas store episode 5, which setEpisode maps to selectHell.
				FileBasedPrefs.SetInt("CurrentEpisode",5);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("HELLCASTLE_COMPLETE",1);
				FileBasedPrefs.SetInt("HELLCASTLE_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("HELLBASE_LEVEL_1")){
				loadLevel("HELLBASE_LEVEL_2");
				}
			else if (SceneManager.GetActiveScene().name.Equals("HELLBASE_LEVEL_2")){
				// Completion of HELLBASE_LEVEL_2 is recorded under the HELLANTARCTICA keys, not
				// keys named after the scene.
				if(FileBasedPrefs.GetInt("HELLANTARCTICA_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",5);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("HELLANTARCTICA_COMPLETE",1);
				FileBasedPrefs.SetInt("HELLANTARCTICA_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_1")){
				loadLevel("HELLEGYPT_LEVEL_2");}
		
			// This branch starts a new if rather than continuing the else-if chain; because the
			// active scene name stays the same until the next frame, at most one branch loads a
			// scene in one call.
			if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_2")){
				loadLevel("HELLEGYPT_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("HELLEGYPT_LEVEL_3")){
				if(FileBasedPrefs.GetInt("HELLEGYPT_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",5);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("HELLEGYPT_COMPLETE",1);
				FileBasedPrefs.SetInt("HELLEGYPT_UNLOCKED",1);}
				loadLevel("SCENE_HUB");
				}
				
			else if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_1")){
				loadLevel("HELLCITY_LEVEL_2");
				}	
			else if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_2")){
				loadLevel("HELLCITY_LEVEL_3");
				}
			else if (SceneManager.GetActiveScene().name.Equals("HELLCITY_LEVEL_3")){
				if(FileBasedPrefs.GetInt("HELLCITY_COMPLETE",0)==0){
				FileBasedPrefs.SetInt("CurrentEpisode",5);
				FileBasedPrefs.SetInt("SavedGame",1);
				playerSystem.SavePrefs();
				FileBasedPrefs.SetInt("ProgressSaved",1);
				FileBasedPrefs.SetInt("HELLCITY_COMPLETE",1);
				FileBasedPrefs.SetInt("HELLCITY_UNLOCKED",1);}
				// HELLCITY_LEVEL_3 is the last scene in the chain; unlike the bosses it returns to
				// the hub.
				loadLevel("SCENE_HUB");
				}
			
		}

		}
		//GENERAL SETTINGS
	public virtual void hideLoadingScreen() =>
		loadingScreen.SetActive(false);
		
	/// <summary>
	/// timeScale is reset to 1 so a load started from a paused menu does not leave the next scene
	/// frozen. A false argument hides the bar, and nothing here shows it again, so it stays hidden
	/// until a new scene is loaded.
	/// </summary>
	public virtual void showLoadingScreen(bool showBar){
		Time.timeScale=1;
		loadingScreen.SetActive(true);
		if(!showBar) loadingBar.gameObject.SetActive(false);}
}
