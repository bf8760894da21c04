/*
 * Keeps one of eight spell objects active at a time and drives the spell bar that shows which
 * spells the player owns. Init restores the index saved under "Active Spell" in FileBasedPrefs and
 * enables the matching object if that spell is owned. Each frame, Update reads scroll-wheel or
 * next/previous input while Use is held and moves the static selectedSpell one step.
 * switchSpellForward or switchSpellBackward then skips unowned slots until setSelectedSpell
 * applies the result. setSelectedSpell writes the bar icons, HUD sprite, name label and saved
 * index, so the choice carries into the next Init. The ownership flags hasSpell1 to hasSpell8 in
 * SCRIPT_PLAYER_SYSTEM map to indices 0 to 7.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_SPELL_SWITCH : MonoBehaviour
{
	/// <summary>
	/// The eight spell objects hold indices 0 to 7 in this order. Init and setSelectedSpell switch
	/// exactly one of them on when its spell is owned.
	/// </summary>
	public GameObject stormRage;
	public GameObject holyGuard;
	public GameObject freezingBlast;
	public GameObject magicLight;
	public GameObject bomberman;
	public GameObject sammoner;
	public GameObject executor;
	public GameObject curse;
	public GameObject[] spells;
	/// <summary>
	/// Entries 0 to 7 are the HUD icons of the eight spells. Init shows entry 8 when no owned spell
	/// matches the saved index, so the array needs nine entries.
	/// </summary>
	public Sprite[] spellIcons = new Sprite[]{};
	/// <summary>
	/// Seconds the spell bar stays visible. Each switch sets it to 1 and Update counts it down to
	/// 0.
	/// </summary>
	public float visibilityTimer;
	public GameObject spellBar;
	public Text spellNameLabel;
	public Image spellsHUD;
	/// <summary>
	/// One bar icon per spell, indices 0 to 7. Update shows each only while its spell is owned, and
	/// setSelectedSpell enlarges and recolours the selected one.
	/// </summary>
	public Image[] spellBarIcons = new Image[]{};
	public GameObject spellUsageSliders;
	public AudioClip weaponSwitchSound;
	public AudioSource audioSource;
	[NonSerialized]
	public static int selectedSpell;
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	public UnityScript.Lang.Array availableSpells = new UnityScript.Lang.Array();
	/// <summary>
	/// Colour of the selected bar icon; REST_COLOR is used for all the others.
	/// </summary>
	public Color ORG_COLOR;
	public Color REST_COLOR;
	/// <summary>
	/// Side lengths given to a bar icon's RectTransform. With the defaults, unselected icons are 20
	/// by 20 and the selected one 40 by 40.
	/// </summary>
	public int ORG_SIZE = 20;
	public int SELECTED_SIZE = 40;
	public int[] selectedWithNumber = new int[10];
	/// <summary>
	/// Reads the saved key into selectedSpell and compares it with each index in turn, requiring
	/// that index's hasSpell flag to equal 1. Example: saved 3 with hasSpell4 == 1 enables only
	/// magicLight and shows spellIcons[3]. Saved 3 with hasSpell4 == 0 fails every later test as
	/// well, since each one checks a different index, and lands in the final else.
	/// </summary>
	public virtual void Init()
	{
		selectedSpell = FileBasedPrefs.GetInt("Active Spell");
		// Every branch below sets all eight objects again, so the state Init leaves depends only
		// on the branch taken.
		stormRage.SetActive(true);
		holyGuard.SetActive(true);
		freezingBlast.SetActive(true);
		magicLight.SetActive(true);
		bomberman.SetActive(true);
		sammoner.SetActive(true);
		executor.SetActive(true);
		curse.SetActive(true);
		if (FileBasedPrefs.GetInt("Active Spell") == 0 && SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
		{
			stormRage.SetActive(true);
			holyGuard.SetActive(false);
			freezingBlast.SetActive(false);
			magicLight.SetActive(false);
			bomberman.SetActive(false);
			sammoner.SetActive(false);
			executor.SetActive(false);
			curse.SetActive(false);
			// Only the HUD sprite is set here; the bar highlight and name label change only in
			// setSelectedSpell.
			spellsHUD.sprite = spellIcons[0];
		}
		else
		{
			if (FileBasedPrefs.GetInt("Active Spell") == 1 && SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
			{
				stormRage.SetActive(false);
				holyGuard.SetActive(true);
				freezingBlast.SetActive(false);
				magicLight.SetActive(false);
				bomberman.SetActive(false);
				sammoner.SetActive(false);
				executor.SetActive(false);
				curse.SetActive(false);
				spellsHUD.sprite = spellIcons[1];
			}
			else
			{
				if (FileBasedPrefs.GetInt("Active Spell") == 2 && SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
				{
					stormRage.SetActive(false);
					holyGuard.SetActive(false);
					freezingBlast.SetActive(true);
					magicLight.SetActive(false);
					bomberman.SetActive(false);
					sammoner.SetActive(false);
					executor.SetActive(false);
					curse.SetActive(false);
					spellsHUD.sprite = spellIcons[2];
				}
				else
				{
					if (FileBasedPrefs.GetInt("Active Spell") == 3 && SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
					{
						stormRage.SetActive(false);
						holyGuard.SetActive(false);
						freezingBlast.SetActive(false);
						magicLight.SetActive(true);
						bomberman.SetActive(false);
						sammoner.SetActive(false);
						executor.SetActive(false);
						curse.SetActive(false);
						spellsHUD.sprite = spellIcons[3];
					}
					else
					{
						if (FileBasedPrefs.GetInt("Active Spell") == 4 && SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
						{
							stormRage.SetActive(false);
							holyGuard.SetActive(false);
							freezingBlast.SetActive(false);
							magicLight.SetActive(false);
							bomberman.SetActive(true);
							sammoner.SetActive(false);
							executor.SetActive(false);
							curse.SetActive(false);
							spellsHUD.sprite = spellIcons[4];
						}
						else
						{
							if (FileBasedPrefs.GetInt("Active Spell") == 5 && SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
							{
								stormRage.SetActive(false);
								holyGuard.SetActive(false);
								freezingBlast.SetActive(false);
								magicLight.SetActive(false);
								bomberman.SetActive(false);
								sammoner.SetActive(true);
								executor.SetActive(false);
								curse.SetActive(false);
								spellsHUD.sprite = spellIcons[5];
							}
							else
							{
								if (FileBasedPrefs.GetInt("Active Spell") == 6 && SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
								{
									stormRage.SetActive(false);
									holyGuard.SetActive(false);
									freezingBlast.SetActive(false);
									magicLight.SetActive(false);
									bomberman.SetActive(false);
									sammoner.SetActive(false);
									executor.SetActive(true);
									curse.SetActive(false);
									spellsHUD.sprite = spellIcons[6];
								}
								else
								{
									if (FileBasedPrefs.GetInt("Active Spell") == 7 && SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
									{
										stormRage.SetActive(false);
										holyGuard.SetActive(false);
										freezingBlast.SetActive(false);
										magicLight.SetActive(false);
										bomberman.SetActive(false);
										sammoner.SetActive(false);
										executor.SetActive(false);
										curse.SetActive(true);
										spellsHUD.sprite = spellIcons[7];
									}
									else
									{
										// Reached when the saved index is outside 0 to 7 or its
										// spell is not owned. All objects are turned off, the
										// usage sliders are hidden and icon 8 is shown, while
										// selectedSpell keeps the saved value.
										stormRage.SetActive(false);
										holyGuard.SetActive(false);
										freezingBlast.SetActive(false);
										magicLight.SetActive(false);
										bomberman.SetActive(false);
										sammoner.SetActive(false);
										executor.SetActive(false);
										curse.SetActive(false);
										spellUsageSliders.SetActive(false);
										spellsHUD.sprite = spellIcons[8];
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		// A timer at or below 0 is clamped to 0 and hides the bar. A positive timer shows the bar
		// and counts down by frame time, so a switch (timer 1) keeps the bar up for about one
		// second.
		if (!(visibilityTimer > 0))
		{
			visibilityTimer = 0;
			spellBar.SetActive(false);
		}
		if (!(visibilityTimer <= 0))
		{
			spellBar.SetActive(true);
			visibilityTimer -= Time.deltaTime * 1;
		}
		// Wraps values written from other code: 8 becomes 0 and -1 becomes 7.
		if (selectedSpell > 7)
		{
			selectedSpell = 0;
		}
		else
		{
			if (selectedSpell < 0)
			{
				selectedSpell = 7;
			}
		}
		// Switching is blocked while a pause, stats, spells, upgrades or roadmap screen is open,
		// or while entering is set. hasMinOneSpell must stay in this test. The switch methods
		// recurse until they reach an owned spell, so with none owned they would never stop.
		if (hasMinOneSpell() && !SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened && !spellsManager.getSpellsOpened() && !upgradesManager.getUpgradesOpened() && !roadmapManager.getRoadmapOpened() && !SCRIPT_PLAYER_SYSTEM.entering)
		{
			// Forward is tried first: scroll up or a NextWeapon press, each only with Use held.
			// The else chain allows at most one switch per frame. Incrementing first starts the
			// search at the next slot, and 7 becomes 8, which switchSpellForward wraps to 0.
			if (!(Input.GetAxis("ScrollWheel") <= 0) && hardInput.GetKey("Use") != 0)
			{
				selectedSpell++;
				switchSpellForward();
				audioSource.PlayOneShot(weaponSwitchSound);
				visibilityTimer = 1;
			}
			else
			{
				if (hardInput.GetKeyDown("NextWeapon") && hardInput.GetKey("Use") != 0)
				{
					selectedSpell++;
					switchSpellForward();
					audioSource.PlayOneShot(weaponSwitchSound);
					visibilityTimer = 1;
				}
				else
				{
					// Scroll down or a PreviousWeapon press with Use held steps back. Decrementing
					// from 0 gives -1, which switchSpellBackward wraps to 7.
					if (!(Input.GetAxis("ScrollWheel") >= 0) && hardInput.GetKey("Use") != 0)
					{
						selectedSpell--;
						switchSpellBackward();
						audioSource.PlayOneShot(weaponSwitchSound);
						visibilityTimer = 1;
					}
					else
					{
						if (hardInput.GetKeyDown("PreviousWeapon") && hardInput.GetKey("Use") != 0)
						{
							selectedSpell--;
							switchSpellBackward();
							audioSource.PlayOneShot(weaponSwitchSound);
							visibilityTimer = 1;
						}
					}
				}
			}
		}
		// Bar icon i is shown only while the flag for spell i+1 equals 1, so spellBarIcons needs
		// at least eight entries.
		if (SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
		{
			spellBarIcons[0].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[0].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
		{
			spellBarIcons[1].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[1].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
		{
			spellBarIcons[2].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[2].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
		{
			spellBarIcons[3].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[3].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
		{
			spellBarIcons[4].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[4].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
		{
			spellBarIcons[5].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[5].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
		{
			spellBarIcons[6].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[6].gameObject.SetActive(false);
		}
		if (SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
		{
			spellBarIcons[7].gameObject.SetActive(true);
		}
		else
		{
			spellBarIcons[7].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// True when any of the eight ownership flags equals 1; Update uses it to guard the recursive
	/// switch methods.
	/// </summary>
	public virtual bool hasMinOneSpell()
	{
		return SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1 || SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1;
	}
	
	/// <summary>
	/// Searches upward from selectedSpell and hands the first owned slot to setSelectedSpell. Each
	/// unowned slot increments the index and recurses, and a value above 7 restarts at 0. Example:
	/// from 7 with only hasSpell2 set, 7 is unowned and becomes 8. That wraps to 0, also unowned,
	/// then to 1, which is applied. A negative index matches no branch and changes nothing.
	/// </summary>
	public virtual void switchSpellForward()
	{
		if (selectedSpell == 0)
		{
			if (SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
			{
				setSelectedSpell();
				return;
			}
			else
			{
				selectedSpell++;
				switchSpellForward();
			}
		}
		else
		{
			if (selectedSpell == 1)
			{
				if (SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
				{
					setSelectedSpell();
				}
				else
				{
					selectedSpell++;
					switchSpellForward();
				}
			}
			else
			{
				if (selectedSpell == 2)
				{
					if (SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
					{
						setSelectedSpell();
					}
					else
					{
						selectedSpell++;
						switchSpellForward();
					}
				}
				else
				{
					if (selectedSpell == 3)
					{
						if (SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
						{
							setSelectedSpell();
						}
						else
						{
							selectedSpell++;
							switchSpellForward();
						}
					}
					else
					{
						if (selectedSpell == 4)
						{
							if (SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
							{
								setSelectedSpell();
							}
							else
							{
								selectedSpell++;
								switchSpellForward();
							}
						}
						else
						{
							if (selectedSpell == 5)
							{
								if (SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
								{
									setSelectedSpell();
								}
								else
								{
									selectedSpell++;
									switchSpellForward();
								}
							}
							else
							{
								if (selectedSpell == 6)
								{
									if (SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
									{
										setSelectedSpell();
									}
									else
									{
										selectedSpell++;
										switchSpellForward();
									}
								}
								else
								{
									if (selectedSpell == 7)
									{
										if (SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
										{
											setSelectedSpell();
										}
										else
										{
											selectedSpell++;
											switchSpellForward();
										}
									}
									else
									{
										if (selectedSpell > 7)
										{
											selectedSpell = 0;
											switchSpellForward();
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
	/// Same search as switchSpellForward, but downward, and a value below 0 restarts at 7. Example:
	/// from 0 with only hasSpell6 set, 0 becomes -1 and wraps to 7, then steps to 6 and 5, and
	/// index 5 is applied. An index above 7 matches no branch and changes nothing.
	/// </summary>
	public virtual void switchSpellBackward()
	{
		if (selectedSpell == 7)
		{
			if (SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
			{
				setSelectedSpell();
			}
			else
			{
				selectedSpell--;
				switchSpellBackward();
			}
		}
		else
		{
			if (selectedSpell == 6)
			{
				if (SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
				{
					setSelectedSpell();
				}
				else
				{
					selectedSpell--;
					switchSpellBackward();
				}
			}
			else
			{
				if (selectedSpell == 5)
				{
					if (SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
					{
						setSelectedSpell();
					}
					else
					{
						selectedSpell--;
						switchSpellBackward();
					}
				}
				else
				{
					if (selectedSpell == 4)
					{
						if (SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
						{
							setSelectedSpell();
						}
						else
						{
							selectedSpell--;
							switchSpellBackward();
						}
					}
					else
					{
						if (selectedSpell == 3)
						{
							if (SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
							{
								setSelectedSpell();
							}
							else
							{
								selectedSpell--;
								switchSpellBackward();
							}
						}
						else
						{
							if (selectedSpell == 2)
							{
								if (SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
								{
									setSelectedSpell();
								}
								else
								{
									selectedSpell--;
									switchSpellBackward();
								}
							}
							else
							{
								if (selectedSpell == 1)
								{
									if (SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
									{
										setSelectedSpell();
									}
									else
									{
										selectedSpell--;
										switchSpellBackward();
									}
								}
								else
								{
									if (selectedSpell == 0)
									{
										if (SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
										{
											setSelectedSpell();
										}
										else
										{
											selectedSpell--;
											switchSpellBackward();
										}
									}
									else
									{
										if (selectedSpell < 0)
										{
											selectedSpell = 7;
											switchSpellBackward();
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
	/// Applies selectedSpell: highlights its bar icon, updates the HUD icon, saves it to
	/// FileBasedPrefs and activates only its spell object. Expects selectedSpell in 0 to 7 and an
	/// owned spell there.
	/// </summary>
	public virtual void setSelectedSpell()
	{
		// Every icon is reset on each call, so only one stays highlighted; the loop covers all
		// entries of spellBarIcons.
		for (int i = 0; i < spellBarIcons.Length; i++)
		{
			if (i == selectedSpell)
			{
				spellBarIcons[i].color = ORG_COLOR;
				((RectTransform)spellBarIcons[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(SELECTED_SIZE, SELECTED_SIZE);
				// The last sibling is drawn after its neighbours in Unity UI, so the enlarged icon
				// sits on top of the icons it overlaps.
				spellBarIcons[i].transform.SetAsLastSibling();
			}
			else
			{
				spellBarIcons[i].color = REST_COLOR;
				((RectTransform)spellBarIcons[i].GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(ORG_SIZE, ORG_SIZE);
			}
		}
		// The HUD sprite and saved index are written before any ownership check, and indexing
		// throws if selectedSpell lies outside spellIcons.
		spellsHUD.sprite = spellIcons[selectedSpell];
		// Saving here is what lets Init restore this spell on the next run.
		FileBasedPrefs.SetInt("Active Spell", selectedSpell);
		// When the flag for the index is not 1, the label and spell objects stay as they were.
		if (selectedSpell == 0)
		{
			if (SCRIPT_PLAYER_SYSTEM.hasSpell1 == 1)
			{
				spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell1Name");
				stormRage.SetActive(true);
				holyGuard.SetActive(false);
				freezingBlast.SetActive(false);
				magicLight.SetActive(false);
				bomberman.SetActive(false);
				sammoner.SetActive(false);
				executor.SetActive(false);
				curse.SetActive(false);
				return;
			}
		}
		else
		{
			if (selectedSpell == 1)
			{
				if (SCRIPT_PLAYER_SYSTEM.hasSpell2 == 1)
				{
					spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell2Name");
					stormRage.SetActive(false);
					holyGuard.SetActive(true);
					freezingBlast.SetActive(false);
					magicLight.SetActive(false);
					bomberman.SetActive(false);
					sammoner.SetActive(false);
					executor.SetActive(false);
					curse.SetActive(false);
				}
			}
			else
			{
				if (selectedSpell == 2)
				{
					if (SCRIPT_PLAYER_SYSTEM.hasSpell3 == 1)
					{
						spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell3Name");
						stormRage.SetActive(false);
						holyGuard.SetActive(false);
						freezingBlast.SetActive(true);
						magicLight.SetActive(false);
						bomberman.SetActive(false);
						sammoner.SetActive(false);
						executor.SetActive(false);
						curse.SetActive(false);
					}
				}
				else
				{
					if (selectedSpell == 3)
					{
						if (SCRIPT_PLAYER_SYSTEM.hasSpell4 == 1)
						{
							spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell4Name");
							stormRage.SetActive(false);
							holyGuard.SetActive(false);
							freezingBlast.SetActive(false);
							magicLight.SetActive(true);
							bomberman.SetActive(false);
							sammoner.SetActive(false);
							executor.SetActive(false);
							curse.SetActive(false);
						}
					}
					else
					{
						if (selectedSpell == 4)
						{
							if (SCRIPT_PLAYER_SYSTEM.hasSpell5 == 1)
							{
								spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell5Name");
								stormRage.SetActive(false);
								holyGuard.SetActive(false);
								freezingBlast.SetActive(false);
								magicLight.SetActive(false);
								bomberman.SetActive(true);
								sammoner.SetActive(false);
								executor.SetActive(false);
								curse.SetActive(false);
							}
						}
						else
						{
							if (selectedSpell == 5)
							{
								if (SCRIPT_PLAYER_SYSTEM.hasSpell6 == 1)
								{
									spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell6Name");
									stormRage.SetActive(false);
									holyGuard.SetActive(false);
									freezingBlast.SetActive(false);
									magicLight.SetActive(false);
									bomberman.SetActive(false);
									sammoner.SetActive(true);
									executor.SetActive(false);
									curse.SetActive(false);
								}
							}
							else
							{
								if (selectedSpell == 6)
								{
									if (SCRIPT_PLAYER_SYSTEM.hasSpell7 == 1)
									{
										spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell7Name");
										stormRage.SetActive(false);
										holyGuard.SetActive(false);
										freezingBlast.SetActive(false);
										magicLight.SetActive(false);
										bomberman.SetActive(false);
										sammoner.SetActive(false);
										executor.SetActive(true);
										curse.SetActive(false);
									}
								}
								else
								{
									if (selectedSpell == 7)
									{
										if (SCRIPT_PLAYER_SYSTEM.hasSpell8 == 1)
										{
											spellNameLabel.text = string.Empty + LocalizationText.GetText("lblSpell8Name");
											stormRage.SetActive(false);
											holyGuard.SetActive(false);
											freezingBlast.SetActive(false);
											magicLight.SetActive(false);
											bomberman.SetActive(false);
											sammoner.SetActive(false);
											executor.SetActive(false);
											curse.SetActive(true);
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
	
	public virtual void Main()
	{
	}
}
