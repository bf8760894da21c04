/*
 * Deals 2 damage about once a second to colliders inside this trigger. Entering sets the timer to
 * 1, so the next Stay call hits at once. All colliders share one timer, so with several inside,
 * each Stay call adds time and the first call after the threshold is the one hit.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_TRIGGER_DAMAGE : MonoBehaviour
{  
    private float timer = 1;
    
    public virtual void OnTriggerEnter( Collider col )
    {
        timer = 1;
    }

    public virtual void OnTriggerStay( Collider col )
    {
        timer += Time.deltaTime * 1.0f;
        if(timer > 1)
        {
            timer = 0;
            col.SendMessage("ApplyDamage", 2, SendMessageOptions.DontRequireReceiver);
        }
    }
}
