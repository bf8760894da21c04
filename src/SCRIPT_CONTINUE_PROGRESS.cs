/*
 * Deactivates its object on wake unless prefs hold a saved-game flag of 1 and a game-complete flag
 * other than 1.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CONTINUE_PROGRESS : MonoBehaviour
{
    public virtual void Awake()
    {
        if (FileBasedPrefs.GetInt("SavedGame", 0) != 1)
        {
            base.gameObject.SetActive(false);
        }
        if (FileBasedPrefs.GetInt("GameComplete", 0) == 1)
        {
            base.gameObject.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
