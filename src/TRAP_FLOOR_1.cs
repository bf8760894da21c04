/*
 * Runs a timed floor trap. Update counts up to repeatTime and then starts Trap, which turns on the
 * trigger collider and the on sprite for length seconds before turning both off. With the defaults
 * of 5 and 2, the trap is live for 2 seconds out of every 5.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TRAP_FLOOR_1 : MonoBehaviour {

	public int repeatTime;
	public int length;
	public Sprite trapOn;
	public Sprite trapOff;
	public int damage;
	bool canUse;
	public float timer;

	public TRAP_FLOOR_1() {
		this.repeatTime = 5;
		this.length = 2;
		this.damage = 7;
		this.canUse = true;
	}

	public virtual void Start()	{
		this.canUse = true;
	}

	public virtual void Update()
	{
		this.timer += 1 * UnityEngine.Time.deltaTime;
		if (!(this.timer < this.repeatTime)) {
			// Resetting to zero drops any overshoot past repeatTime, so each cycle can run a frame
			// longer than set.
			this.timer = 0;
			this.StartCoroutine(this.Trap());
		}
	}

	public virtual IEnumerator Trap()
	{
		(this.canUse) = false;
		((BoxCollider) this.GetComponent(typeof(BoxCollider))).enabled = true;
		((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = this.trapOn;
		yield return new WaitForSeconds(this.length);
		((BoxCollider) this.GetComponent(typeof(BoxCollider))).enabled = false;
		((SpriteRenderer) this.GetComponent(typeof(SpriteRenderer))).sprite = this.trapOff;
		(this.canUse) = true;
	}
	
	public virtual void OnTriggerEnter( Collider col) {
		if (col.gameObject.tag == "Player") {
			col.SendMessage("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
			((BoxCollider) this.GetComponent(typeof(BoxCollider))).enabled = false;
		}
	}

	public virtual void Main()
	{
	}

}
