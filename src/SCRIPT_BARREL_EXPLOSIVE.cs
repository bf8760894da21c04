/*
 * Makes an explosive barrel that blows up after a delay and damages things around it. Damage
 * lowers its integer health, and the first hit that takes health to zero or below starts the
 * Explosion coroutine. After the fuse, the coroutine damages and pushes every collider in range
 * that a line from the barrel reaches. Targets are sent ApplyExplosiveDamage or ApplyDamage
 * depending on their tag, so a nearby barrel can start its own blast.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class SCRIPT_BARREL_EXPLOSIVE : MonoBehaviour
{
    public int health = 10;
    public int damage = 3;
    public float blastRadius = 3;
    public GameObject explosion;
    public GameObject particles;
    public GameObject napalmParticles;
    public SpriteRenderer spriteRenderer;
    public Sprite broken;
    public Sprite okSprite;
    public LayerMask layermask;
    public float fuseTime;
    public bool done;
    public bool isBurning;
    public float burnTime;
    public float burnDamage;
    private bool alreadyDone;
    private int startHealth;
    private float startFuseTime;

    public virtual void Awake ()
    {
        // These starting values are saved so ResetBarrel can undo lowered health and the extra
        // delay that ApplyDamage adds to the fuse.
        startHealth = health;
        startFuseTime = fuseTime;
    }

    /// <summary>
    /// Makes the barrel whole again for the next endless wave.
    /// </summary>
    public virtual void ResetBarrel ()
    {
        health = startHealth;
        fuseTime = startFuseTime;
        done = false;
        alreadyDone = false;
        isBurning = false;
        spriteRenderer.sprite = okSprite;
    }

    public virtual void ApplyDamage (float damage)
    {
        // The float is truncated toward zero, so ApplyDamage(2.9f) on 10 health leaves 8.
        health -= (int) damage;
        // Once done or alreadyDone is set, later hits only lower health and never start a second
        // blast.
        if (health <= 0 && !done && !alreadyDone && !isBurning)
        {
            done = true;

            // delayed bomb, used for easier chaining explosions
            fuseTime += 0.3f;
            // With a starting fuseTime of 0, the blast waits 0.3 seconds.
            StartCoroutine( Explosion() );

            alreadyDone = true;
        }
    }

    /// <summary>
    /// This explodes only while isBurning is true. It uses the fuse unchanged, with no extra 0.3
    /// seconds, and leaves done unset.
    /// </summary>
    public virtual void ApplyBurnDamage (float damage)
    {
        health -= (int) damage;
        if (health <= 0  && isBurning && !alreadyDone)
        {
            StartCoroutine( Explosion() );
            alreadyDone = true;
        }
    }

    public virtual IEnumerator Explosion()
    {
        yield return new WaitForSeconds(fuseTime);

        RaycastHit hit = new RaycastHit();
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, blastRadius, layermask);

        foreach (Collider hitCollider in hitColliders)
        {
            // A collider is passed on only when the line to its transform hits something.
            // RaycastHits repeats the cast to find out what that first hit is.
            if (Physics.Linecast(transform.position, hitCollider.transform.position, out hit))
            {
                RaycastHits(hitCollider, damage);
            }

        }

        spriteRenderer.sprite = broken;
        Instantiate(explosion, transform.position, transform.rotation);
        Instantiate(particles, transform.position, transform.rotation);
    }

    public virtual void RaycastHits (Collider hit, float outputDamage)
    {
        RaycastHit hit1 = new RaycastHit();
        if (Physics.Linecast(transform.position, hit.transform.position, out hit1))
        {

        }

        if (hit1.collider != null)
        {
            // Anything tagged Wall or Map that is first on the line shields the target behind it.
            if (hit1.transform.tag != "Wall" && hit1.transform.tag != "Map")
            {
                // Enemy, EnemyBat and EnemyImp get ApplyExplosiveDamage, while Barrel, Player and
                // Decoration get ApplyDamage, which lets barrels chain. Other tags get no message
                // but can still be pushed.
                if (hit.transform.tag == "Enemy")
                {
                    hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    if (hit.transform.tag == "EnemyBat")
                    {
                        hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        if (hit.transform.tag == "EnemyImp")
                        {
                            hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            if (hit.transform.tag == "Barrel")
                            {
                                hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                            }
                            else
                            {
                                if (hit.transform.tag == "Player")
                                {
                                    hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                                }
                                else
                                {
                                    if (hit.transform.tag == "Decoration")
                                    {
                                        hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                                    }
                                }
                            }
                        }
                    }
                }
                if (hit.GetComponent(typeof(Rigidbody)))
                {
                    // The direction points from the target toward the barrel, so scaling it by
                    // -1000 pushes the target straight away with a force of 1000, whatever the
                    // distance.
                    var direction = transform.position - hit.transform.position;
                    ((Rigidbody) hit.GetComponent(typeof(Rigidbody))).AddForce(direction.normalized*(-1000));
                }
            }
        }
    }
}
