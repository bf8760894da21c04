/*
 * Breakable wall light: damage lowers life, and once life is below zero each hit spawns sparks,
 * shows the broken sprite and disables the light.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class SCRIPT_WALLLIGHT : MonoBehaviour {
	public int life;
	public GameObject sparks;
	public SpriteRenderer spriteRenderer;
	public Light lightSource;
	public Sprite brokenSprite;
	public bool broken;
	public SCRIPT_WALLLIGHT() {
		life = 2;
	}
	public virtual void ApplyDamage(int damage) {
		life -= damage;
		// Default life 2 takes three 1-point hits to break: 1, 0, then -1.
		if (life < 0) broken = true;
		if (broken) {
			Instantiate(sparks, transform.position, transform.rotation);
			spriteRenderer.sprite = brokenSprite;
			lightSource.enabled = false;
		}
	}
	public virtual void Main() {
	}
}
