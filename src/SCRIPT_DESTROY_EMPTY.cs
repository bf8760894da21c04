/*
 * Destroys its own object on the first frame it has no child transforms left.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_DESTROY_EMPTY : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        if (base.transform.childCount <= 0)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
