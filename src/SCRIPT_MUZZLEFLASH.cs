/*
 * Makes a Light on the same object flash and fade. PlayMuzzle restores the intensity captured in
 * Awake, and Update lowers it by fadeSpeed per second until it reaches zero, then disables the
 * light.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;
using Array = System.Array;

[Serializable]
public class SCRIPT_MUZZLEFLASH : MonoBehaviour
{

	private float lightIntensity;
	public float fadeSpeed;
	public bool playOnAwake;

	public SCRIPT_MUZZLEFLASH()
	{
		// Intensity units removed per second, so an intensity of 7 fades out in 0.2 s.
		fadeSpeed = 35f;
	}

	public virtual void Awake()
	{
		lightIntensity = ((Light)GetComponent(typeof(Light))).intensity;
		if (playOnAwake)
			PlayMuzzle();
	}

	public virtual void Update()
	{
		if (!(((Light)GetComponent(typeof(Light))).intensity <= 0))
			((Light)GetComponent(typeof(Light))).intensity = ((Light)GetComponent(typeof(Light))).intensity - Time.deltaTime * fadeSpeed;
		else
			((Light)GetComponent(typeof(Light))).enabled = false;
	}

	public virtual void PlayMuzzle()
	{
		((Light)GetComponent(typeof(Light))).enabled = true;
		((Light)GetComponent(typeof(Light))).intensity = lightIntensity;
	}

	public virtual void ResetMuzzle()
	{
		((Light)GetComponent(typeof(Light))).enabled = false;
	}

	public virtual void Main()
	{}
}
