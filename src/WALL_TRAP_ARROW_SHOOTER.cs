/*
 * Fires arrows on a fixed interval once activated and stops when its health runs out. Activation
 * comes from outside, by setting activated. Update then advances currentTime and calls ShootArrow
 * each time the timer reaches attackRepeatTime. All four damage methods lower health the same way
 * and clear activated at zero or below, which freezes the timer.
 */
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class WALL_TRAP_ARROW_SHOOTER : MonoBehaviour
{
    public int health;
    public Rigidbody arrow;
    public Transform arrowOrigin;
    public float arrowSpeed;
    public AudioClip shootSound;
    public float currentTime;
    public float attackRepeatTime;

    public bool activated;


    public WALL_TRAP_ARROW_SHOOTER()
    {
        this.health = 15;
        this.arrowSpeed = 10;
        // Starting at 0.9 of the 1-second interval makes the first arrow fly about 0.1 seconds
        // after activation instead of a full second.
        this.currentTime = 0.9f;
        this.attackRepeatTime = 1f;
    }

    public virtual void ApplyDamage(int damage)
    {
        this.health -= damage;
        if (this.health <= 0)
        {
            this.activated = false;
        }
    }

    public virtual void ApplyExplosiveDamage(int damage)
    {
        this.health -= damage;

        if (this.health <= 0)
        {  
            this.activated = false;
        }
    }
    
    public virtual void ApplyBurnDamage(int damage)
    {
        this.health -= damage;

        if (this.health <= 0)
        {
            this.activated = false;
        }
    }
    
    public virtual void ApplyMagicDamage(int damage)
    {
        this.health -= damage;

        if (this.health <= 0)
        {
            this.activated = false;
        }
    }

    public virtual void Update() {
        if (this.activated) {        
            this.currentTime += UnityEngine.Time.deltaTime * 1;
        }
        if (!(this.currentTime < this.attackRepeatTime)) {            
            
            this.currentTime = 0;
            this.ShootArrow();
        }
    }

    public virtual void ShootArrow() {
        Rigidbody arrowInstance = null;
        arrowInstance = (Rigidbody) Object.Instantiate(this.arrow, this.arrowOrigin.position, this.arrowOrigin.rotation);
        // The velocity follows this object's forward axis, not arrowOrigin's rotation, which only
        // sets the arrow's spawn pose.
        arrowInstance.velocity = this.transform.forward * this.arrowSpeed;
        ((AudioSource) this.GetComponent(typeof(AudioSource))).PlayOneShot(this.shootSound);
    }

    public virtual void Main()
    {
    }

}
