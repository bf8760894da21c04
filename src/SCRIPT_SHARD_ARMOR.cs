/*
 * Has no behavior of its own; its only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SHARD_ARMOR : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
