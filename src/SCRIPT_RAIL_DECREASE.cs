/*
 * Fades a LineRenderer trail. PlayRail shows it at full opacity, Update lowers alpha every frame,
 * and the renderer is hidden once the fade ends.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_RAIL_DECREASE : MonoBehaviour
{
    private float materialIntensity;
    public float decreaseSpeed;
    public Color color;
    public SCRIPT_RAIL_DECREASE() => this.decreaseSpeed = 1f;

    public virtual void Start() => this.materialIntensity = 1f;

    public virtual void Update()
    {
        ((LineRenderer) this.GetComponent(typeof (LineRenderer))).SetColors(this.color, this.color);
        // Alpha drops by decreaseSpeed per second, so speed 1 fades from 1 to 0 in about one
        // second. The renderer is hidden only once alpha has reached zero or below.
        if ((double) this.color.a > 0.0)
            this.color.a -= Time.deltaTime * this.decreaseSpeed;
        else
            ((Renderer) ((LineRenderer) this.GetComponent(typeof (LineRenderer)))).enabled = false;
    }

    public virtual void PlayRail()
    {
        this.color.a = 1f;
        ((LineRenderer) this.GetComponent(typeof (LineRenderer))).SetColors(this.color, this.color);
        ((Renderer) ((LineRenderer) this.GetComponent(typeof (LineRenderer)))).enabled = true;
    }

    public virtual void ResetRail() => ((Renderer) ((LineRenderer) this.GetComponent(typeof (LineRenderer)))).enabled = false;

    public virtual void Main()
    {
    }
}
