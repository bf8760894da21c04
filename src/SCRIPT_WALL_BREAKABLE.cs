/*
 * Breakable wall that shows more damaged textures as its health falls. All four damage entry
 * points run the same steps: subtract the damage, then test health against 90%, 75%, 50% and 25%
 * of maxHealth and finally zero. For every threshold health is under, the code plays the clip,
 * swaps the texture and spawns a particle. Going under 25% disables the box collider and, once,
 * reports SecretRevealed to the player found in Start. The tests look only at current health, so
 * each later hit replays every stage already passed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALL_BREAKABLE : MonoBehaviour {
	/// <summary>
	/// Current health; it is pinned to 0 once it reaches zero or below and is never restored here.
	/// </summary>
	public float health;
	/// <summary>
	/// Base for the stage thresholds; with the default 18 they fall at 16.2, 13.5, 9 and 4.5.
	/// </summary>
	public float maxHealth;
	public Texture broken10;
	public Texture broken25;
	public Texture broken50;
	public Texture broken75;
	public Texture broken100;
	public AudioClip audioClip;
	public GameObject damageParticle;
	/// <summary>
	/// Object tagged Player, looked up once in Start; the SecretRevealed message goes to it.
	/// </summary>
	GameObject player;
	/// <summary>
	/// Whether breaking through still owes a SecretRevealed message; true by default and cleared
	/// the first time health drops under 25%.
	/// </summary>
	public bool isSecret;
	public SCRIPT_WALL_BREAKABLE() {
		health = 18;
		maxHealth = 18;
		isSecret = true;
	}
	public virtual void Start() {
		// A Player-tagged object must exist when Start runs; otherwise player stays null and the
		// SecretRevealed send below 25% throws.
		player = GameObject.FindGameObjectWithTag("Player");
	}
	/// <summary>
	/// Example with all textures assigned, maxHealth 18 and a 10-point hit from full: health
	/// becomes 8, which is under 16.2, 13.5 and 9. Three stages run in one call, three sounds play
	/// and the last texture set wins. Because 8 is still above 4.5, the collider stays on.
	/// </summary>
	public virtual void ApplyDamage(float Damage) {
		// Requires an AudioSource on the same object, because each stage below plays the clip
		// through it.
		AudioSource audio = (AudioSource)(GetComponent(typeof(AudioSource)));
		health -= Damage;
		// Each stage is skipped when its gating texture field is unassigned, so a wall without
		// textures can still lose its collider and reach zero.
		if (!(health >= maxHealth * 0.9f) && broken25 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken10;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.75f) && broken50 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken25;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.5f) && broken75 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken50;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		// The collider is switched off here, at a quarter of maxHealth rather than at zero, so the
		// wall becomes passable before the final texture is shown.
		if (!(health >= maxHealth * 0.25f)) {
			if (broken100 != null) {
				audio.PlayOneShot(audioClip);
				((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken75;
				if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
			}
			((BoxCollider)(GetComponent(typeof(BoxCollider)))).enabled = false;
			// SecretRevealed is sent once: isSecret is cleared after it. It sends without
			// DontRequireReceiver, so Unity logs an error if the player has no receiver for it.
			if (isSecret) player.SendMessage("SecretRevealed");
			isSecret = false;
		}
		// At zero or below, health is pinned to 0, so each further hit drops it below 0 again and
		// replays every stage.
		if (!(health > 0)) {
			audio.PlayOneShot(audioClip);
			health = 0;
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken100;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
	}
	/// <summary>
	/// Same steps as ApplyDamage; the damage type does not change the thresholds or the effects.
	/// </summary>
	public virtual void ApplyExplosiveDamage(float Damage) {
		AudioSource audio = (AudioSource)(GetComponent(typeof(AudioSource)));
		health -= Damage;
		if (!(health >= maxHealth * 0.9f) && broken25 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken10;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.75f) && broken50 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken25;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.5f) && broken75 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken50;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.25f)) {
			if (broken100 != null) {
				audio.PlayOneShot(audioClip);
				((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken75;
				if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
			}
			((BoxCollider)(GetComponent(typeof(BoxCollider)))).enabled = false;
			if (isSecret) player.SendMessage("SecretRevealed");
			isSecret = false;
		}
		if (!(health > 0)) {
			audio.PlayOneShot(audioClip);
			health = 0;
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken100;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
	}
	/// <summary>
	/// Identical to ApplyDamage, so magic hits weaken the wall at the same rate.
	/// </summary>
	public virtual void ApplyMagicDamage(float Damage) {
		AudioSource audio = (AudioSource)(GetComponent(typeof(AudioSource)));
		health -= Damage;
		if (!(health >= maxHealth * 0.9f) && broken25 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken10;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.75f) && broken50 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken25;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.5f) && broken75 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken50;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.25f)) {
			if (broken100 != null) {
				audio.PlayOneShot(audioClip);
				((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken75;
				if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
			}
			((BoxCollider)(GetComponent(typeof(BoxCollider)))).enabled = false;
			if (isSecret) player.SendMessage("SecretRevealed");
			isSecret = false;
		}
		if (!(health > 0)) {
			audio.PlayOneShot(audioClip);
			health = 0;
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken100;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
	}
	/// <summary>
	/// Identical to ApplyDamage; when burn damage is sent repeatedly, each call replays the sound
	/// and particle of every stage already passed.
	/// </summary>
	public virtual void ApplyBurnDamage(float Damage) {
		AudioSource audio = (AudioSource)(GetComponent(typeof(AudioSource)));
		health -= Damage;
		if (!(health >= maxHealth * 0.9f) && broken25 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken10;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.75f) && broken50 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken25;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.5f) && broken75 != null) {
			audio.PlayOneShot(audioClip);
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken50;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
		if (!(health >= maxHealth * 0.25f)) {
			if (broken100 != null) {
				audio.PlayOneShot(audioClip);
				((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken75;
				if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
			}
			((BoxCollider)(GetComponent(typeof(BoxCollider)))).enabled = false;
			if (isSecret) player.SendMessage("SecretRevealed");
			isSecret = false;
		}
		if (!(health > 0)) {
			audio.PlayOneShot(audioClip);
			health = 0;
			((Renderer)(GetComponent(typeof(Renderer)))).material.mainTexture = broken100;
			if (damageParticle != null) Instantiate(damageParticle, transform.position, transform.rotation);
		}
	}
	public virtual void Main() {
	}
}
