/*
 * Deals a fixed 15 damage to whatever enters the spikes' trigger if its tag is one of seven listed
 * tags: enemies, the player, barrels, webs or decorations. Objects with any other tag are ignored.
 */
using UnityEngine;

[System.Serializable]
public class SPIKES_DAMAGE : MonoBehaviour {
	public SPIKES_DAMAGE() {
	}
	
	public virtual void OnTriggerEnter( Collider col) {
		if (col.gameObject.tag == "Enemy") {
			// SendMessage reaches every component on the collider's object, and
			// DontRequireReceiver lets objects without an ApplyDamage method pass silently.
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "Player") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "EnemyBat") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "EnemyImp") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "Barrel") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "Spiderweb") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag == "Decoration") {
			col.SendMessage("ApplyDamage", 15, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Main() {
	}
	
}
