/*
 * Shows a health bar and a localized name for the enemy the main camera is looking at, and unlocks
 * platform achievements for a few specially tagged objects. Start calls setLifebar, which reads
 * the saved preference once and, when it is off, hides the HUD before the first frame. Each Update
 * then casts a ray along the camera's forward axis and acts only on a hit with a collider that is
 * closer than MaxDistance. The hit's tag chooses the branch: enemy and boss tags try a fixed
 * sequence of enemy component types, four named tags show the HUD with an empty bar, the
 * dead-character tags send achievements, and any other tag hides the HUD. A frame with no
 * qualifying hit leaves the HUD exactly as an earlier frame set it.
 */
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;
using UnityScript.Lang;

/// <summary>
/// Holds the ray range, the HUD widgets it drives and the cached lifebar preference; all enemy data
/// is read again from the hit collider's components each frame rather than stored here.
/// </summary>
[System.Serializable]
public class SCRIPT_VO_WHEN_SPOTTED : MonoBehaviour
{
	/// <summary>
	/// Whole-unit distance of the latest ray hit, written every frame by Update through a
	/// truncating int cast.
	/// </summary>
	public int Distance;
	/// <summary>
	/// Exclusive limit in world units, compared with the truncated distance: with 17, a hit at 16.9
	/// units becomes 16 and counts, while a hit at exactly 17.0 becomes 17 and is ignored.
	/// </summary>
	public int MaxDistance = 17;
	/// <summary>
	/// Root object of the HUD, switched with SetActive; setLifebar hides it when the preference is
	/// off, and Update shows or hides it depending on what is under the crosshair.
	/// </summary>
	public GameObject enemyHUD;
	/// <summary>
	/// Health bar: maxValue comes from the target's maxHealth and value from its health; it is set
	/// to zero for dead targets and for the four named non-enemy tags.
	/// </summary>
	public Slider enemyHUDslider;
	/// <summary>
	/// Label that receives the localized name chosen from the hit object's component type and its
	/// flags.
	/// </summary>
	public Text enemyHUDtext;
	public SCRIPT_PLAYER_SYSTEM script;
	/// <summary>
	/// Set only by setLifebar; every enemy branch checks it before showing the HUD, but the four
	/// named tags in Update show the HUD whatever its value.
	/// </summary>
	public bool lifebarEnabled;

	public virtual void Start()
	{
		// Runs here so lifebarEnabled is settled before the first Update reads it.
		setLifebar();
	}

	/// <summary>
	/// Converts the stored integer into lifebarEnabled: only a stored 1 turns the bar on, and any
	/// other value turns it off. Enabling does not show the HUD; Update does that once an alive
	/// enemy whose detectedPlayer is set is under the crosshair.
	/// </summary>
	public virtual void setLifebar()
	{
		var lifebar = FileBasedPrefs.GetInt("EnemyLifebar");
		if (lifebar == 1)
		{
			lifebarEnabled = true;
		}
		else
		{
			lifebarEnabled = false;
			// Hiding at startup means the HUD begins hidden even if it is active in the scene;
			// while the flag is off, no enemy branch shows it again.
			enemyHUD.SetActive(false);
		}
	}

