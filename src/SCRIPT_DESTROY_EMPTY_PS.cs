/*
 * Destroys its object once the particle system found on it at start is no longer alive; without
 * one, the object is never destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_DESTROY_EMPTY_PS : MonoBehaviour
{
    private ParticleSystem ps;

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        this.ps = (ParticleSystem) base.GetComponent(typeof(ParticleSystem));
    }

    public virtual void Update()
    {
        if (((this.ps) != null) && !this.ps.IsAlive())
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
