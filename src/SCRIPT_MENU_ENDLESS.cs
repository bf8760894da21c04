/*
 * Enables the endless-mode episode buttons whose BOSS_n_UNLOCKED pref is 1. It also loads a chosen
 * scene asynchronously while a slider shows the progress.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SCRIPT_MENU_ENDLESS : MonoBehaviour {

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
	
	public string selectedLevel;
	public SCRIPT_MENU mainMenu;
	public Slider loadingBar;
	public AsyncOperation async;

	/// <summary>
	/// A missing key reads as 0, so an episode stays locked with its current sprite until its flag
	/// is exactly 1. Each episode object needs Image and Button components.
	/// </summary>
	public void Awake () {
		// Unlock episodes
		if (FileBasedPrefs.GetInt("BOSS_1_UNLOCKED", 0) == 1) {
			((Image)episode1.GetComponent(typeof(Image))).sprite = episode1unlocked;
			((Button)episode1.GetComponent(typeof(Button))).interactable = true;
		}
		if (FileBasedPrefs.GetInt("BOSS_2_UNLOCKED", 0) == 1) {
			((Image)episode2.GetComponent(typeof(Image))).sprite = episode2unlocked;
			((Button)episode2.GetComponent(typeof(Button))).interactable = true;
		}
		if (FileBasedPrefs.GetInt("BOSS_3_UNLOCKED", 0) == 1) {
			((Image)episode3.GetComponent(typeof(Image))).sprite = episode3unlocked;
			((Button)episode3.GetComponent(typeof(Button))).interactable = true;
		}
		if (FileBasedPrefs.GetInt("BOSS_4_UNLOCKED", 0) == 1) {
			((Image)episode4.GetComponent(typeof(Image))).sprite = episode4unlocked;
			((Button)episode4.GetComponent(typeof(Button))).interactable = true;
		}
		if (FileBasedPrefs.GetInt("BOSS_5_UNLOCKED", 0) == 1) {
			((Image)episode5.GetComponent(typeof(Image))).sprite = episode5unlocked;
			((Button)episode5.GetComponent(typeof(Button))).interactable = true;
		}
	}
	
	public void Update () {
		// AsyncOperation.progress runs from 0 to 1, so the bar fills only if its range matches.
		// Before playLevel runs, async is null and the bar is left alone.
		if (async != null) loadingBar.value = async.progress; 
	}

	/// <summary>
	/// Shows the loading screen first, then marks endless mode in prefs and starts the load.
	/// Application.LoadLevelAsync takes the scene by name.
	/// </summary>
	public void playLevel (string level) {
		selectedLevel = level;
		mainMenu.loadLevelScreen();

		FileBasedPrefs.SetInt("Endless", 1);

		async = Application.LoadLevelAsync(selectedLevel);
	}
}
