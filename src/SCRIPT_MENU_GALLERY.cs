/*
 * Shows each episode's gallery artwork only after that episode's "BOSS_n_UNLOCKED" flag in
 * FileBasedPrefs reads 1. Awake swaps the episode buttons to their unlocked sprites. showArt opens
 * one artwork panel and moves UI selection to that panel's back button. closeArtworks hides every
 * panel. Sprites are only ever replaced here, never reset, so a locked episode keeps whatever
 * sprite the scene assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class SCRIPT_MENU_GALLERY : MonoBehaviour
{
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
	public GameObject episode1Art;
	public GameObject episode2Art;
	public GameObject episode3Art;
	public GameObject episode4Art;
	public GameObject episode5Art;
	public GameObject ep1BackBtn;
	public GameObject ep2BackBtn;
	public GameObject ep3BackBtn;
	public GameObject ep4BackBtn;
	public GameObject ep5BackBtn;
	
	/// <summary>
	/// A missing flag reads as the default 0, so a fresh save leaves all five buttons on their
	/// scene sprites.
	/// </summary>
	public virtual void  Awake (){
		if (FileBasedPrefs.GetInt("BOSS_1_UNLOCKED", 0) == 1)
			episode1.GetComponent<Image>().sprite = episode1unlocked;
		if (FileBasedPrefs.GetInt("BOSS_2_UNLOCKED", 0) == 1)
			episode2.GetComponent<Image>().sprite = episode2unlocked;
		if (FileBasedPrefs.GetInt("BOSS_3_UNLOCKED", 0) == 1)
			episode3.GetComponent<Image>().sprite = episode3unlocked;
		if (FileBasedPrefs.GetInt("BOSS_4_UNLOCKED", 0) == 1)
			episode4.GetComponent<Image>().sprite = episode4unlocked;
		if (FileBasedPrefs.GetInt("BOSS_5_UNLOCKED", 0) == 1)
			episode5.GetComponent<Image>().sprite = episode5unlocked;
	}
	
	/// <summary>
	/// The key is built from the argument, so episode 3 reads "BOSS_3_UNLOCKED"; a locked episode,
	/// or a number outside 1–5 even with its flag set, changes nothing.
	/// </summary>
	public virtual void  showArt ( int  episode  ){
		if (FileBasedPrefs.GetInt("BOSS_" + episode + "_UNLOCKED", 0) == 1){
			switch (episode){
				case 1:
					// Selecting the back button through the EventSystem puts keyboard and gamepad
					// navigation on it while the artwork is shown.
					EventSystem.current.SetSelectedGameObject(ep1BackBtn);
					episode1Art.SetActive(true);
					break;
				case 2:
					EventSystem.current.SetSelectedGameObject(ep2BackBtn);
					episode2Art.SetActive(true);
					break;
				case 3:
					EventSystem.current.SetSelectedGameObject(ep3BackBtn);
					episode3Art.SetActive(true);
					break;
				case 4:
					EventSystem.current.SetSelectedGameObject(ep4BackBtn);
					episode4Art.SetActive(true);
					break;
				case 5:
					EventSystem.current.SetSelectedGameObject(ep5BackBtn);
					episode5Art.SetActive(true);
					break;
			}
		}
	}
	
	/// <summary>
	/// All five panels are hidden whichever one was open; the UI selection is not moved back to an
	/// episode button.
	/// </summary>
	public virtual void  closeArtworks (){
		episode1Art.SetActive(false);
		episode2Art.SetActive(false);
		episode3Art.SetActive(false);
		episode4Art.SetActive(false);
		episode5Art.SetActive(false);
	}
	
	public virtual void  Main (){}
}
