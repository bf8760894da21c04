/*
 * Unparents its object at start, moving it to the scene root.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_DETACH_SPAWN : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        base.transform.parent = null;
    }
}
