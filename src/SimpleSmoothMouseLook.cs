using System;
using UnityEngine;

/// <summary>
/// First-person mouse look: the mouse turns the character body (or this object's parent) left and
/// right and this object (the camera) up and down, at the saved sensitivity, the vertical axis inverted or locked as the
/// settings saved them. Disabling the component stops the look.
/// </summary>
[Serializable]
public class SimpleSmoothMouseLook : MonoBehaviour
{
	public GameObject characterBody;
	public float clampVertical = 80;
	private bool invertMouse;
	private bool lockMouse;
	private float pitch;

	public virtual void Start()
	{
		UpdateInvertedMouse();
		UpdateLockedMouse();
	}

	public virtual void UpdateInvertedMouse()
	{
		invertMouse = FileBasedPrefs.GetInt("InvertMouse", 0) == 1;
	}

	public virtual void UpdateLockedMouse()
	{
		lockMouse = FileBasedPrefs.GetInt("LockMouse", 0) == 1;
		if (lockMouse)
			pitch = 0;
	}

	public virtual void Update()
	{
		// A sensitivity of 50 (the default) turns one degree per unit of mouse movement.
		float sensitivity = FileBasedPrefs.GetInt("Sensivity", 50) / 50f;
		float x = Input.GetAxis("Mouse X") * sensitivity;
		float y = Input.GetAxis("Mouse Y") * sensitivity;
		if (invertMouse)
			y = -y;
		if (!lockMouse)
			pitch = Mathf.Clamp(pitch - y, -clampVertical, clampVertical);

		Transform body = characterBody != null ? characterBody.transform : transform.parent;
		if (body != null)
			body.Rotate(0, x, 0);
		transform.localRotation = Quaternion.Euler(pitch, 0, 0);
	}
}
