using System;
using UnityEngine;

/// <summary>
/// The Controls menu's key binding: while SCRIPT_MENU shows its "press a key" prompt after one of its
/// Control* buttons, the next key pressed is bound to that action in hardInput.
/// </summary>
[Serializable]
public class ControlManager : MonoBehaviour
{
	public SCRIPT_MENU menu;

	// The actions in the order of SCRIPT_MENU.selectedControl.
	public static readonly string[] actions = new string[] { "Forward", "Backward", "StrafeLeft", "StrafeRight", "RotateLeft", "RotateRight", "AlwaysRun", "Shoot", "UseMagic", "Use", "Abilities", "Spells" };

	public virtual bool IsBinding()
	{
		return menu.isChangingBind || menu.pressKeyToBind.activeSelf;
	}

	public virtual void Update()
	{
		if (!menu.pressKeyToBind.activeSelf || !Input.anyKeyDown)
			return;

		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
		{
			if (Input.GetKeyDown(key))
			{
				hardInput.SetKey(actions[menu.selectedControl], key);
				return;
			}
		}
	}
}
