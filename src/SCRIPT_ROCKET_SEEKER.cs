/*
 * A projectile that picks a target when it starts and then turns toward it every frame while
 * moving forward at 10 units per second. With no visible enemy it flies straight along its
 * starting facing.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_ROCKET_SEEKER : MonoBehaviour
{
    public float damage;
    public GameObject bloodParticle;
    public GameObject sparkParticle;
    public GameObject trailParticle;
    public GameObject bulletHole;
    private GameObject tempBulletHole;
    public bool isSeeker;
    public Transform target;
    public GameObject tar;
    public SCRIPT_ROCKET_SEEKER() => this.damage = 1.5f;

    public virtual void Start()
    {
        // Every tagged enemy is checked in turn, and the loop takes the first visible one.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            this.tar = enemy;
            if (!((UnityEngine.Object) this.tar == null))
            {
                // isVisible is true when any camera renders that renderer; GetComponentInChildren
                // also searches the enemy object itself.
                if (((Renderer) this.tar.GetComponentInChildren(typeof (Renderer))).isVisible)
                {
                    this.target = this.tar.transform;
                    break;
                }
            }
        }
    }

    public virtual void Update()
    {
        // Once the target is destroyed, this check fails and the rocket keeps its last heading.
        if (!((UnityEngine.Object) this.target == null))
            this.transform.LookAt(this.target);
        this.transform.Translate(Vector3.forward * 10f * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
