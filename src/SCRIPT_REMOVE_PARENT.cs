/*
 * Detaches this object from its parent in Awake, moving it to the scene root.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_REMOVE_PARENT : MonoBehaviour
{
    public virtual void Awake() => this.transform.parent = (Transform) null;

    public virtual void Main()
    {
    }
}
