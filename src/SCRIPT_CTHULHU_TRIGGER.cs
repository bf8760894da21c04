/*
 * When any collider enters the trigger, messages the assigned boss to run UnravelFunction and then
 * destroys its own object.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CTHULHU_TRIGGER : MonoBehaviour
{
    public SCRIPT_ENEMY_ARCTIC_BOSS cthulhu;

    public virtual void Main()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        this.cthulhu.SendMessage("UnravelFunction", SendMessageOptions.DontRequireReceiver);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
