/*
 * Activates the linked arrow shooter the first time the player enters this trigger; done keeps
 * later entries from doing anything.
 */
using UnityEngine;

[System.Serializable]
public class WALL_TRAP_ARROW_SHOOTER_TRIGGER : MonoBehaviour {
	
	public WALL_TRAP_ARROW_SHOOTER script;
	
	private bool done;
	
	public WALL_TRAP_ARROW_SHOOTER_TRIGGER() {
	}
	
	public virtual void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player" && !this.done) {
			this.done = true;
			this.script.activated = true;
		}
	}
	
	public virtual void Main() {
	}
	
}
