/*
 * Scrolls a material's main texture by adding speedX and speedY per second to offsetX and offsetY.
 * Awake zeroes the material offset but not these fields, so nonzero starting fields take effect on
 * the first Update.
 */
using System;
using UnityEngine.UI;

using UnityEngine;

[Serializable]
public class SCRIPT_UI_MOVING : MonoBehaviour
{
    public float speedX;
	public float speedY;
	public float offsetX;
	public float offsetY;
    public Material material;
	
	public virtual void Awake()
	{
		material.mainTextureOffset = new Vector2(0, 0);
	}
	
	public virtual void Update()
	{
		offsetX += speedX * Time.deltaTime;
		offsetY += speedY * Time.deltaTime;
		material.mainTextureOffset = new Vector2(offsetX, offsetY);
	}
}
