/*
 * Turns particle hits from a projectile emitter into hit effects and damage messages.
 * OnParticleCollision copies the contact points on the struck object into a reusable buffer. For
 * each point it branches on isEnemy. Non-enemy shots get an effect from ShowParticles and then a
 * burn, wisdom-scaled or plain damage message. Enemy shots only spark and damage level props, or
 * bleed and damage the player. Damage goes out through SendMessage with DontRequireReceiver, so
 * objects without a handler are left untouched.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_NAIL_DAMAGE : MonoBehaviour {
    public float Damage = 3;
    public bool isEnemy = false;
    public bool isFlak = false;
    public bool isStaff = false;
    public GameObject sparkParticle;
    public GameObject bloodParticle;
    public GameObject bloodYellowParticle;
    public GameObject bloodGreenParticle;
    public GameObject bloodBlackParticle;
    public ParticleSystem emitter;
    /// <summary>
    /// Reused across collisions so no array is allocated per hit; Start sizes it to 16 and
    /// OnParticleCollision grows it when needed.
    /// </summary>
    private ParticleCollisionEvent[] collisionEvents;
    public void Start () {
        collisionEvents = new ParticleCollisionEvent[16];
    }
    public void OnParticleCollision (GameObject col) {
        int safeLength = emitter.GetSafeCollisionEventSize();
        // GetSafeCollisionEventSize is the most entries the emitter may write, so growing to it
        // lets GetCollisionEvents report every contact; the buffer only ever grows.
        if (collisionEvents.Length < safeLength)
            collisionEvents = new ParticleCollisionEvent[safeLength];
        int numCollisionEvents = emitter.GetCollisionEvents (col, collisionEvents);
        int i = 0;
        while (i < numCollisionEvents) {
            Vector3 pos = collisionEvents[i].intersection;
            // Each contact point gets its own effect and damage message, so three particles
            // landing on the same target in one call send three messages.
            if (isEnemy==false) {
                ShowParticles(col, pos);
                // Flak wins when both flags are set, because the staff branch is reached only when
                // isFlak is false. A staff shot adds a tenth of SCRIPT_PLAYER_SYSTEM.wisdom, so
                // Damage 3 with wisdom 20 sends 5.
                if (isFlak==true)
                    col.SendMessage("ApplyBurnDamage", Damage, SendMessageOptions.DontRequireReceiver);
                else if (isStaff==true)
                    col.SendMessage("ApplyDamage", (Damage+SCRIPT_PLAYER_SYSTEM.wisdom/10), SendMessageOptions.DontRequireReceiver);
                else
                    col.SendMessage("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
            }
            else {
                // Enemy shots ignore every other tag, so hitting another enemy gives neither an
                // effect nor damage.
                if (col.gameObject.tag == "Map" || col.gameObject.tag == "Decoration" || col.gameObject.tag == "Barrel") {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    col.SendMessage("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
                }
                else if (col.gameObject.tag == "Player") {
                    Instantiate(bloodParticle, pos, Quaternion.identity);
                    col.SendMessage("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
                }
            }
            i++;
        }
    }
    /// <summary>
    /// Chooses only the hit effect and leaves damage to the caller. Level props spark. A tag
    /// containing "Enemy" is matched against enemy component types in the order written, and the
    /// first one present wins. Every other tag, Player included, gets nothing.
    /// </summary>
    public void ShowParticles (GameObject col, Vector3 pos) {
        if (col.gameObject.tag == "Map" || col.gameObject.tag == "Decoration" || col.gameObject.tag == "Barrel")
            Instantiate(sparkParticle, pos, Quaternion.identity);
        else if (col.gameObject.tag.Contains("Enemy")) {
            // Flags are tested in order, so an enemy with several set takes the first one's
            // effect; skeleton kinds spark and others bleed red.
            if (col.gameObject.GetComponent<SCRIPT_ENEMY>() != null) {
                if (col.gameObject.GetComponent<SCRIPT_ENEMY>().skeletonMelee)
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY>().skeletonMeleeShield)
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY>().skeletonRanged)
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                else
                    Instantiate(bloodParticle, pos, Quaternion.identity);
            }
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_ARCTIC>() != null) {
                // Goo gives black blood, looker and tentacle give yellow, and any other arctic
                // enemy bleeds red.
                if (col.gameObject.GetComponent<SCRIPT_ENEMY_ARCTIC>().goo)
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_ARCTIC>().looker)
                    Instantiate(bloodYellowParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_ARCTIC>().tentacle)
                    Instantiate(bloodYellowParticle, pos, Quaternion.identity);
                else
                    Instantiate(bloodParticle, pos, Quaternion.identity);
            }
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_THING>() != null)
                Instantiate(bloodParticle, pos, Quaternion.identity);
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_GHOUL>() != null)
                Instantiate(bloodParticle, pos, Quaternion.identity);
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_EGYPT>() != null) {
                // Scarab and scorpion bleed green and the golem sparks; any other enemy of this
                // type bleeds red.
                if (col.gameObject.GetComponent<SCRIPT_ENEMY_EGYPT>().scarab==true)
                    Instantiate(bloodGreenParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_EGYPT>().scorpion)
                    Instantiate(bloodGreenParticle, pos, Quaternion.identity);
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_EGYPT>().golem)
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                else
                    Instantiate(bloodParticle, pos, Quaternion.identity);
            }
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>() != null) {
                // Each flagged mechanical kind spawns two effects at the same point, a spark and
                // black blood; an enemy of this type with none of the flags bleeds red.
                if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().bladebot) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().walker) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().drone) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().spider) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().terminator) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else if (col.gameObject.GetComponent<SCRIPT_ENEMY_INDUSTRIAL>().gundam) {
                    Instantiate(sparkParticle, pos, Quaternion.identity);
                    Instantiate(bloodBlackParticle, pos, Quaternion.identity);
                }
                else
                    Instantiate(bloodParticle, pos, Quaternion.identity);
            }
            else if (col.gameObject.GetComponent<SCRIPT_ENEMY_BOSS_INDUSTRIAL>() != null) {
                // The industrial boss always gets the spark and black blood pair, with no flag
                // check.
                Instantiate(sparkParticle, pos, Quaternion.identity);
                Instantiate(bloodBlackParticle, pos, Quaternion.identity);
            }
            else
                Instantiate(bloodParticle, pos, Quaternion.identity);
        }
    }
}
