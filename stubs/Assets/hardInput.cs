// Stand-in for the asset-store input plug-in hardInput: named actions bound to keys, read from the
// engine's Input (UnityEngine.Input.GetKey/GetKeyDown/GetKeyUp with a KeyCode). Bindings are static and
// last for the run; ResetAll puts every action back on its default key. No game controller is handled,
// so AnyKeyCONTROLLER() is always KeyController.NULL.
//
// Default keys (every action name the scripts ask for):
//   Forward              W
//   Backward             S
//   StrafeLeft           A
//   StrafeRight          D
//   AlwaysRun            LeftShift
//   Shoot                Mouse0 (left mouse button)
//   UseMagic             Mouse1 (right mouse button)
//   Use                  E
//   NextWeapon           RightBracket
//   PreviousWeapon       LeftBracket
//   WeaponDagger         Alpha1
//   WeaponAxe            Alpha2
//   WeaponWand           Alpha3
//   WeaponPistol         Alpha4
//   WeaponShotgun        Alpha5
//   WeaponSSG            Alpha6
//   WeaponSMG            Alpha7
//   WeaponMinigun        Alpha8
//   WeaponDynamite       Alpha9
//   WeaponRocketLauncher Alpha0
//   WeaponCrossbow       Z
//   WeaponFlamethrower   X
//   WeaponLaserRifle     C
//   WeaponChainReactor   V
//
// GetKey gives 1 while the bound key is held, else 0; GetAxis(positive, negative) gives 1, -1 or 0 from
// the two actions held. Sensitivity(action, value) is recorded (GetSensitivity) but does not scale the
// axis: the scripts pass their move inertia (5) to it, and the axis stays a plain -1/0/1.
// An unknown action name reads as not pressed (0 / false); SetKey with a new name adds that action.
using System.Collections.Generic;
using UnityEngine;

public enum KeyController
{
	NULL = 0
}

public static class hardInput
{
	static readonly Dictionary<string, KeyCode> defaults = new Dictionary<string, KeyCode>
	{
		{ "Forward", KeyCode.W },
		{ "Backward", KeyCode.S },
		{ "StrafeLeft", KeyCode.A },
		{ "StrafeRight", KeyCode.D },
		{ "AlwaysRun", KeyCode.LeftShift },
		{ "Shoot", KeyCode.Mouse0 },
		{ "UseMagic", KeyCode.Mouse1 },
		{ "Use", KeyCode.E },
		{ "NextWeapon", KeyCode.RightBracket },
		{ "PreviousWeapon", KeyCode.LeftBracket },
		{ "WeaponDagger", KeyCode.Alpha1 },
		{ "WeaponAxe", KeyCode.Alpha2 },
		{ "WeaponWand", KeyCode.Alpha3 },
		{ "WeaponPistol", KeyCode.Alpha4 },
		{ "WeaponShotgun", KeyCode.Alpha5 },
		{ "WeaponSSG", KeyCode.Alpha6 },
		{ "WeaponSMG", KeyCode.Alpha7 },
		{ "WeaponMinigun", KeyCode.Alpha8 },
		{ "WeaponDynamite", KeyCode.Alpha9 },
		{ "WeaponRocketLauncher", KeyCode.Alpha0 },
		{ "WeaponCrossbow", KeyCode.Z },
		{ "WeaponFlamethrower", KeyCode.X },
		{ "WeaponLaserRifle", KeyCode.C },
		{ "WeaponChainReactor", KeyCode.V },
	};

	static readonly Dictionary<string, KeyCode> bindings = new Dictionary<string, KeyCode>(defaults);
	static readonly Dictionary<string, float> sensitivities = new Dictionary<string, float>();

	static KeyCode Bound(string keyName)
	{
		KeyCode key;
		if (keyName == null || !bindings.TryGetValue(keyName, out key))
			return KeyCode.None;
		return key;
	}

	/// <summary>1 while the action's key is held, else 0.</summary>
	public static float GetKey(string keyName)
	{
		KeyCode key = Bound(keyName);
		return key != KeyCode.None && Input.GetKey(key) ? 1f : 0f;
	}

	/// <summary>True on the frame the action's key went down.</summary>
	public static bool GetKeyDown(string keyName)
	{
		KeyCode key = Bound(keyName);
		return key != KeyCode.None && Input.GetKeyDown(key);
	}

	/// <summary>True on the frame the action's key was released.</summary>
	public static bool GetKeyUp(string keyName)
	{
		KeyCode key = Bound(keyName);
		return key != KeyCode.None && Input.GetKeyUp(key);
	}

	/// <summary>1 if only the positive action is held, -1 if only the negative one, else 0.</summary>
	public static float GetAxis(string positiveKeyName, string negativeKeyName)
	{
		return GetKey(positiveKeyName) - GetKey(negativeKeyName);
	}

	/// <summary>Records the sensitivity of an action (kept, not applied to the axis).</summary>
	public static void Sensitivity(string keyName, float value)
	{
		if (keyName != null)
			sensitivities[keyName] = value;
	}

	/// <summary>The sensitivity last given to an action, or 1.</summary>
	public static float GetSensitivity(string keyName)
	{
		float value;
		return keyName != null && sensitivities.TryGetValue(keyName, out value) ? value : 1f;
	}

	/// <summary>Binds every action back to its default key and forgets recorded sensitivities.</summary>
	public static void ResetAll()
	{
		bindings.Clear();
		foreach (KeyValuePair<string, KeyCode> kv in defaults)
			bindings[kv.Key] = kv.Value;
		sensitivities.Clear();
	}

	/// <summary>Binds an action to a key (the call the game's ControlManager makes).</summary>
	public static void SetKey(string keyName, KeyCode key)
	{
		if (keyName != null)
			bindings[keyName] = key;
	}

	/// <summary>The key an action is bound to, or KeyCode.None for an unknown action.</summary>
	public static KeyCode GetKeyCode(string keyName)
	{
		return Bound(keyName);
	}

	/// <summary>No controller is handled here: always KeyController.NULL.</summary>
	public static KeyController AnyKeyCONTROLLER()
	{
		return KeyController.NULL;
	}
}
