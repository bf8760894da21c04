/*
 * Dynamite pickup. Start swaps its sprite to match saved upgrade level 1 or 2. On player contact
 * it either adds ammo, with a bonus under the pyromaniac perk, or grants the weapon in slot 8. It
 * stays when the player is at full ammo.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_DYNAMITE : MonoBehaviour {
    public int ammo = 5;
    public Sprite dynamiteUpgrade1;
    public Sprite dynamiteUpgrade2;
    public SpriteRenderer spriteRenderer;
    public void Start () {
        if (FileBasedPrefs.GetInt("DynamiteUpgrade")==1)
            spriteRenderer.sprite = dynamiteUpgrade1;
        if (FileBasedPrefs.GetInt("DynamiteUpgrade")==2)
            spriteRenderer.sprite = dynamiteUpgrade2;
    }
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            if (SCRIPT_PLAYER_SYSTEM.gotDynamite==1 && SCRIPT_PLAYER_SYSTEM.dynamiteAmmo<SCRIPT_PLAYER_SYSTEM.dynamiteAmmoMax) {
                // With the perk, 1 becomes 2 and 3 becomes 5. The default 5 and other amounts pass
                // unchanged, and a 1 raised to 2 is not raised again by the second check.
                if (FileBasedPrefs.GetInt("Perk_Pyromaniac")==1) {
                    if (ammo==1)
                        ammo += 1;
                    if (ammo==3)
                        ammo += 2;
                }
                col.SendMessage("GiveAmmoDynamite", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotDynamite==0) {
                col.SendMessage("PickupDynamite");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 8);
                Destroy(gameObject);
            }
        }
    }
}
