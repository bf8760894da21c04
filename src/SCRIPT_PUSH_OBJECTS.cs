/*
 * Pushes rigidbodies that a CharacterController on this object runs into, through Unity's
 * OnControllerColliderHit callback; kinematic or body-less colliders are left alone.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_PUSH_OBJECTS : MonoBehaviour
{
    public float pushPower;
    public float weight;
    public SCRIPT_PUSH_OBJECTS()
    {
        this.pushPower = 2f;
        this.weight = 6f;
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody attachedRigidbody = hit.collider.attachedRigidbody;
        Vector3 b;
        b = default(Vector3);
        if ((UnityEngine.Object) attachedRigidbody == null || attachedRigidbody.isKinematic)
            return;
        // Hits from steep downward motion (moveDirection.y below -0.3) take the first branch.
        // Other hits use controller velocity times pushPower, e.g. (3,0,0) × 2 = (6,0,0), applied
        // at the contact point.
        if ((double) hit.moveDirection.y < -0.300000011920929)
            b = new Vector3(0.0f, -0.5f, 0.0f) * 0.0f * this.weight;
        else
            b = hit.controller.velocity * this.pushPower;
        attachedRigidbody.AddForceAtPosition(b, hit.point);
    }

    public virtual void Main()
    {
    }
}
