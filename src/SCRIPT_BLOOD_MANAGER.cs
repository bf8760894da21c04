/// <summary>
/// Spawns hit effects and keeps two capped, shared lists of spawned objects (decals and fires).
/// When something is struck, InstantiateBloodRaycast or InstantiateBloodVector reads the hit
/// collider's tag and, for enemies, which enemy component and flag it carries. From that they pick
/// a blood colour, sparks or a wall hole and instantiate the matching prefabs at the hit point. The
/// static addDecal and addFire keep their lists in first-in, first-out order, destroying the oldest
/// object when a list is full. Update keeps the decal cap in step with a UI slider and trims one
/// surplus decal per frame.
/// </summary>
[System.Serializable]
public class SCRIPT_BLOOD_MANAGER : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Generic impact prefabs. Each hit call draws one index into randomHit, and the same pick is
	/// used on the map, shield, untagged and armoured-enemy paths. The array must hold at least one
	/// entry whenever one of those paths runs, because Random.Range(0, 0) returns 0 and index 0 of
	/// an empty array throws.
	/// </summary>
	public UnityEngine.GameObject[] hitParticle;
	/// <summary>
	/// Red splat variants for the default enemy path. Each call draws a fresh index into this array
	/// and into the yellow, green and black arrays as well, even though at most one colour is used.
	/// Each array needs at least one entry whenever its colour is chosen.
	/// </summary>
	public UnityEngine.GameObject[] hitBloodRed;
	public UnityEngine.GameObject[] hitBloodYellow;
	public UnityEngine.GameObject[] hitBloodGreen;
	/// <summary>
	/// Black splat variants are picked only for the arctic goo flag. Industrial enemies use
	/// bloodBlackParticle without any entry from this array.
	/// </summary>
	public UnityEngine.GameObject[] hitBloodBlack;
	/// <summary>
	/// Extra spark prefab spawned only on the SCRIPT_ENEMY_INDUSTRIAL flag branches, together with
	/// sparkHitParticle and bloodBlackParticle.
	/// </summary>
	public UnityEngine.GameObject hitSparks;
	/// <summary>
	/// Index into hitParticle for the current hit. It is public instance state, so it keeps the
	/// last call's value and is overwritten by the next call on this component.
	/// </summary>
	public int randomHit;
	/// <summary>
	/// Transform prefabs for marks left on "Map" surfaces. The melee flag chooses between this one
	/// and bulletHole. Because Instantiate is given a Transform, the clone comes back as a
	/// Transform, which the casts below depend on.
	/// </summary>
	public UnityEngine.Transform axeHole;
	public UnityEngine.Transform bulletHole;
	/// <summary>
	/// Holds only the hole created by the most recent map hit. Each map hit replaces it, so it
	/// never refers to older holes.
	/// </summary>
	private UnityEngine.Transform tempBulletHole;
	/// <summary>
	/// Spark burst for "Map" and "Shield" hits. sparkHitParticle is the separate spark burst used
	/// when an armoured or mechanical enemy is struck.
	/// </summary>
	public UnityEngine.GameObject sparkParticle;
	public UnityEngine.GameObject sparkHitParticle;
	/// <summary>
	/// Single burst prefabs, one per blood colour. Each enemy branch spawns one of these next to a
	/// random splat variant of the same colour, or next to sparks for mechanical enemies.
	/// </summary>
	public UnityEngine.GameObject bloodParticle;
	public UnityEngine.GameObject bloodBlackParticle;
	public UnityEngine.GameObject bloodYellowParticle;
	public UnityEngine.GameObject bloodGreenParticle;
	/// <summary>
	/// Current decal cap, shared by every instance because it is static. Only Update writes it,
	/// copying the slider value. Until the first Update runs it holds the int default of 0, so
	/// addDecal then takes its eviction branch on every call.
	/// </summary>
	[System.NonSerialized]
	public static int decalPoolMaxAmount;
	/// <summary>
	/// UI slider whose value Update copies into decalPoolMaxAmount each frame. It must be assigned,
	/// because Update reads it every frame.
	/// </summary>
	public UnityEngine.UI.Slider bloodSplatsSlider;
	
	/// <summary>
	/// Static list of decal objects, oldest at index 0, shared by all instances. addDecal appends
	/// to it, while addDecal and deleteFromPool destroy and remove from the front.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array decalPool = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Static list of fire objects, oldest at index 0, capped at 50 by addFire alone. Nothing in
	/// this class trims it in Update.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array firePool = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Runs once per frame. It refreshes the decal cap from the slider and removes at most one
	/// decal when the list is over the cap.
	/// </summary>
	public virtual void  Update ()
	{
		// The float slider value is truncated toward zero by the cast. For example, 12.7 becomes a
		// cap of 12.
		decalPoolMaxAmount = (int)bloodSplatsSlider.value;
		// Only one decal is destroyed per frame. If the slider drops from 10 to 4 while ten decals
		// exist, the list shrinks by one each frame and reaches 4 after six frames.
		if (decalPool.length > decalPoolMaxAmount) {
			deleteFromPool();
		}
	}
	/// <summary>
	/// Appends a fire to the static list. Once the list holds 50, each new fire first destroys and
	/// removes the oldest one, so the count stays at 50.
	/// </summary>
	public static  void  addFire (UnityEngine.GameObject fire)
	{
		// Strict less-than: a list of 49 takes the 50th fire directly. At 50 the else branch swaps
		// the oldest fire out, so the length never goes above 50.
		if (firePool.length < 50) {
			firePool.Push(fire);
		}
		else {
			// The list stores untyped elements, so the entry is coerced to UnityEngine.Object
			// before Destroy. Destroy removes the scene object at the end of the frame, while
			// RemoveAt drops the reference at once.
			UnityEngine.Object.Destroy((UnityEngine.Object)Boo.Lang.Runtime.RuntimeServices.Coerce(firePool[0], typeof(UnityEngine.Object)));
			// Removing index 0 shifts every later entry down by one, which keeps the oldest
			// remaining fire at the front.
			firePool.RemoveAt(0);
			firePool.Push(fire);
		}
	}
	
	/// <summary>
	/// Destroys and drops the oldest decal. It reads index 0 without a length check, so it needs a
	/// non-empty list. Update calls it only when the length exceeds the cap, which holds for any
	/// cap of 0 or more.
	/// </summary>
	private  void  deleteFromPool ()
	{
		UnityEngine.Object.Destroy((UnityEngine.Object)Boo.Lang.Runtime.RuntimeServices.Coerce(decalPool[0], typeof(UnityEngine.Object)));
		decalPool.RemoveAt(0);
		return;
	}
	/// <summary>
	/// Registers a newly spawned decal under the shared cap in first-in, first-out order. When the
	/// list is full, the oldest decal is destroyed before the new one is appended.
	/// </summary>
	public static  void  addDecal (UnityEngine.GameObject decalObject)
	{
		// With a cap of 3 and two decals, the new one is simply appended. With three decals, the
		// else branch runs, destroys index 0 and appends, so the length stays 3.
		if (decalPool.length < decalPoolMaxAmount) {
			decalPool.Push(decalObject);
		}
		else {
			// This guard matters when the cap is 0. In that case the list may be empty and there
			// is nothing to evict, yet the decal is still appended below. That leaves one decal
			// over a zero cap until Update trims it on a later frame.
			if (decalPool.length > 0) {
				UnityEngine.Object.Destroy((UnityEngine.Object)Boo.Lang.Runtime.RuntimeServices.Coerce(decalPool[0], typeof(UnityEngine.Object)));
				decalPool.RemoveAt(0);
			}
			// The new decal is always appended, whichever branch ran, so the caller's object is
			// never dropped here.
			decalPool.Push(decalObject);
		}
	}
	/// <summary>
	/// Spawns effects for a raycast hit. The tag and components of the hit collider choose the
	/// prefabs, and the RaycastHit supplies position and orientation. FromToRotation(Vector3.up,
	/// normal) turns each prefab so its local up axis points out of the struck surface. The method
	/// returns nothing and does not register spawned objects in decalPool.
	/// </summary>
	public virtual void  InstantiateBloodRaycast (UnityEngine.RaycastHit pos, bool isMelee)
	{
		// The int overload of Random.Range excludes the maximum, so a four-element array yields an
		// index from 0 to 3. All five indices are drawn up front on every call, even though at
		// most one or two are used.
		randomHit = UnityEngine.Random.Range(0, hitParticle.Length);
		int particle_color_X = UnityEngine.Random.Range(0, hitBloodRed.Length);
		int particle_color_Y = UnityEngine.Random.Range(0, hitBloodYellow.Length);
		int particle_color_Z = UnityEngine.Random.Range(0, hitBloodGreen.Length);
		int particle_color_B = UnityEngine.Random.Range(0, hitBloodBlack.Length);
		// Contains is a substring test, so any tag that includes "Enemy" enters this branch. "Map"
		// and "Shield" below must match the tag exactly.
		if (((UnityEngine.Component)pos.collider).tag.Contains("Enemy")) {
			// Enemy components are tried in a fixed order: SCRIPT_ENEMY, SCRIPT_ENEMY_ARCTIC,
			// SCRIPT_ENEMY_THING, SCRIPT_ENEMY_GHOUL, SCRIPT_ENEMY_EGYPT, SCRIPT_ENEMY_INDUSTRIAL,
			// SCRIPT_ENEMY_BOSS_INDUSTRIAL, then SCRIPT_ENEMY_BOSS_HELL. The first one found
			// decides the effects, so an object carrying two of them is treated as the earlier
			// type. Each flag test fetches the component again from the collider.
			if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))) != null) {
				// Within SCRIPT_ENEMY the flags are tested in order and the first true one wins.
				// The three skeleton flags all give sparkHitParticle plus the shared random
				// impact, with no blood splat.
				if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))).skeletonMelee) {
					UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
					UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
				}
				else {
					if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))).skeletonMeleeShield) {
						UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
					}
					else {
						if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))).skeletonRanged) {
							UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						}
						else {
							// spiderWinter and floater both give the green burst plus a green
							// splat variant chosen by particle_color_Z.
							if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))).spiderWinter) {
								UnityEngine.Object.Instantiate(bloodGreenParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							}
							else {
								if (((SCRIPT_ENEMY)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY))).floater) {
									UnityEngine.Object.Instantiate(bloodGreenParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								}
								else {
									// A SCRIPT_ENEMY with none of the five flags set falls through
									// to red blood. This is the same default used for unmatched
									// flags in the other enemy types.
									UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								}
							}
						}
					}
				}
			}
			else {
				// Reached only when the collider has no SCRIPT_ENEMY. The arctic flags map goo to
				// black, looker to yellow, tentacle to green and anything else to red.
				if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))) != null) {
					if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).goo) {
						UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						UnityEngine.Object.Instantiate(hitBloodBlack[particle_color_B], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
					}
					else {
						if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).looker) {
							UnityEngine.Object.Instantiate(bloodYellowParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							UnityEngine.Object.Instantiate(hitBloodYellow[particle_color_Y], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						}
						else {
							if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).tentacle) {
								UnityEngine.Object.Instantiate(bloodGreenParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							}
							else {
								UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							}
						}
					}
				}
				else {
					// SCRIPT_ENEMY_THING and SCRIPT_ENEMY_GHOUL have no flag checks and always
					// bleed red.
					if (((SCRIPT_ENEMY_THING)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_THING))) != null) {
						UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
					}
					else {
						if (((SCRIPT_ENEMY_GHOUL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_GHOUL))) != null) {
							UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
							UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
						}
						else {
							// Egyptian flags map scarab to green, scorpion to yellow and golem to
							// sparks with the random impact, in that order. Any other combination
							// bleeds red.
							if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_EGYPT))) != null) {
								if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scarab) {
									UnityEngine.Object.Instantiate(bloodGreenParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
								}
								else {
									if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scorpion) {
										UnityEngine.Object.Instantiate(bloodYellowParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										UnityEngine.Object.Instantiate(hitBloodYellow[particle_color_Y], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									}
									else {
										if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).golem) {
											UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										}
										else {
											UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										}
									}
								}
							}
							else {
								// Every listed industrial flag gives the same trio: hit sparks, a
								// black burst and hitSparks, with no splat from the colour arrays.
								// Only an industrial enemy with none of these flags set bleeds
								// red.
								if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))) != null) {
									if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).bladebot) {
										UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									}
									else {
										if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).walker) {
											UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										}
										else {
											if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).drone) {
												UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
												UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
												UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											}
											else {
												if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spider) {
													UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
													UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
													UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
												}
												else {
													if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spiderDamaged) {
														UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
														UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
														UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
													}
													else {
														if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminator) {
															UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
															UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
															UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
														}
														else {
															if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminatorDamaged) {
																UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
															}
															else {
																if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundam) {
																	UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																	UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																	UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																}
																else {
																	if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundamDamaged) {
																		UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																		UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																		UnityEngine.Object.Instantiate(hitSparks, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																	}
																	else {
																		UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																		UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
								else {
									// The industrial boss gets sparks, a black burst and the
									// random impact. The hell boss below gets the same with a
									// green burst instead.
									if (((SCRIPT_ENEMY_BOSS_INDUSTRIAL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))) != null) {
										UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										UnityEngine.Object.Instantiate(bloodBlackParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
									}
									else {
										if (((SCRIPT_ENEMY_BOSS_HELL)((UnityEngine.Component)pos.collider).GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))) != null) {
											UnityEngine.Object.Instantiate(sparkHitParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(bloodGreenParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										}
										else {
											// An object tagged as an enemy that carries none of
											// the checked components still gets the red default.
											UnityEngine.Object.Instantiate(bloodParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
											UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else if (((UnityEngine.Component)pos.collider).tag == "Map") {
			// isMelee has an effect only on this "Map" path, where it picks the axe mark over the
			// bullet hole. Enemy, shield and other hits ignore it.
			if (isMelee) {
				// The clone is placed at the hit point and turned to face out of the surface. The
				// Transform cast relies on axeHole being a Transform, as declared.
				tempBulletHole = (UnityEngine.Transform)UnityEngine.Object.Instantiate(axeHole, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
				// The hole is parented to the transform of the struck object, so it moves with
				// that object and is destroyed along with it.
				tempBulletHole.parent = pos.transform;
				((UnityEngine.Component)tempBulletHole).transform.parent = pos.transform;
			}
			else {
				tempBulletHole = (UnityEngine.Transform)UnityEngine.Object.Instantiate(bulletHole, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
				tempBulletHole.parent = pos.transform;
				((UnityEngine.Component)tempBulletHole).transform.parent = pos.transform;
			}
			// Every map hit also spawns a spark burst and the random impact, whichever hole was
			// made.
			UnityEngine.Object.Instantiate(sparkParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
			UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
		}
		else if (((UnityEngine.Component)pos.collider).tag == "Shield") {
			// Shield hits get sparks and the random impact but leave no hole.
			UnityEngine.Object.Instantiate(sparkParticle, pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
			UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
		}
		else {
			// Any other tag gets only the random impact prefab.
			UnityEngine.Object.Instantiate(hitParticle[randomHit], pos.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, pos.normal));
		}
	}
	/// <summary>
	/// Follows the same tag and component decision tree as InstantiateBloodRaycast, with the same
	/// prefab choices per branch. It reads the tag from the collider's GameObject and takes
	/// position and rotation from the hitPos transform instead of a surface normal. The caller
	/// therefore decides how the effects are oriented.
	/// </summary>
	public virtual void  InstantiateBloodVector (UnityEngine.Collider col, UnityEngine.Transform hitPos, bool isMelee)
	{
		// The indices are drawn exactly as in the raycast version. The same non-empty rules apply
		// to each array whose branch is taken.
		randomHit = UnityEngine.Random.Range(0, hitParticle.Length);
		int particle_color_X = UnityEngine.Random.Range(0, hitBloodRed.Length);
		int particle_color_Y = UnityEngine.Random.Range(0, hitBloodYellow.Length);
		int particle_color_Z = UnityEngine.Random.Range(0, hitBloodGreen.Length);
		int particle_color_B = UnityEngine.Random.Range(0, hitBloodBlack.Length);
		// Substring match on the tag, exactly as in the raycast path. The component order and the
		// flag order inside each type match that method too.
		if (((UnityEngine.Component)col).gameObject.tag.Contains("Enemy")) {
			if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))) != null) {
				if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))).skeletonMelee) {
					UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
					UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
				}
				else {
					if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))).skeletonMeleeShield) {
						UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
						UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
					}
					else {
						if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))).skeletonRanged) {
							UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
							UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
						}
						else {
							if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))).spiderWinter) {
								UnityEngine.Object.Instantiate(bloodGreenParticle, hitPos.position, hitPos.rotation);
								UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], hitPos.position, hitPos.rotation);
							}
							else {
								if (((SCRIPT_ENEMY)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY))).floater) {
									UnityEngine.Object.Instantiate(bloodGreenParticle, hitPos.position, hitPos.rotation);
									UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], hitPos.position, hitPos.rotation);
								}
								else {
									UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
									UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
								}
							}
						}
					}
				}
			}
			else {
				// Arctic colours match the raycast path: goo black, looker yellow, tentacle green,
				// otherwise red.
				if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))) != null) {
					if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).goo) {
						UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
						UnityEngine.Object.Instantiate(hitBloodBlack[particle_color_B], hitPos.position, hitPos.rotation);
					}
					else {
						if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).looker) {
							UnityEngine.Object.Instantiate(bloodYellowParticle, hitPos.position, hitPos.rotation);
							UnityEngine.Object.Instantiate(hitBloodYellow[particle_color_Y], hitPos.position, hitPos.rotation);
						}
						else {
							if (((SCRIPT_ENEMY_ARCTIC)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_ARCTIC))).tentacle) {
								UnityEngine.Object.Instantiate(bloodGreenParticle, hitPos.position, hitPos.rotation);
								UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], hitPos.position, hitPos.rotation);
							}
							else {
								UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
								UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
							}
						}
					}
				}
				else {
					if (((SCRIPT_ENEMY_THING)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_THING))) != null) {
						UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
						UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
					}
					else {
						if (((SCRIPT_ENEMY_GHOUL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_GHOUL))) != null) {
							UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
							UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
						}
						else {
							if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))) != null) {
								if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scarab) {
									UnityEngine.Object.Instantiate(bloodGreenParticle, hitPos.position, hitPos.rotation);
									UnityEngine.Object.Instantiate(hitBloodGreen[particle_color_Z], hitPos.position, hitPos.rotation);
								}
								else {
									if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).scorpion) {
										UnityEngine.Object.Instantiate(bloodYellowParticle, hitPos.position, hitPos.rotation);
										UnityEngine.Object.Instantiate(hitBloodYellow[particle_color_Y], hitPos.position, hitPos.rotation);
									}
									else {
										if (((SCRIPT_ENEMY_EGYPT)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_EGYPT))).golem) {
											UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
										}
										else {
											UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
										}
									}
								}
							}
							else {
								// The industrial flags again share the spark, black-burst and
								// hitSparks trio. Only an industrial enemy with none of them set
								// falls back to red.
								if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))) != null) {
									if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).bladebot) {
										UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
										UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
										UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
									}
									else {
										if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).walker) {
											UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
										}
										else {
											if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).drone) {
												UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
												UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
												UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
											}
											else {
												if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spider) {
													UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
													UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
													UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
												}
												else {
													if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).spiderDamaged) {
														UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
														UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
														UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
													}
													else {
														if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminator) {
															UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
															UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
															UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
														}
														else {
															if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).terminatorDamaged) {
																UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
																UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
																UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
															}
															else {
																if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundam) {
																	UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
																	UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
																	UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
																}
																else {
																	if (((SCRIPT_ENEMY_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_INDUSTRIAL))).gundamDamaged) {
																		UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
																		UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
																		UnityEngine.Object.Instantiate(hitSparks, hitPos.position, hitPos.rotation);
																	}
																	else {
																		UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
																		UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
								else {
									// Boss handling matches the raycast path: the industrial boss
									// gets a black burst, the hell boss a green one, and both get
									// hit sparks and the random impact.
									if (((SCRIPT_ENEMY_BOSS_INDUSTRIAL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_BOSS_INDUSTRIAL))) != null) {
										UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
										UnityEngine.Object.Instantiate(bloodBlackParticle, hitPos.position, hitPos.rotation);
										UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
									}
									else {
										if (((SCRIPT_ENEMY_BOSS_HELL)((UnityEngine.Component)col).gameObject.GetComponent(typeof(SCRIPT_ENEMY_BOSS_HELL))) != null) {
											UnityEngine.Object.Instantiate(sparkHitParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(bloodGreenParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
										}
										else {
											UnityEngine.Object.Instantiate(bloodParticle, hitPos.position, hitPos.rotation);
											UnityEngine.Object.Instantiate(hitBloodRed[particle_color_X], hitPos.position, hitPos.rotation);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else if (((UnityEngine.Component)col).gameObject.tag == "Map") {
			// isMelee again matters only for "Map" hits here, where it chooses the axe mark over
			// the bullet hole.
			if (isMelee) {
				tempBulletHole = (UnityEngine.Transform)UnityEngine.Object.Instantiate(axeHole, hitPos.position, hitPos.rotation);
				// The hole is parented to hitPos itself, not to the collider's object as in the
				// raycast version. The hole follows hitPos and is destroyed with it.
				tempBulletHole.parent = hitPos;
				((UnityEngine.Component)tempBulletHole).transform.parent = hitPos;
			}
			else {
				tempBulletHole = (UnityEngine.Transform)UnityEngine.Object.Instantiate(bulletHole, hitPos.position, hitPos.rotation);
				tempBulletHole.parent = hitPos;
				((UnityEngine.Component)tempBulletHole).transform.parent = hitPos;
			}
			// As on the raycast path, sparks and the random impact accompany every map hole.
			UnityEngine.Object.Instantiate(sparkParticle, hitPos.position, hitPos.rotation);
			UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
		}
		else if (((UnityEngine.Component)col).gameObject.tag == "Shield") {
			// Shield hits leave no hole, only sparks and the random impact.
			UnityEngine.Object.Instantiate(sparkParticle, hitPos.position, hitPos.rotation);
			UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
		}
		else {
			// Tags that are not enemy, "Map" or "Shield" get just the random impact at hitPos.
			UnityEngine.Object.Instantiate(hitParticle[randomHit], hitPos.position, hitPos.rotation);
		}
	}
	public virtual void  Main ()
	{
	}
}
