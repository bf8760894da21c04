/*
 * Moves the object each frame opposite to mouse movement, clamped per axis around the local
 * position saved at Start, and eases it toward that target.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_WEAPON_SWAY : MonoBehaviour
{
    public SCRIPT_WEAPON_SWAY()
    {
        this.xSwayAmount = 0.1f;
        this.ySwayAmount = 0.05f;
        this.maxXAmount = 0.35f;
        this.maxYAmount = 0.2f;
        this.smooth = 3f;
    }

    public void Start()
    {
        this.vector3 = base.transform.localPosition;
    }

    public void Update()
    {
        // Negating the axis makes the object lag against the mouse; a Mouse X of 2 gives swayX of
        // -0.2 with the defaults.
        float swayX = -Input.GetAxis("Mouse X") * this.xSwayAmount;
        float swayY = -Input.GetAxis("Mouse Y") * this.ySwayAmount;
        // Clamps to plus or minus the maximum, so -0.5 on X becomes -0.35.
        if (!(swayX <= this.maxXAmount)) swayX = this.maxXAmount;
        if (!(swayX >= -this.maxXAmount)) swayX = -this.maxXAmount;
        if (!(swayY <= this.maxYAmount)) swayY = this.maxYAmount;
        if (!(swayY >= -this.maxYAmount)) swayY = -this.maxYAmount;
        Vector3 position = new Vector3(this.vector3.x + swayX, this.vector3.y + swayY, this.vector3.z);
        // Moves a fraction deltaTime*smooth of the remaining distance; at 60 fps that is about
        // 0.05.
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, position, Time.deltaTime * this.smooth);
    }

    public float xSwayAmount;
    public float ySwayAmount;
    public float maxXAmount;
    public float maxYAmount;
    private Vector3 vector3;
    public float smooth;
}
