/*
 * Chain reactor pickup for the player. If the weapon is owned and ammo is below the maximum, it
 * gives ammo and is destroyed. If the weapon is not owned, it grants it and selects slot 13. If
 * owned at full ammo, it stays in place.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_CHAINREACTOR : MonoBehaviour {
    public int ammo = 1;
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            if (SCRIPT_PLAYER_SYSTEM.gotChainReactor==1 && SCRIPT_PLAYER_SYSTEM.chainReactorAmmo<SCRIPT_PLAYER_SYSTEM.chainReactorAmmoMax) {
                col.SendMessage("GiveAmmoChainReactor", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotChainReactor==0) {
                col.SendMessage("PickupChainReactor");
                // GetChild(0) three times follows the first child at each level, so the player's
                // hierarchy must be at least three levels deep for this send.
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 13);
                Destroy(gameObject);
            }
        }
    }
}
