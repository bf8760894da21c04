/*
 * A reactor projectile whose capsule collider stays off for 0.2 seconds after spawning and then
 * explodes on any trigger contact. An enemy it hits takes explosive damage. If the enemy's tag
 * lacks Satan, the projectile splits into five clones that fan forward and sideways; a
 * Satan-tagged enemy instead takes a further five-fold hit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_PROJECTILE_REACTOR : MonoBehaviour {

	public float damage = 30;
	public Rigidbody projectile;
	public float projectileSpeed = 15;
	public GameObject explosion;

	public virtual void Awake () {
		(GetComponent("CapsuleCollider") as CapsuleCollider).enabled = false;
		// Clones from chainReaction spawn at the hit point; keeping the collider off briefly stops
		// them triggering the moment they appear.
		StartCoroutine (prepareCollider());
	}

	public virtual System.Collections.IEnumerator prepareCollider () {
		yield return new WaitForSeconds(0.2f);
		(GetComponent("CapsuleCollider") as CapsuleCollider).enabled = true;
	}
	
	public virtual void OnTriggerEnter (Collider col) {
		    if (col.gameObject.tag.Contains("Enemy")) {
            	col.SendMessage("ApplyExplosiveDamage", damage, SendMessageOptions.DontRequireReceiver);
            	Instantiate(explosion, transform.position, transform.rotation);
					if(!col.gameObject.tag.Contains("Satan")){
            			chainReaction();
					}else{
            			// A Satan-tagged target takes damage plus five times damage in total, for
            			// example 30 + 150 = 180 with the default value.
            			col.SendMessage("ApplyExplosiveDamage", damage * 5, SendMessageOptions.DontRequireReceiver);
					}
                Destroy(gameObject);
            }
		    else if(col.gameObject.tag == "Map") {
            	Instantiate(explosion, transform.position, transform.rotation);
            	Destroy(gameObject);
            }
		    else if(col.gameObject.tag == "Decoration") {
            	Instantiate(explosion, transform.position, transform.rotation);
            	Destroy(gameObject);
            }
            else if(col.gameObject.tag == "Shield") {
            	Instantiate(explosion, transform.position, transform.rotation);
            	Destroy(gameObject);
            }else{
            	Instantiate(explosion, transform.position, transform.rotation);
            	Destroy(gameObject);
            }
		}	
    /// <summary>
    /// Spawns five clones at this point, moving forward, right, left and along the two forward
    /// diagonals. Each diagonal sums two unit vectors, so it moves about 1.41 times
    /// projectileSpeed, for example about 21.2 at speed 15.
    /// </summary>
    public virtual void chainReaction () {
		Rigidbody projectileClone = Instantiate (projectile, transform.position, transform.rotation);
		projectileClone.velocity = transform.forward * projectileSpeed;
		
		Rigidbody projectileClone2 = Instantiate (projectile, transform.position, transform.rotation);
		projectileClone2.velocity = transform.right * projectileSpeed;
		
		Rigidbody projectileClone3 = Instantiate (projectile, transform.position, transform.rotation);
		projectileClone3.velocity = -transform.right * projectileSpeed;
		
		Rigidbody projectileClone4 = Instantiate (projectile, transform.position, transform.rotation);
		projectileClone4.velocity = (transform.forward + transform.right) * projectileSpeed;
		
		Rigidbody projectileClone5 = Instantiate (projectile, transform.position, transform.rotation);
		projectileClone5.velocity = (transform.forward + -transform.right) * projectileSpeed;
	}
}
