/*
 * Rocket launcher pickup. Start selects the sprite for the saved RocketLauncherUpgrade level. On
 * player contact it adds ammo while below the maximum, or grants the launcher in slot 9.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PICKUP_ROCKETLAUNCHER : MonoBehaviour {
    public int ammo = 1;
    public Sprite upgrade1Sprite;
    public Sprite upgrade2Sprite;
    public SpriteRenderer spriteRenderer;
    public void Start () {
        if (FileBasedPrefs.GetInt("RocketLauncherUpgrade")==1)
            spriteRenderer.sprite = upgrade1Sprite;
        if (FileBasedPrefs.GetInt("RocketLauncherUpgrade")==2)
            spriteRenderer.sprite = upgrade2Sprite;
    }
    public void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag=="Player") {
            SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent<SCRIPT_PLAYER_SYSTEM>();
            if (SCRIPT_PLAYER_SYSTEM.gotRocketLauncher==1 && SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo<SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmoMax) {
                // These messages go through the SCRIPT_PLAYER_SYSTEM component found on the
                // collider's object, which reaches that same object, so the player must carry that
                // component for them to be sent.
                player.SendMessage("GiveAmmoRocketLauncher", ammo);
                Destroy(gameObject);
            }
            if (SCRIPT_PLAYER_SYSTEM.gotRocketLauncher==0) {
                player.SendMessage("PickupRocketLauncher");
                col.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).SendMessage("pickupWeapon", 9);
                Destroy(gameObject);
            }
        }
    }
}
