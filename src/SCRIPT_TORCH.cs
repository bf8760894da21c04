/*
 * A breakable torch: ApplyDamage lowers life, and the next Update after it is broken spawns sparks
 * and a particle effect, then destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_TORCH : MonoBehaviour
{
    public int life = 2;
    public GameObject sparks;
    public GameObject particle;
    public bool broken;

    public virtual void Update()
    {
        if(broken)
        {
            Instantiate(sparks, transform.position, transform.rotation);
            Instantiate(particle, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    public virtual void ApplyDamage( int damage )
    {
        life -= damage;
        // The test is strictly below zero, so with life 2 a hit of 2 leaves 0 and the torch
        // survives.
        if(life < 0) broken = true;
    }
}
