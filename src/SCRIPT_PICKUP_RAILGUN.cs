/*
 * Railgun pickup. Start picks the sprite for the saved LaserUpgrade level 1 or 2. On player
 * contact it adds one ammo by default while below the maximum, or grants the railgun in slot 12
 * when it is not owned.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_RAILGUN : MonoBehaviour {
    public int ammo = 1;
    public Sprite upgrade1Sprite;
    public Sprite upgrade2Sprite;
    public SpriteRenderer spriteRenderer;
    public void Start () {
        if (FileBasedPrefs.GetInt("LaserUpgrade")==1)
            spriteRenderer.sprite = upgrade1Sprite;
        if (FileBasedPrefs.GetInt("LaserUpgrade")==2)
            spriteRenderer.sprite = upgrade2Sprite;
    }
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            // OnTriggerEnter fires only on entry, so a pickup refused at full ammo is tried again
            // only after the player leaves and re-enters the trigger.
            if (SCRIPT_PLAYER_SYSTEM.gotRailgun==1 && SCRIPT_PLAYER_SYSTEM.railgunAmmo<SCRIPT_PLAYER_SYSTEM.railgunAmmoMax) {
                col.SendMessage("GiveAmmoRailgun", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotRailgun==0) {
                col.SendMessage("PickupRailgun");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 12);
                Destroy(gameObject);
            }
        }
    }
}
