/*
 * A health pickup: when the Player enters its trigger while health is below the maximum, it sends
 * ApplyHealth with its value, plus 5 if perk 3 is bought, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_POTION_HEALTH : MonoBehaviour {

	public float healthValue;
	private bool done;
	public SCRIPT_POTION_HEALTH() {
	}
	public virtual void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Player") {
        	SCRIPT_PLAYER_SYSTEM player = col.gameObject.GetComponent("SCRIPT_PLAYER_SYSTEM") as SCRIPT_PLAYER_SYSTEM;
        	if(!done && SCRIPT_PLAYER_SYSTEM.health < SCRIPT_PLAYER_SYSTEM.maxHealth){
                if ((player.GetComponent("SCRIPT_MANAGER_PERKS") as SCRIPT_MANAGER_PERKS).getPerk3Bought() == 1) healthValue = healthValue + 5;
                // done stops a second trigger in the same frame from healing again before the
                // deferred Destroy takes effect.
                done = true;
                col.SendMessage("ApplyHealth", healthValue, SendMessageOptions.DontRequireReceiver);
                Destroy(gameObject);
            }
        }
    }
}
