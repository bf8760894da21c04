/*
 * Detaches its object from any parent at start and destroys it after a delay. The delay is 5
 * seconds normally, or for frost 3 seconds plus a tenth of wisdom, so wisdom 20 gives 5 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SCRIPT_DELETE_PARTICLESYSTEM : MonoBehaviour
{
    public bool isFrost;

    public virtual IEnumerator AutoDestruct()
    {
        if (!this.isFrost)
        {
            yield return new WaitForSeconds(5f);
        }
        else
        {
            yield return new WaitForSeconds((float) (3f + (SCRIPT_PLAYER_SYSTEM.wisdom / 10f)));
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        base.transform.parent = null;
        base.StartCoroutine(this.AutoDestruct());
    }
}
