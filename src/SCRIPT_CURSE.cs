/*
 * Tracks a curse timer in static fields, which startCurse fills from curseMaxTime. Each frame it
 * shows the HUD and overlay and counts down in seconds while time remains and the player has mana.
 * When either runs out, it hides both, clears curseActive and zeroes the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CURSE : MonoBehaviour
{
    public static float curseMaxTime;
    public GameObject curseHUD;
    public static bool curseActive;
    public GameObject curseOverlay;
    public static float curseTime;
    public static float drain;

    public virtual void Main()
    {
    }

    public static void setProperties(float newDuration)
    {
        curseMaxTime = newDuration;
    }

    public static void startCurse()
    {
        curseTime = curseMaxTime;
        curseActive = true;
    }

    public virtual void Update()
    {
        // With mana at zero the curse ends at once, even if time remains.
        if ((curseTime > 0f) && (SCRIPT_PLAYER_SYSTEM.mana > 0f))
        {
            this.curseHUD.SetActive(true);
            this.curseOverlay.SetActive(true);
            curseTime -= Time.deltaTime * 1f;
        }
        else
        {
            this.curseHUD.SetActive(false);
            this.curseOverlay.SetActive(false);
            curseActive = false;
            curseTime = 0f;
        }
    }

    static SCRIPT_CURSE()
    {
        curseMaxTime = 10f;
        drain = 1f;
    }
}
