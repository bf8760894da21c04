/*
 * Cycles the renderer's material main texture through sprites at frameRate frames per second.
 * Awake falls back to this object's Renderer when none is assigned.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SCRIPT_ANIMATED_MATERIAL : MonoBehaviour
{
	public Texture[] sprites;

	public float frameRate;

	public Renderer render;

	public SCRIPT_ANIMATED_MATERIAL()
	{
		frameRate = 4f;
	}

	public virtual void Awake()
	{
		if ((UnityEngine.Object) render == null)
		{
			render = (Renderer) GetComponent(typeof(Renderer));
		}
	}

	public virtual void Update()
	{
		// Example: at time 2.6 and a rate of 4, the index is 10, which with 4 textures is frame 2.
		int frame = (int) (Time.time * frameRate) % sprites.Length;
		render.material.mainTexture = sprites[frame];
	}

	public virtual void Main()
	{
	}
}
