/*
 * Drives a thrown dagger. On start it finds the blood manager and adds strength and wisdom bonuses
 * to its damage. Each trigger contact then decides by tag whether to deal damage and whether to
 * turn the dagger back into a pickup. Update also converts it after MAX_TIME seconds, or once
 * penetratedObjects reaches the maximum.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_DAGGER : MonoBehaviour
{
    public SCRIPT_BLOOD_MANAGER bloodManager;
    public SCRIPT_WEAPON_DAGGER dagger;
    public int damage;
    public UnityEngine.AudioClip hitSound;
    public float MAX_TIME;
    public UnityEngine.GameObject magicParticle;
    public int maxPenetratedObjects;
    public int penetratedObjects;
    public Transform trail;
    public float timer;
    /// <summary>
    /// Guards convertToPickup so the particle, collectDagger and Destroy run only once, even when
    /// several triggers or Update call it in the same frame.
    /// </summary>
    private bool converted;

    public SCRIPT_DAGGER()
    {
        this.damage = 3;
        this.maxPenetratedObjects = 2;
        this.MAX_TIME = 5f;
    }

    public virtual void convertToPickup()
    {
        if (this.converted)
        {
            return;
        }
        this.converted = true;
        // Unparenting the trail keeps it in the scene when the dagger object is destroyed below.
        this.trail.SetParent(null);
        UnityEngine.Object.Instantiate(this.magicParticle, base.transform.position, base.transform.rotation);
        this.dagger.collectDagger();
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public virtual void Main()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Map")
        {
            this.convertToPickup();
        }
        else if (col.gameObject.tag == "Secret")
        {
            this.bloodManager.InstantiateBloodVector(col, base.transform, true);
            // SendMessageUpwards lets a hit on a child collider reach a handler on a parent, while
            // the shield, barrel and decoration cases send only to the struck object.
            col.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
            this.convertToPickup();
        }
        else if ((col.gameObject.tag.Contains("Enemy") && (this.penetratedObjects <= this.maxPenetratedObjects)))
        {
            // Enemies are the only tag that takes damage without converting, so the dagger passes
            // through them. With a maximum of 2, the counter reaches 2 after two contacts and
            // Update converts the dagger on its next frame.
            this.bloodManager.InstantiateBloodVector(col, base.transform, true);
            col.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
        }
        else if ((col.gameObject.tag.Contains("Shield") && (this.penetratedObjects <= this.maxPenetratedObjects)))
        {
            this.bloodManager.InstantiateBloodVector(col, base.transform, true);
            col.SendMessage("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
            this.convertToPickup();
        }
        else if ((col.gameObject.tag == "Barrel") && (this.penetratedObjects <= this.maxPenetratedObjects))
        {
            this.bloodManager.InstantiateBloodVector(col, base.transform, true);
            col.SendMessage("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
            this.convertToPickup();
        }
        else if ((col.gameObject.tag == "Decoration") && (this.penetratedObjects <= this.maxPenetratedObjects))
        {
            this.bloodManager.InstantiateBloodVector(col, base.transform, true);
            col.SendMessage("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
            this.convertToPickup();
        }
        // Counts every contact, including ones matching no tag above.
        this.penetratedObjects++;
    }

    public virtual void setDamage(float damage)
    {
        // Fractional damage is truncated, and a value set before Start still gets the stat bonuses
        // added there.
        this.damage = (int) damage;
    }

    public virtual void setWeapon(SCRIPT_WEAPON_DAGGER weapon)
    {
        this.dagger = weapon;
    }

    public virtual void Start()
    {
        this.bloodManager = (SCRIPT_BLOOD_MANAGER) GameObject.Find("BLOODMANAGER").GetComponent(typeof(SCRIPT_BLOOD_MANAGER));
        // Base damage 3 with strength 5 and wisdom 5 gives 3 + 2 + 2 = 7; the int cast truncates
        // any fraction.
        this.damage = (int) ((((float) this.damage) + (SCRIPT_PLAYER_SYSTEM.strength / 2.5f)) + (SCRIPT_PLAYER_SYSTEM.wisdom / 2.5f));
    }

    public virtual void Update()
    {
        if (this.penetratedObjects >= this.maxPenetratedObjects)
        {
            this.convertToPickup();
        }
        this.timer += Time.deltaTime * 1f;
        if (!(this.timer < this.MAX_TIME))
        {
            this.convertToPickup();
        }
    }
}
