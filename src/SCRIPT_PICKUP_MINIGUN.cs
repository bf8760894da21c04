/*
 * Minigun pickup that refills the SMG ammo pool when the minigun is owned and that pool is below
 * its maximum, or grants the minigun when it is not owned; a player owning it at full SMG ammo
 * leaves it in place.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_MINIGUN : MonoBehaviour {
    public int ammo = 5;
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            if (SCRIPT_PLAYER_SYSTEM.gotMinigun==1 && SCRIPT_PLAYER_SYSTEM.smgAmmo<SCRIPT_PLAYER_SYSTEM.smgAmmoMax) {
                col.SendMessage("GiveAmmoSMG", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotMinigun==0) {
                col.SendMessage("PickupMinigun", true);
                // 7 is the weapon slot.
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 7);
                Destroy(gameObject);
            }
        }
    }
}
