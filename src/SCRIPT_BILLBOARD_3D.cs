/*
 * Every frame, picks one of eight Idle sprites from the object's local Y rotation, so the sprite
 * shown matches the way the object faces. Each index covers a 45 degree sector centred on a
 * multiple of 45 degrees, so Idle needs at least eight entries.
 */
using UnityEngine;
using System;

[Serializable]
public class SCRIPT_BILLBOARD_3D : MonoBehaviour
{
	public Sprite[] Idle;

	public virtual void Update ()
	{
		// Sector 0 wraps around 360, so it is tested as above 337.5 or below 22.5 degrees instead
		// of as one range.
		if (gameObject.transform.localRotation.eulerAngles.y > 337.5f || gameObject.transform.localRotation.eulerAngles.y < 22.5f)
		{
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[0];
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 22.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 67.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[1];
			}
		}
		// The checks are separate ifs with open bounds. For example, a Y angle of 100 passes only
		// this one and shows Idle[2].
		if (gameObject.transform.localRotation.eulerAngles.y > 67.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 112.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[2];
			}
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 112.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 157.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[3];
			}
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 157.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 202.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[4];
			}
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 202.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 247.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[5];
			}
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 247.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 292.6f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[6];
			}
		}
		if (gameObject.transform.localRotation.eulerAngles.y > 292.5f)
		{
			if (gameObject.transform.localRotation.eulerAngles.y < 337.5f)
			{
				((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = Idle[7];
			}
		}
	}
}
