/*
 * Crossbow pickup for the player. When the crossbow is owned and below max ammo, it adds its ammo
 * and is destroyed. When it is not owned, it grants the weapon and selects slot 10 on the player's
 * child chain. When owned at full ammo, it is left in place.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_CROSSBOW : MonoBehaviour {
    public int ammo = 1;
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            if (SCRIPT_PLAYER_SYSTEM.gotCrossbow==1 && SCRIPT_PLAYER_SYSTEM.crossbowAmmo<SCRIPT_PLAYER_SYSTEM.crossbowAmmoMax) {
                col.SendMessage("GiveAmmoCrossbow", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotCrossbow==0) {
                col.SendMessage("PickupCrossbow");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 10);
                Destroy(gameObject);
            }
        }
    }
}
