/*
 * Places hole decals on surfaces next to the object when it starts. It casts six rays, each one
 * unit long, along its local forward, back, left, right, up and down axes. Each ray that hits a
 * collider whose tag passes appropriateObject spawns a copy of decalHole at the hit point, turned
 * so its up axis faces along the surface normal. One object can therefore produce up to six
 * decals, one per direction.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_CREATE_HOLE : MonoBehaviour
{
    /// <summary>
    /// Prefab copied once for each accepted ray hit.
    /// </summary>
    public GameObject decalHole;

    /// <summary>
    /// Tag match is by substring, so any tag containing one of these words is rejected; a null hit
    /// transform would throw.
    /// </summary>
    public virtual bool appropriateObject(RaycastHit hit)
    {
        return !(hit.transform.tag.Contains("Enemy") || hit.transform.tag.Contains("Decoration") || hit.transform.tag.Contains("Spiderweb") || hit.transform.tag.Contains("Barrel") || hit.transform.tag.Contains("Turret") || hit.transform.tag.Contains("Enemy"));
    }

    public virtual void createHoles()
    {
        Transform t = base.transform;
        // One hit struct is reused for all six casts. The collider check after each cast relies on
        // Raycast writing a hit with a null collider on a miss, so a miss never repeats an earlier
        // hit.
        RaycastHit hit = new RaycastHit();
        Vector3 tForward = base.transform.forward;
        Vector3 tBack = -base.transform.forward;
        Vector3 tLeft = -base.transform.right;
        Vector3 tRight = base.transform.right;
        Vector3 tUp = base.transform.up;
        Vector3 tDown = -base.transform.up;
        Physics.Raycast(t.position, tForward, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            // FromToRotation(Vector3.up, normal) turns the prefab's up axis onto the normal. A
            // floor hit with an upward normal gives no rotation, and a wall whose normal points
            // along x tips the decal 90 degrees.
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        Physics.Raycast(t.position, tBack, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        Physics.Raycast(t.position, tLeft, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        Physics.Raycast(t.position, tRight, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        Physics.Raycast(t.position, tUp, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
        Physics.Raycast(t.position, tDown, out hit, 1f);
        if (hit.collider != null && this.appropriateObject(hit))
        {
            UnityEngine.Object.Instantiate(this.decalHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
        }
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        // Runs once at start, so decals reflect only the surfaces present then; moving the object
        // later adds none.
        this.createHoles();
    }
}
