/*
 * Drives a status-bar face portrait by choosing, each frame, which sprite mugImage shows from the
 * player's health and a few event flags. Other code calls playHit (as a coroutine), playDeath,
 * playFoundWeapon or playFoundSecret. These set flags and faceTimer, and Update turns them into
 * sprites. While faceTimer is above zero Update holds the event face; once it runs out, Update
 * clears the flags and falls back to animated idle frames. Health comes from the static
 * SCRIPT_PLAYER_SYSTEM.health and maxHealth and is split into four bands at 75%, 50% and 25%.
 * Holding Shoot for over two seconds swaps in an attacking face.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;
using Array = System.Array;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_MUG_MANAGER : MonoBehaviour
{

	[Header("MUG")]
	public Image mugImage;
	/// <summary>
	/// Animated idle frames for health above 75%, with the other idle arrays covering the lower
	/// bands. Each needs at least one sprite, because the frame index is taken modulo its length.
	/// </summary>
	public Sprite[] idleFace;
	public Sprite[] idleHurtFace;
	public Sprite[] idleHurtFaceBad;
	public Sprite[] idleHurtFaceDying;
	public Sprite[] magicFace;
	public Sprite[] magicFaceHurt;
	public Sprite[] magicFaceHurtBad;
	public Sprite[] magicFaceHurtDying;
	public Sprite weaponFace;
	public Sprite weaponFaceHurt;
	public Sprite weaponFaceHurtBad;
	public Sprite weaponFaceHurtDying;
	public Sprite secretFace;
	public Sprite secretFaceHurt;
	public Sprite secretFaceHurtBad;
	public Sprite secretFaceHurtDying;
	/// <summary>
	/// Hurt frames per band. playHit reads indices 0 to 3, so each of these four arrays needs at
	/// least four sprites.
	/// </summary>
	public Sprite[] hurtFace;
	public Sprite[] hurtFaceHurt;
	public Sprite[] hurtFaceHurtBad;
	public Sprite[] hurtFaceHurtDying;
	/// <summary>
	/// One sprite per health band, indexed from 0 (above 75%) to 3 (below 25%).
	/// </summary>
	public Sprite[] attackingSprites;
	public Sprite deadFace;
	/// <summary>
	/// Seconds Shoot has been held without a release.
	/// </summary>
	public float shootTimer = 0.0f;
	public bool isAttacking = false;
	public bool idling = true;
	public bool dead = false;
	public bool beingHurt = false;
	public bool foundWeapon = false;
	public bool foundSecret = false;
	/// <summary>
	/// Idle and magic animations advance this many frames per second of Time.time.
	/// </summary>
	public float frameRate = 10.0f;
	/// <summary>
	/// Seconds left to hold an event face. While it is above zero, Update skips the idle reset and
	/// the idle frames.
	/// </summary>
	private float faceTimer;
	public SCRIPT_PLAYER_SYSTEM player;

	public virtual void Update()
	{
		// Timer spent: drop the event flags and show idle frames for the current band.
		if (!(faceTimer > 0))
		{
			setIdle();
			idleSprites();
		}
		if (!(faceTimer <= 0))
		{
			faceTimer -= Time.deltaTime * 1;
			if (foundSecret)
				foundSecretSprites();
			if (foundWeapon)
				foundWeaponSprites();
		}
		// Runs after the idle and pickup faces, so the dead face overwrites them in the same
		// frame.
		if (dead)
			deathSprites();
		// Holding fire after death shows an attacking face; dead is kept so the dead face returns
		// on release.
		if (isAttacking)
		{
			bool wasDead = dead;
			resetState();
			dead = wasDead;
			attackSprites();
		}
		if (hardInput.GetKey("Shoot") != 0)
			shootTimer += Time.deltaTime * 1;
		// Releasing Shoot ends attacking at once.
		if (hardInput.GetKey("Shoot") == 0)
		{
			shootTimer = 0;
			isAttacking = false;
		}
		// isAttacking is set after the check above, so the attack face first appears on the
		// following Update, just over 2 seconds into the hold.
		if (!(shootTimer <= 2))
			isAttacking = true;
	}

	/// <summary>
	/// Unlike resetState, this leaves dead as it is and sets idling, which makes playHit's
	/// per-frame sprite guards fail.
	/// </summary>
	private void setIdle()
	{
		idling = true;
		beingHurt = false;
		foundWeapon = false;
		foundSecret = false;
	}

	/// <summary>
	/// Clears every flag, including dead and idling. Callers that need dead back restore it
	/// themselves, as Update does. Clearing idling is what lets playHit's guards pass.
	/// </summary>
	public virtual void resetState()
	{
		idling = false;
		beingHurt = false;
		foundWeapon = false;
		foundSecret = false;
		dead = false;
	}

	/// <summary>
	/// The bands are above 75%, between 50% and 75%, between 25% and 50%, and below 25% of
	/// maxHealth, all exclusive. At exactly 75%, 50% or 25% no branch runs and the previous sprite
	/// stays. Example: with maxHealth 100 and health 60, idleHurtFace is picked.
	/// </summary>
	private void idleSprites()
	{
		if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f))
		{
			// Time.time times frameRate is wrapped to the array length, then truncated. Example:
			// Time.time 3.45, frameRate 10 and four frames give 34.5 % 4 = 2.5, so frame 2.
			int testFrame = (int)(Time.time * frameRate % idleFace.Length);
			mugImage.sprite = idleFace[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
		{
			int testFrame = (int)(Time.time * frameRate % idleHurtFace.Length);
			mugImage.sprite = idleHurtFace[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
		{
			int testFrame = (int)(Time.time * frameRate % idleHurtFaceBad.Length);
			mugImage.sprite = idleHurtFaceBad[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
		{
			int testFrame = (int)(Time.time * frameRate % idleHurtFaceDying.Length);
			mugImage.sprite = idleHurtFaceDying[testFrame];
		}
	}

	/// <summary>
	/// Called every frame while faceTimer runs. It shows a static sprite only when foundWeapon is
	/// the sole event flag. The lowest band also needs health above zero, so at zero or below
	/// nothing is assigned.
	/// </summary>
	private void foundWeaponSprites()
	{
		if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f) && foundWeapon && !beingHurt
		    && !foundSecret) mugImage.sprite = weaponFace;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f) && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f) && foundWeapon && !beingHurt
		    && !foundSecret) mugImage.sprite = weaponFaceHurt;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f) && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f) && foundWeapon && !beingHurt
		    && !foundSecret) mugImage.sprite = weaponFaceHurtBad;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f) && !(SCRIPT_PLAYER_SYSTEM.health <= 0) && foundWeapon && !beingHurt
		    && !foundSecret) mugImage.sprite = weaponFaceHurtDying;
	}

	/// <summary>
	/// Same bands and frame formula as idleSprites, applied to the magic arrays.
	/// </summary>
	private void usingMagicSprites()
	{
		if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f))
		{
			int testFrame = (int)(Time.time * frameRate % magicFace.Length);
			mugImage.sprite = magicFace[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
		{
			int testFrame = (int)(Time.time * frameRate % magicFaceHurt.Length);
			mugImage.sprite = magicFaceHurt[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
		{
			int testFrame = (int)(Time.time * frameRate % magicFaceHurtBad.Length);
			mugImage.sprite = magicFaceHurtBad[testFrame];
		}
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
		{
			int testFrame = (int)(Time.time * frameRate % magicFaceHurtDying.Length);
			mugImage.sprite = magicFaceHurtDying[testFrame];
		}
	}

	/// <summary>
	/// Mirrors foundWeaponSprites for foundSecret, and requires foundWeapon to be false.
	/// </summary>
	private void foundSecretSprites()
	{
		if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f) && !foundWeapon && !beingHurt && foundSecret)
			mugImage.sprite = secretFace;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f) && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f) && !foundWeapon && !beingHurt && foundSecret)
			mugImage.sprite = secretFaceHurt;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f) && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f) && !foundWeapon && !beingHurt && foundSecret)
			mugImage.sprite = secretFaceHurtBad;
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f) && !(SCRIPT_PLAYER_SYSTEM.health <= 0) && !foundWeapon && !beingHurt && foundSecret)
			mugImage.sprite = secretFaceHurtDying;
	}

	/// <summary>
	/// One static face per band with no health floor, so the lowest band also covers zero and
	/// negative health.
	/// </summary>
	private void attackSprites()
	{
		if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)) mugImage.sprite = attackingSprites[0];
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
			mugImage.sprite = attackingSprites[1];
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
		    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
			mugImage.sprite = attackingSprites[2];
		if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f)) mugImage.sprite = attackingSprites[3];
	}

	private void deathSprites()
	{
		mugImage.sprite = deadFace;
	}

	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine for the waits to run. Setting faceTimer
	/// to 2 keeps Update from resetting to idle while the frames play. resetState clears idling so
	/// the guards pass, and it also clears dead. The guards stop drawing as soon as a pickup or
	/// Update's idle reset changes the flags.
	/// </summary>
	public virtual IEnumerator playHit(int damage)
	{
		faceTimer = 2;
		resetState();
		// resetState has just cleared beingHurt, so this branch always runs.
		if (!beingHurt)
		{
			beingHurt = true;
			// The tiers overlap. Damage below 5 also passes the below-10 test, so it shows index 3
			// for 0.3 s and then index 2 for 0.3 s. Damage 5 to 9 shows only index 2, exactly 10
			// shows nothing, and above 10 plays indices 0 to 3, 0.1 s apart.
			if (damage < 5)
			{
				// Health is read again after each wait, so if it crosses a band boundary during
				// the 0.3 s, the next band's branch also plays.
				if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[3];
					yield return new WaitForSeconds(0.3f);
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[3];
					yield return new WaitForSeconds(0.3f);
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[3];
					yield return new WaitForSeconds(0.3f);
				}
				// The lowest band excludes health at or below zero.
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= 0))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[3];
					yield return new WaitForSeconds(0.3f);
				}
			}
			if (damage < 10)
			{
				if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[2];
					yield return new WaitForSeconds(0.3f);
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[2];
					yield return new WaitForSeconds(0.3f);
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[2];
					yield return new WaitForSeconds(0.3f);
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= 0))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[2];
					yield return new WaitForSeconds(0.3f);
				}
			}
			if (damage > 10)
			{
				if (!(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[0];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[1];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[2];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFace[3];
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.75f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[0];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[1];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[2];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurt[3];
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.5f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[0];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[1];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[2];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtBad[3];
				}
				if (!(SCRIPT_PLAYER_SYSTEM.health >= SCRIPT_PLAYER_SYSTEM.maxHealth * 0.25f)
				    && !(SCRIPT_PLAYER_SYSTEM.health <= 0))
				{
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[0];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[1];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[2];
					yield return new WaitForSeconds(0.1f);
					if (beingHurt && !foundWeapon && !foundSecret && !idling) mugImage.sprite = hurtFaceHurtDying[3];
				}
			}
		}
		// Sets idling and clears the event flags, including a pickup flag set while the frames
		// played. The last hurt sprite stays until faceTimer expires and Update shows idle frames.
		setIdle();
	}

	/// <summary>
	/// Update shows deadFace every frame until playHit, a pickup or resetState clears dead.
	/// </summary>
	public virtual void playDeath()
	{
		resetState();
		dead = true;
	}

	/// <summary>
	/// Update shows the weapon face for the 2 seconds of faceTimer, then its idle reset clears
	/// foundWeapon.
	/// </summary>
	public virtual void playFoundWeapon()
	{
		resetState();
		faceTimer = 2;
		foundWeapon = true;
	}

	public virtual void playFoundSecret()
	{
		resetState();
		faceTimer = 2;
		foundSecret = true;
	}

	public virtual void Main()
	{}
}
