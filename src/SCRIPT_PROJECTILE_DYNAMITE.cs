/*
 * A thrown explosive that blows up on trigger contact or, failing that, when its fuse runs out.
 * The blast finds every collider within blastRadius, scales damage down with distance, and applies
 * it only if a line from the blast centre to the target is not first blocked by a Wall or Map.
 * Which targets qualify depends on who threw it: player dynamite ignores contacts tagged Player,
 * Map, Spiderweb or Snow, and enemy dynamite ignores Enemy contacts. The object is destroyed
 * inside RaycastHits, so it is removed only after a blast branch has run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_PROJECTILE_DYNAMITE : MonoBehaviour {
    public int damage = 3;
    public float blastRadius = 3;
    public float maxReach = 3;
    public float fuseTime = 4;
    public GameObject explosion;
    public GameObject explosionAir;
    public GameObject bloodParticle;
    public LayerMask layermask;
    public bool castedByEnemy;

    public virtual void Start () {
        // The fuse starts as soon as the object exists; a contact before it ends can detonate the
        // dynamite early.
        StartCoroutine(Explosion());
    }

    public virtual System.Collections.IEnumerator Explosion () {
        //Wait for fuse
        yield return new WaitForSeconds(fuseTime);
        // Passing its own collider through OnTriggerEnter makes the fuse blast take the same path
        // as a contact, so which branch runs depends on this object's own tag.
        OnTriggerEnter(GetComponent<Collider>());
    }
    public virtual void OnTriggerEnter (Collider collider) {
                // The sphere test also returns the dynamite's own collider, which then goes
                // through the damage check like any other target.
                Collider[] hitColliders = Physics.OverlapSphere (transform.position, blastRadius);
                CapsuleCollider hit = null;
                SphereCollider hit2 = null;
                // Player-thrown branch: contact with the player, level geometry, webs or snow does
                // not set it off.
                if(!castedByEnemy && collider.transform.tag != "Player" && collider.transform.tag  != "Map" && collider.transform.tag  != "Spiderweb" && collider.transform.tag  != "Snow") {
                Instantiate(explosionAir, transform.position, transform.rotation);
                foreach(Collider col in hitColliders) {
                    float distance = (transform.position - col.transform.position).magnitude;
                    if(col.GetType() == typeof(CapsuleCollider)){
                        hit = col as CapsuleCollider;
                        // Adding the collider radius increases the distance and lowers the factor;
                        // with damage 3 and blastRadius 3, a capsule whose centre is 1.5 away with
                        // radius 0.5 gives distance 2, factor 1 - 2/3 ≈ 0.33 and about 1 damage.
                        distance = distance + hit.radius;
                        //Calculate closest damage colliders because Capsulecollider radius doesnt reach it
                    }
                    else if(col.GetType() == typeof(SphereCollider)){
                        hit2 = col as SphereCollider;
                        distance = distance + hit2.radius;
                    }
                    float z = 1 - (distance / blastRadius);
                    float outputDamage = Mathf.Abs(damage * z);
                    RaycastHits(col, outputDamage);
                }
            }
            // Enemy-thrown branch: the same falloff, but any contact except an Enemy-tagged one
            // sets it off.
            if(castedByEnemy && collider.transform.tag != "Enemy"){
                Instantiate(explosionAir, transform.position, transform.rotation);
                 foreach(Collider col in hitColliders) {
                    float distance2 = (transform.position - col.transform.position).magnitude;
                    if(col.GetType() == typeof(CapsuleCollider)){
                        hit = col as CapsuleCollider;
                        distance2 = distance2 + hit.radius;
                        //Calculate closest damage colliders because Capsulecollider radius doesnt reach it
                    }
                    else if(col.GetType() == typeof(SphereCollider)){
                        hit2 = col as SphereCollider;
                        distance2 = distance2 + hit2.radius;
                    }
                    float z2 = 1 - (distance2 / blastRadius);
                    float outputDamage2 = Mathf.Abs(damage * z2);
                    RaycastHits(col, outputDamage2);
                 }
            }
            // A web takes 1 damage on contact; for player dynamite this happens without a blast,
            // since its first branch excludes Spiderweb.
            if(collider.transform.tag == "Spiderweb") collider.transform.SendMessage("ApplyDamage", 1, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Sends the falloff damage to one target if the line of sight from the blast is clear, then
    /// destroys the dynamite.
    /// </summary>
    public virtual void RaycastHits (Collider hit, float outputDamage) {
        RaycastHit hitDetection = new RaycastHit();
        // The first thing on the line from the blast to the target decides the check; a Wall or
        // Map hit blocks the damage.
        Physics.Linecast (transform.position, hit.transform.position, out hitDetection);
        // If the line hits nothing, no damage is sent either. Tags Enemy, EnemyBat and EnemyImp
        // receive ApplyExplosiveDamage, Barrel, Player, Decoration and Secret receive ApplyDamage,
        // and any other tag receives nothing.
        if(hitDetection.collider != null && hitDetection.transform.tag != "Wall" && hitDetection.transform.tag != "Map") {
                if(hit.transform.tag == "Enemy"){
                    hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "EnemyBat"){
                    hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "EnemyImp"){
                    hit.transform.SendMessage("ApplyExplosiveDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "Barrel"){
                    hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "Player"){
                    hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "Decoration"){
                    hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
                else if(hit.transform.tag == "Secret"){
                    hit.transform.SendMessage("ApplyDamage", outputDamage, SendMessageOptions.DontRequireReceiver);
                }
        }
        // This runs once per target, but Destroy waits until the end of the frame, so the blast
        // loop still reaches every collider.
        Destroy(gameObject);
    }
}
