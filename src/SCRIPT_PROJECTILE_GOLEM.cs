/*
 * A growing golem shockwave: each frame it widens along x and z until its size passes maxSize,
 * then destroys itself. On trigger contact it spawns sparks and sends damage to Player, Decoration
 * and Barrel objects, and sends damage up the hierarchy from a Spiderweb. Tags are matched
 * independently, but an object has only one tag, so a contact runs at most one branch.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PROJECTILE_GOLEM : MonoBehaviour {

	public int damage = 10;
    public GameObject sparkParticle;
    public GameObject bloodParticle;
	public float maxSize;
	public float growFactor;
	
    public virtual void Update () {
		// The measured size is z while x is nonzero and 0 otherwise. Growth adds to x and z at
		// growFactor per second, so with growFactor 2 and maxSize 4 a unit-sized ring passes the
		// limit after (4 - 1) / 2 = 1.5 seconds.
		if(maxSize > (transform.localScale.x != 0 ? transform.localScale.z : transform.localScale.x)){
				transform.localScale = transform.localScale + new Vector3(1, 0, 1) * Time.deltaTime * growFactor;
		}
		// The check runs in the same frame right after growing, so the ring is removed on the
		// first frame its size passes maxSize.
		if(maxSize < (transform.localScale.x != 0 ? transform.localScale.z : transform.localScale.x)) {
			Destroy(gameObject);
		}
	}
	public virtual void OnTriggerEnter (Collider col) {
            if (col.gameObject.tag == "Player") {
                col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                Instantiate(sparkParticle, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), transform.rotation);
            }
            if(col.gameObject.tag == "Decoration"){
                    Instantiate(sparkParticle, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), transform.rotation);
                    col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            }
            if(col.gameObject.tag == "Barrel"){
                    Instantiate(sparkParticle, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), transform.rotation);
                    col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            }
            if(col.gameObject.tag == "Spiderweb"){
                    // SendMessageUpwards also reaches ApplyDamage receivers on the web's parent
                    // objects.
                    col.gameObject.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                    Instantiate(sparkParticle, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), transform.rotation);
            }
    }
}
