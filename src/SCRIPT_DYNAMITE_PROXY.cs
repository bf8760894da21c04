/// <summary>
/// A placed dynamite charge that arms its BoxCollider one second after spawning, then reacts to
/// whatever enters it. The player either collects it as ammo or receives the dynamite weapon the
/// first time. Any object whose tag contains "Enemy" detonates it. The blast damages everything in
/// blastRadius, with linear falloff by distance, spawns the explosion prefab and destroys the
/// charge.
/// </summary>
[System.Serializable]
public class SCRIPT_DYNAMITE_PROXY : UnityEngine.MonoBehaviour {
    public int ammo = 1;
    public int damage = 3;
    public float blastRadius = 3;
    public float maxReach = 3;
    public UnityEngine.GameObject explosion;
    public UnityEngine.GameObject bloodParticle;
    public UnityEngine.GameObject bloodYellowParticle;
    public UnityEngine.GameObject bloodGreenParticle;
    public UnityEngine.GameObject bloodBlackParticle;
    public UnityEngine.LayerMask layermask;
    public virtual void Start() {
        StartCoroutine(Arm());
    }

    /// <summary>
    /// The one-second delay keeps the charge from reacting before its collider is enabled.
    /// </summary>
    public virtual System.Collections.IEnumerator Arm() {
        yield return new UnityEngine.WaitForSeconds(1);
        ((UnityEngine.BoxCollider)(GetComponent(typeof(UnityEngine.BoxCollider)))).enabled = true;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collider) {
        if (collider.gameObject.tag == "Player") {
            // With a full ammo count, nothing happens and the charge stays in the world.
            if (SCRIPT_PLAYER_SYSTEM.gotDynamite == 1 && SCRIPT_PLAYER_SYSTEM.dynamiteAmmo < SCRIPT_PLAYER_SYSTEM.dynamiteAmmoMax) {
                // With the perk, a value of 1 becomes 2 and 3 becomes 5. After 1 becomes 2, the
                // second check fails, so one pickup never gets both bonuses.
                if (FileBasedPrefs.GetInt("Perk_Pyromaniac") == 1) {
                    if (ammo == 1) {
                        ammo++;
                    }
                    if (ammo == 3) {
                        ammo = ammo + 2;
                    }
                }
                collider.SendMessage("GiveAmmoDynamite", ammo);
                UnityEngine.Object.Destroy(gameObject);
            }
            // First pickup gives the weapon instead of ammo. Slot 8 is sent to the object three
            // children deep under the player's first child.
            if (SCRIPT_PLAYER_SYSTEM.gotDynamite == 0) {
                collider.SendMessage("PickupDynamite");
                collider.transform.GetChild(0).GetChild(0).GetChild(0).SendMessage("pickupWeapon", 8);
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        // Contains matches Enemy, EnemyBat, EnemyImp and any other tag with that text.
        if (collider.gameObject.tag.Contains("Enemy")) {
            UnityEngine.Collider[] enemies = UnityEngine.Physics.OverlapSphere(transform.position, blastRadius);
            float dis;
            float perc;
            float blastdmg;
            int i = 0;
            while (i < enemies.Length) {
                dis = (transform.position - enemies[i].transform.position).magnitude;
                // Linear falloff. With damage 3 and blastRadius 3, a target 1.5 units away takes 3
                // × (1 − 0.5) = 1.5.
                perc = 1 - dis / blastRadius;
                blastdmg = damage * perc;
                // The three enemy tags take explosive damage. Barrels, decorations and spiderwebs
                // receive plain ApplyDamage instead.
                if (enemies[i].transform.tag == "Enemy") {
                    enemies[i].transform.SendMessage("ApplyExplosiveDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                if (enemies[i].transform.tag == "EnemyBat") {
                    enemies[i].transform.SendMessage("ApplyExplosiveDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                if (enemies[i].transform.tag == "EnemyImp") {
                    enemies[i].transform.SendMessage("ApplyExplosiveDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                if (enemies[i].transform.tag == "Barrel") {
                    enemies[i].transform.SendMessage("ApplyDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                if (enemies[i].transform.tag == "Decoration") {
                    enemies[i].transform.SendMessage("ApplyDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                if (enemies[i].transform.tag == "Spiderweb") {
                    enemies[i].transform.SendMessage("ApplyDamage", blastdmg, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
                i++;
            }
            // Explodes once after damage is sent to every target in range, then removes the
            // charge.
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
