/*
 * Each frame, fires the muzzle flash on this GameObject while the watched renderer shows one of
 * two fixed mummy frames or the configured spriteName.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_LIGHT_ACTIVE_ON_SPRITE : MonoBehaviour
{
	public virtual void Awake()
	{
		muzzle = ( ( SCRIPT_MUZZLEFLASH )this.gameObject.GetComponent( typeof( SCRIPT_MUZZLEFLASH ) ) );
	}
	
	public virtual void Update()
	{
		if ( ( spriteRenderer.sprite.name == "great_mummy_attack0013" ) || ( spriteRenderer.sprite.name == "great_mummy_attack0020" ) || ( spriteRenderer.sprite.name == spriteName ) )
		{
			// This runs on every frame the matching sprite stays visible, so it can play
			// repeatedly.
			muzzle.PlayMuzzle();
		}
	}
	
	public virtual void Main()
	{
	}
	
	public SpriteRenderer spriteRenderer;
	
	public string spriteName;
	
	private SCRIPT_MUZZLEFLASH muzzle;
}
