/*
 * Bobs the object's local y position up and down with movement input, working like the horizontal
 * bob but with a phase speed of 10. When usesSettings is set, the amplitude is read from the
 * settings manager each physics step and divided by 5. While the player is flagged dead, input
 * counts as zero and y is no longer reset to the midpoint.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CAMERA_BOB_Y : MonoBehaviour
{
    public bool usesSettings;
    public float bobbingAmount;
    public static int bobbingSpeed;
    private float midpoint;
    public SCRIPT_MANAGER_SETTINGS settings;
    private float timer;

    public SCRIPT_CAMERA_BOB_Y()
    {
        this.bobbingAmount = 0.2f;
        this.midpoint = 0.22f;
    }

    public virtual void FixedUpdate()
    {
        if (this.usesSettings)
        {
            // Requires settings to be assigned whenever usesSettings is true, and overwrites any
            // inspector value; a headbob amount of 1 gives an amplitude of 0.2.
            this.bobbingAmount = this.settings.GetHeadbobAmount() / 5f;
        }
        float timer = Time.deltaTime * 0f;
        float horizPos = 0f;
        float axis = 0f;
        // Skipping input while dead leaves both axes at zero, which zeroes the timer below.
        if (!SCRIPT_PLAYER_SYSTEM.dead)
        {
            horizPos = hardInput.GetAxis("StrafeLeft", "StrafeRight");
            axis = hardInput.GetAxis("Forward", "Backward");
        }
        if (Mathf.Abs(horizPos) == 0f && Mathf.Abs(axis) == 0f)
        {
            this.timer = 0f;
        }
        else
        {
            timer = Mathf.Sin(this.timer);
            this.timer += ((float) bobbingSpeed) * Time.deltaTime;
        }
        if (this.timer > 6.2831855f)
        {
            this.timer -= 6.2831855f;
        }
        if (timer != 0f)
        {
            float translateChange = timer * this.bobbingAmount;
            float totalAxes = Mathf.Abs(horizPos) + Mathf.Abs(axis);
            totalAxes = Mathf.Clamp(totalAxes, 0f, 1f);
            translateChange = totalAxes * translateChange;
            base.transform.localPosition = new Vector3(base.transform.localPosition.x, translateChange + this.midpoint, base.transform.localPosition.z);
        }
        else if (!SCRIPT_PLAYER_SYSTEM.dead)
        {
            // Reached only while alive, so a dead player's object keeps whatever y it last had
            // instead of returning to the midpoint.
            base.transform.localPosition = new Vector3(base.transform.localPosition.x, this.midpoint, base.transform.localPosition.z);
        }
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        // Captures the resting height at start, replacing the constructor's 0.22 default.
        this.midpoint = base.transform.localPosition.y;
    }

    static SCRIPT_CAMERA_BOB_Y()
    {
        bobbingSpeed = 10;
    }
}
