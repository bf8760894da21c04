/*
 * Shotgun pickup worth three shells by default. Start selects the sprite for the saved
 * ShotgunUpgrade level. On player contact it adds shells while below the maximum, or grants the
 * shotgun in slot 4.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_SHOTGUN : MonoBehaviour {
    public int ammo = 3;
    public Sprite upgrade1Sprite;
    public Sprite upgrade2Sprite;
    public SpriteRenderer spriteRenderer;
    public void Start () {
        if (FileBasedPrefs.GetInt("ShotgunUpgrade")==1)
            spriteRenderer.sprite = upgrade1Sprite;
        if (FileBasedPrefs.GetInt("ShotgunUpgrade")==2)
            spriteRenderer.sprite = upgrade2Sprite;
    }
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            // The full ammo value is sent even when the player is one short of the maximum, so the
            // receiving handler decides any clamping.
            if (SCRIPT_PLAYER_SYSTEM.gotShotgun==1 && SCRIPT_PLAYER_SYSTEM.shotgunAmmo<SCRIPT_PLAYER_SYSTEM.shotgunAmmoMax) {
                col.SendMessage("GiveAmmoShotgun", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotShotgun==0) {
                col.SendMessage("PickupShotgun");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 4);
                Destroy(gameObject);
            }
        }
    }
}