	/// <summary>
	/// Runs the whole lookup every frame with nothing cached: camera, ray, distance and collider
	/// test, tag test, then the component checks. In the enemy path, the first component type that
	/// is present and has detectedPlayer set handles the hit, and each field read calls
	/// GetComponent again. A new enemy type needs its own branch in this chain, placed with this
	/// order in mind.
	/// </summary>
	public virtual void Update()
	{
		// Reads Camera.main anew each frame, so the ray follows whatever camera it returns at that
		// moment.
		var Target = UnityEngine.Camera.main.transform;
		var Hit = default(RaycastHit);
		var forward = Target.forward;
		// The ray reaches 1000 units, far beyond MaxDistance; the body is empty and the return
		// value is not kept, so the checks below work from the contents of Hit alone.
		if (Physics.Raycast(Target.position, forward, out Hit, 1000))
		{
		}
		// The cast truncates toward zero: a hit 9.8 units away is stored as 9.
		Distance = (int) Hit.distance;
		// A hit must be closer than MaxDistance and must carry a collider before any tag is read;
		// requiring the collider also keeps a ray that hit nothing out of this branch.
		if ((Distance < MaxDistance) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Hit, null) && (Hit.collider != null))
		{
			// Uses Contains rather than Equals, so any tag with Enemy or Boss anywhere in it takes
			// this path, while the later tags need an exact match. If no listed component is both
			// present and has detectedPlayer set, nothing in this frame changes the HUD.
			if (Hit.collider.tag.Contains("Enemy") || Hit.collider.tag.Contains("Boss"))
			{
				// This branch sets the pattern most branches below follow. A target that is alive
				// (not dead and health above zero) while the bar is enabled shows the HUD and
				// copies its health into the slider. A target with health at or below zero hides
				// the HUD and empties the slider. An alive target while the bar is disabled leaves
				// the HUD as it was. The label is then set from the type flags whichever of these
				// happened.
				if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY)) != null) &&
					((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).detectedPlayer)
				{
					// Both dead and health are tested, so a target flagged dead whose health is
					// still 5 fails this test and also fails the health test below, and the HUD
					// keeps its previous state.
					if (lifebarEnabled && !((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).dead && !(((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).health <= 0))
					{
						enemyHUD.SetActive(true);
						// maxValue is set before value, because the slider clamps value to its
						// range; with maxHealth 100 and health 40 the bar reads 40 of 100, even if
						// the previous target had a smaller maximum.
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).health;
					}
					else if (!(((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).health > 0))
					{
						enemyHUD.SetActive(false);
						// Hiding also empties the bar, so the slider no longer holds the dead
						// target's last health.
						enemyHUDslider.value = 0;
					}
					// Flags are tested in this order and the first true one picks the text; both
					// mage flags give the same label. If no flag is true, the label keeps the text
					// from an earlier frame.
					if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).bat)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblHugeBat");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).imp)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblDemoness");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).skeletonMelee)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblKnight");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).skeletonMeleeShield)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblCrusader");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).skeletonRanged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInquisitor");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).hangman)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblHangman");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).wraithMelee)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblPhantom");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).wraithRanged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblWraith");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).spider)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSpider");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).spiderWinter)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSnowSpider");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).iceCube)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblEvilGlacier");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).floater)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblFloater");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).mage)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMage");
					}
					else if (((SCRIPT_ENEMY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY))).mageDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMage");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL)) != null) &&
				         ((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).detectedPlayer)
				{
					// Ghoul component: same visibility and slider rule as the generic enemy, with
					// one fixed label and no type flags.
					if (lifebarEnabled && !((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).dead && !(((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).health;
					}
					else if (!(((SCRIPT_ENEMY_GHOUL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblZombie");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING)) != null) &&
				         ((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).detectedPlayer)
				{
					// Same rule again with a single fixed label.
					if (lifebarEnabled && !((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).dead && !(((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).health;
					}
					else if (!(((SCRIPT_ENEMY_THING) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_THING))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblThingy");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS)) != null) &&
				         ((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).detectedPlayer)
				{
					// This boss and its final-stage component, handled by the next branch, show
					// the same label, so the name stays the same between stages while the bar
					// follows whichever component is found first.
					if (lifebarEnabled && !((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).dead && !(((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).health;
					}
					else if (!(((SCRIPT_ENEMY_MEDIEVAL_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblTheSorcerer");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE)) !=
				          null) &&
				         ((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
					          typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).detectedPlayer)
				{
					// Checked only when the earlier boss component is missing or has not detected
					// the player.
					if (lifebarEnabled && !((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
						    typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).dead &&
					    !(((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
						    typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
							typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
							typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).health;
					}
					else if (!(((SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE) Hit.collider.GetComponent(
						         typeof(SCRIPT_ENEMY_MEDIEVAL_BOSS_FINALSTAGE))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblTheSorcerer");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS)) != null) &&
				         ((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).detectedPlayer)
				{
					// Unlike most branches, this one only switches visibility inside the if/else
					// and assigns the slider after it on every frame this boss is targeted. So
					// with the bar disabled the slider still follows health while the HUD stays
					// hidden, and the zero written on hiding is replaced at once by the boss's
					// current health.
					if (lifebarEnabled && !((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).dead && !(((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).health <= 0))
					{
						enemyHUD.SetActive(true);
					}
					else if (!(((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					// Maximum before value again, so the value is clamped to this boss's range and
					// not the previous target's.
					enemyHUDslider.maxValue = ((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).maxHealth;
					enemyHUDslider.value = ((SCRIPT_ENEMY_ARCTIC_BOSS) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC_BOSS))).health;
					enemyHUDtext.text = LocalizationText.GetText("lblGreatOldOne");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL)) != null) &&
				         ((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).detectedPlayer)
				{
					// Same split as the arctic boss: visibility is decided inside the if/else, and
					// the slider values are assigned afterward in every case.
					if (lifebarEnabled && !((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).dead && !(((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).health <= 0))
					{
						enemyHUD.SetActive(true);
					}
					else if (!(((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDslider.maxValue = ((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).maxHealth;
					enemyHUDslider.value = ((SCRIPT_ENEMY_BOSS_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))).health;
					enemyHUDtext.text = LocalizationText.GetText("lblMassiveTank");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC)) != null) &&
				         ((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).detectedPlayer)
				{
					// Arctic enemy types use the standard rule; the label comes from the first
					// true flag, with separate labels for the injured and badly injured shambler
					// states.
					if (lifebarEnabled && !((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).dead && !(((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).health;
					}
					else if (!(((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					// If none of these flags is set, the label keeps whatever text an earlier
					// frame left.
					if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).looker)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblLooker");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).polarguy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMadExplorer");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).polarguyflamethrower)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMadFlamer");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).tentacle)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblEldritch");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).yeti)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblYeti");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).goo)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBlackGoo");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).shambler)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblShambler");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).shamblerDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredShambler");
					}
					else if (((SCRIPT_ENEMY_ARCTIC) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).shamblerDamagedHeavy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBadlyInjuredShambler");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT)) != null) &&
				         ((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).detectedPlayer)
				{
					// Standard rule with nine type flags checked in a fixed order; the first true
					// flag sets the label.
					if (lifebarEnabled && !((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).dead && !(((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).health;
					}
					else if (!(((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).golem)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSandGolem");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).mummy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMummy");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).mummyTough)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblToughMummy");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).bastet)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBastet");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scorpion)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblScorpion");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).anubis)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblAnubis");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scarab)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblScarab");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).priest)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblPriest");
					}
					else if (((SCRIPT_ENEMY_EGYPT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).crocman)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblCrocman");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE)) != null) &&
				         ((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).detectedPlayer)
				{
					// Tested after the arctic boss and arctic enemy components, so a collider that
					// also carries one of those is handled there and never reaches this branch.
					if (lifebarEnabled && !((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).dead && !(((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).health;
					}
					else if (!(((SCRIPT_BOSS_ARCTIC_TENTACLE) Hit.collider.GetComponent(typeof(SCRIPT_BOSS_ARCTIC_TENTACLE))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblGreatOldTentacle");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY)) != null) &&
				         ((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).detectedPlayer)
				{
					// Body and head are separate components with their own health, bar values and
					// labels, so each shows its own values when the ray hits its collider.
					if (lifebarEnabled && !((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).dead && !(((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).health;
					}
					else if (!(((SCRIPT_ENEMY_EGYPT_BOSS_BODY) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_BODY))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblTheSphinx");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD)) != null) &&
				         ((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).detectedPlayer)
				{
					// Head component: same rule, checked only when the body component is missing
					// or has not detected the player.
					if (lifebarEnabled && !((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).dead && !(((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).health;
					}
					else if (!(((SCRIPT_ENEMY_EGYPT_BOSS_HEAD) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EGYPT_BOSS_HEAD))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblTheSphinxHead");
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL)) != null) &&
				         ((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).detectedPlayer)
				{
					// Industrial enemy types use the standard rule; the damaged variants have
					// their own labels, which makes a change of flag visible in the name while the
					// bar follows health.
					if (lifebarEnabled && !((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).dead && !(((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).health;
					}
					else if (!(((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					// The first true flag in this order wins, so when a damaged flag is set
					// together with its undamaged counterpart, the undamaged label is shown.
					if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).soldier)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblGrunt");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).bladebot)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBladebot");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).grenadier)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblGrenadier");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).drone)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSecurityDrone");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).walker)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblWalker2000");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminator)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblXTerminator");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminatorDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblDamagedXTerminator");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spider)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMechSpider");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spiderDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblDamagedMechSpider");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundam)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblMechabot");
					}
					else if (((SCRIPT_ENEMY_INDUSTRIAL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundamDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblDamagedMechabot");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL)) != null) &&
				         ((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).detectedPlayer)
				{
					// Boss stages use the standard health rule; the part flags then pick the label
					// in order from the first part onward.
					if (lifebarEnabled && !((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).dead && !(((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).health;
					}
					else if (!(((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					// If no part flag is set, the label keeps whatever text an earlier frame left.
					if (((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).part1)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblLittleDemon");
					}
					else if (((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).part2)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblTurbosatan");
					}
					else if (((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).part3)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredTurbosatan");
					}
					else if (((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).part4)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblCacodevil");
					}
					else if (((SCRIPT_ENEMY_BOSS_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))).part5)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblFallenLord");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL)) != null) &&
				         ((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).detectedPlayer)
				{
					// Hell enemy types: the alive test matches the others, and the hide test also
					// takes the tape-worm flag into account.
					if (lifebarEnabled && !((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).dead && !(((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).health <= 0))
					{
						enemyHUD.SetActive(true);
						if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).tapeWorm && !((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).detectedPlayer)
						{
							enemyHUD.SetActive(false);
						}
						// Maximum before value, as in the other branches, so the slider clamps
						// health to this enemy's range.
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).health;
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).health <= 0 || ((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).tapeWorm && !((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).detectedPlayer)
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					// The first true flag wins; the tape-worm label also needs detectedPlayer, and
					// both abomination flags share one label.
					if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).eyebat)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblEyeBat");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).eater)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSoulEater");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).tapeWorm && ((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).detectedPlayer)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblTapeWorm");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).succubus)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblSuccubus");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).hellhound)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblHellhound");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).hellhoundDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredHellhound");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).fatboy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblAbomination");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).fatboyCrawling)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblAbomination");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).hellguard)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblHellKnight");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).hellguardDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredHellKnight");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).hellguardDamagedHeavy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBadlyInjuredHellKnight");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).incubus)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblIncubus");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).incubusDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredIncubus");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).incubusDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBadlyInjuredIncubus");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).cybermon)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblCybermon");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).cybermonDamaged)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblInjuredCybermon");
					}
					else if (((SCRIPT_ENEMY_HELL) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_HELL))).cybermonDamagedHeavy)
					{
						enemyHUDtext.text = LocalizationText.GetText("lblBadlyInjuredCybermon");
					}
				}
				else if ((Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT)) != null) &&
				         ((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).detectedPlayer)
				{
					// Final enemy check, standard rule with one fixed label; a hit that gets past
					// this branch changes nothing this frame.
					if (lifebarEnabled && !((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).dead && !(((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).health <= 0))
					{
						enemyHUD.SetActive(true);
						enemyHUDslider.maxValue = ((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).maxHealth;
						enemyHUDslider.value = ((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).health;
					}
					else if (!(((SCRIPT_ENEMY_EXIT) Hit.collider.GetComponent(typeof(SCRIPT_ENEMY_EXIT))).health > 0))
					{
						enemyHUD.SetActive(false);
						enemyHUDslider.value = 0;
					}
					enemyHUDtext.text = LocalizationText.GetText("lblEvilSeal");
				}
			}
			else if (Hit.collider.tag.Equals("Upgrades"))
			{
				// Shown whatever lifebarEnabled holds, with an empty bar and only a label; the
				// next three tags work the same way with their own labels.
				enemyHUD.SetActive(true);
				enemyHUDslider.value = 0;
				enemyHUDtext.text = LocalizationText.GetText("lblUpgrades");
			}
			else if (Hit.collider.tag.Equals("Stats"))
			{
				// Exact tag match, as with every tag after the enemy test.
				enemyHUD.SetActive(true);
				enemyHUDslider.value = 0;
				enemyHUDtext.text = LocalizationText.GetText("lblStats");
			}
			else if (Hit.collider.tag.Equals("Spells"))
			{
				enemyHUD.SetActive(true);
				enemyHUDslider.value = 0;
				enemyHUDtext.text = LocalizationText.GetText("lblSpells");
			}
			else if (Hit.collider.tag.Equals("Roadmap"))
			{
				enemyHUD.SetActive(true);
				enemyHUDslider.value = 0;
				enemyHUDtext.text = LocalizationText.GetText("lblRoadmap");
			}
			else if (Hit.collider.tag.Equals("DeadWang"))
			{
				// The Galaxy flag is checked first, so when both flags are on only the Galaxy
				// achievement is sent; with neither on, nothing is sent. These tags do not touch
				// the HUD, and the call is made again on every frame the object stays within
				// range.
				if (DefineChecker.Instance.GogEnabled)
				{
					// The manager instance is checked for null before it is used, so a missing
					// platform manager skips the call instead of throwing.
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findLoWang");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					// This branch runs only when the Galaxy flag is off and the Steam flag is on.
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findLoWang");
				}
			}
			else if (Hit.collider.tag.Equals("DeadSam"))
			{
				// Same platform choice as above, with this tag's own achievement id.
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findSeriousSam");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findSeriousSam");
				}
			}
			else if (Hit.collider.tag.Equals("DeadRanger"))
			{
				// Same platform choice, with this tag's own id.
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findRanger");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findRanger");
				}
			}
			else if (Hit.collider.tag.Equals("DeadDuke"))
			{
				// Same platform choice, with this tag's own id.
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findDuke");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findDuke");
				}
			}
			else if (Hit.collider.tag.Equals("DeadDoomguy"))
			{
				// Same platform choice, with this tag's own id.
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findDoomguy");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findDoomguy");
				}
			}
			else if (Hit.collider.tag.Equals("DeadCaleb"))
			{
				// Same platform choice, with this tag's own id; the branch after it handles every
				// remaining tag.
				if (DefineChecker.Instance.GogEnabled)
				{
					if (GalaxyManager.Instance != null)
						GalaxyManager.Instance.StatsAndAchievements.SetAchievement("findCaleb");
				}
				else if (DefineChecker.Instance.SteamEnabled)
				{
					if (SteamManager.Instance != null)
						SteamManager.Handler.SetAchievement("findCaleb");
				}
			}
			else
			{
				// Any in-range collider whose tag matches none of the tests above hides the HUD.
				// Frames whose hit is out of range or has no collider never reach this line, so
				// they leave the HUD as it was.
				enemyHUD.SetActive(false);
			}
		}
	}

	public virtual void Main()
	{
	}
}
