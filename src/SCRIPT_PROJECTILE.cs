/*
 * A bullet that deals damage on trigger contact. Player shots hurt objects whose tag contains
 * Enemy, plus Barrel and Decoration; enemy shots hurt the Player; any shot hitting Map leaves a
 * bullet hole parented to the hit object. Each handled hit plays a sound and spawns a spark or
 * explosion, then destroys the bullet unless it pierces an enemy. A shambler projectile also drops
 * random spikes on a timer while it flies.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PROJECTILE : MonoBehaviour {
    public float damage = 1.5f;
    public AudioClip hitSound;
    public GameObject sparkParticle;
    public GameObject frostParticle;
    public GameObject explosionParticle;
    public GameObject trailParticle;
    public GameObject bulletHole;
    private GameObject tempBulletHole;
    public bool canFreezeEnemies;
    public bool isCastedByPlayer;
    public bool isWandProjectile;
    public bool isExplosiveProjectile;
    public bool shamblerProjectile;
    public GameObject[] shamblerSpikes;
    public bool canPierce;
    private float timer;
    public float spikesTimerMax = 0.17f;
    public SCRIPT_BLOOD_MANAGER bloodManager;

    public virtual void Start () {
    	bloodManager = GameObject.Find("BLOODMANAGER").GetComponent("SCRIPT_BLOOD_MANAGER") as SCRIPT_BLOOD_MANAGER;
    	// Enemy shots deal double damage once the saved UnlockedGuns value is nonzero; for example
    	// 1.5 becomes 3.
    	if(!isCastedByPlayer && FileBasedPrefs.GetInt("UnlockedGuns") != 0)damage = damage * 2;
    }
    public virtual void Update () {
    	if(shamblerProjectile){
        	// timer starts at zero, so the first spike drops on the first frame and then one every
        	// spikesTimerMax seconds.
        	timer = timer - Time.deltaTime * 1;
        	if(timer <= 0) {
            	// The integer form of Random.Range excludes its upper bound, so any index into
            	// shamblerSpikes is valid.
            	int spawnIndex = Random.Range(0,shamblerSpikes.Length);
				Instantiate(shamblerSpikes[spawnIndex], transform.position, transform.rotation);
				timer = spikesTimerMax;
			}
		}
    }
    public virtual void OnTriggerEnter (Collider col) {
    	// Any tag containing Enemy counts, so a tag such as EnemyBat matches as well.
    	bool enemy = isCastedByPlayer && col.gameObject.tag.Contains("Enemy");
    	if(enemy){
    		bloodManager.InstantiateBloodVector(col, transform, false);
    		col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    		if(canFreezeEnemies){
    			// The shot's damage is also how long it freezes.
    			col.SendMessage("ApplyFreeze", damage, SendMessageOptions.DontRequireReceiver);
    			Instantiate(frostParticle, transform.position, transform.rotation);
    		}
    	}
    	else if(isCastedByPlayer && (col.gameObject.tag == "Barrel" || col.gameObject.tag == "Decoration"))
    		col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    	else if(!isCastedByPlayer && col.gameObject.tag == "Player")
    		col.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    	else if(col.gameObject.tag == "Map"){
    		tempBulletHole = Instantiate(bulletHole, transform.position, transform.rotation);
    		// Parenting the hole to the hit object keeps it in place if that object moves.
    		tempBulletHole.transform.parent = col.transform;
    	}
    	else return;
    	// Other contacts, including an enemy shot touching an enemy, return before this point and
    	// leave the bullet flying.
    	AudioSource.PlayClipAtPoint(hitSound, transform.position);
    	Instantiate(isExplosiveProjectile ? explosionParticle : sparkParticle, transform.position, transform.rotation);
    	// A piercing shot flies on through enemies; anything else it hits stops it.
    	if(!(canPierce && enemy)) Destroy(gameObject);
    }
}
