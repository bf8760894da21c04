/*
 * Pistol pickup. Start shows the sprite for the saved PistolUpgrade level, keeping the default
 * sprite for any other value than 1 or 2. Player contact either adds ammo while below the maximum
 * or grants the pistol in slot 2.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_PISTOL : MonoBehaviour {
    public int ammo = 5;
    public Sprite upgrade1Sprite;
    public Sprite upgrade2Sprite;
    public SpriteRenderer spriteRenderer;
    public void Start () {
        if (FileBasedPrefs.GetInt("PistolUpgrade")==1)
            spriteRenderer.sprite = upgrade1Sprite;
        if (FileBasedPrefs.GetInt("PistolUpgrade")==2)
            spriteRenderer.sprite = upgrade2Sprite;
    }
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            // These messages use the default send option, which logs an error if the player object
            // has no matching handler.
            if (SCRIPT_PLAYER_SYSTEM.gotPistol==1 && SCRIPT_PLAYER_SYSTEM.pistolAmmo<SCRIPT_PLAYER_SYSTEM.pistolAmmoMax) {
                col.SendMessage("GiveAmmoPistol", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotPistol==0) {
                col.SendMessage("PickupPistol");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 2);
                Destroy(gameObject);
            }
        }
    }
}
