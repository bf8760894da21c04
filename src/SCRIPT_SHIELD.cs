/*
 * Turns a shield on and off and stores its absorb amount. createShield shows the shield object and
 * HUD, loops the spell sound and tints the screen blue. disableShield clears the flag, hides the
 * HUD, removes the tint and starts shieldScript's break animation.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SHIELD : MonoBehaviour
{
    public bool activated;
    public int absorbAmount;
    public Uniarts.ColorCorrection.ColorCorrectionPro colorCorrection;
    public SCRIPT_PLAY_SPRITES_ONACTIVE shieldScript;
    public GameObject shieldObject;
    public GameObject shieldHUD;
    public AudioSource soundSource;
    public AudioClip spellSound;
    public SCRIPT_SHIELD()
    {
    }

    public virtual void createShield(int absorbValue)
    {
        this.activated = true;
        this.shieldHUD.SetActive(true);
        this.shieldObject.SetActive(true);
        this.absorbAmount = absorbValue;
        this.soundSource.clip = this.spellSound;
        this.soundSource.loop = true;
        this.soundSource.Play();
        this.setColorFilter(true);
    }

    public virtual void disableShield()
    {
        this.activated = false;
        // The break coroutine runs on this component, so it stops if this object is deactivated or
        // this component destroyed.
        this.StartCoroutine(this.shieldScript.playBreakSprites());
        this.shieldHUD.SetActive(false);
        this.setColorFilter(false);
    }

    public virtual bool getActivated() => this.activated;

    public virtual int getAbsorbAmount() => this.absorbAmount;

    /// <summary>
    /// The value is stored as given with no clamping, so callers own its range.
    /// </summary>
    public virtual void setAbsorbAmount(int value) => this.absorbAmount = value;

    public virtual void setColorFilter(bool state)
    {
        if (state)
        {
            this.colorCorrection.colorFilter = true;
            this.colorCorrection.colorForColorFilter = Color.blue;
            this.colorCorrection.colorFilterIntensity = 0.5f;
        }
        else
        {
            this.colorCorrection.colorFilter = false;
            this.colorCorrection.colorFilterIntensity = 0.0f;
        }
    }

    public virtual void Main()
    {
    }
}
