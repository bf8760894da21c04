/*
 * Sways the object's local x position side to side while strafe or forward/back input is held. It
 * uses the sine of a phase timer that advances each physics step and resets to zero when input
 * stops. Start records the resting x as the midpoint. Each FixedUpdate then writes the midpoint
 * plus a sine offset, scaled by bobbingAmount and by input strength clamped to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CAMERA_BOB_X : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and set to 5 in the static constructor, so the phase advances 5
    /// radians per second while input is held.
    /// </summary>
    public static int bobbingSpeed;
    public float bobbingAmount;
    private float midpoint;
    private float timer;

    public SCRIPT_CAMERA_BOB_X()
    {
        this.bobbingAmount = 0.2f;
        this.midpoint = 0.22f;
    }

    public virtual void FixedUpdate()
    {
        // The local sine value starts at zero, so with no input the else branch below puts x back
        // at the midpoint.
        float timer = Time.deltaTime * 0f;
        float horizPos = hardInput.GetAxis("StrafeLeft", "StrafeRight");
        float axis = hardInput.GetAxis("Forward", "Backward");
        if (Mathf.Abs(horizPos) == 0f && Mathf.Abs(axis) == 0f)
        {
            this.timer = 0f;
        }
        else
        {
            // The sine is sampled before the timer advances, so the first moving step after a stop
            // gives sin(0) = 0 and still takes the midpoint branch.
            timer = Mathf.Sin(this.timer);
            this.timer += ((float) bobbingSpeed) * Time.deltaTime;
        }
        // Wraps the phase after one full 2π cycle so the float stays small; the sine value is
        // unchanged by the wrap.
        if (this.timer > 6.2831855f)
        {
            this.timer -= 6.2831855f;
        }
        if (timer != 0f)
        {
            float translateChange = timer * this.bobbingAmount;
            float totalAxes = Mathf.Abs(horizPos) + Mathf.Abs(axis);
            // Holding strafe and forward at 1 each sums to 2, clamped to 1, so diagonal movement
            // bobs no wider than straight movement; at sin = 0.5 and bobbingAmount 0.2 the offset
            // is 0.1.
            totalAxes = Mathf.Clamp(totalAxes, 0f, 1f);
            translateChange = totalAxes * translateChange;
            base.transform.localPosition = new Vector3(translateChange + this.midpoint, base.transform.localPosition.y, base.transform.localPosition.z);
        }
        else
        {
            base.transform.localPosition = new Vector3(this.midpoint, base.transform.localPosition.y, base.transform.localPosition.z);
        }
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        this.midpoint = base.transform.localPosition.x;
    }

    static SCRIPT_CAMERA_BOB_X()
    {
        bobbingSpeed = 5;
    }
}
