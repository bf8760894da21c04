/*
 * Animates the staff's material while the staff upgrade level is 1. It picks a texture sequence
 * from the wand's lightDamage and cycles it at frameRate frames per second. At any other upgrade
 * level it shows the static texture.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_LIGHTNING_MATERIAL : MonoBehaviour
{
	public SCRIPT_LIGHTNING_MATERIAL()
	{
		frameRate = 4;
	}

	public virtual void Awake()
	{
		if ( render == null )
		{
			render = ( ( Renderer )this.GetComponent( typeof( Renderer ) ) );
		}
	}
	
	public virtual void Update()
	{
		// Every call first checks the upgrade manager, so the Inspector must assign both
		// upgradesManager and wandScript.
		if ( upgradesManager.getStaffUpgrade() == 1 )
		{
			// Values from 0.15 through 0.25 match no branch, so the last texture set stays.
			if ( wandScript.lightDamage < 0.15f )
			{
				// Example: time 2.6 at rate 4 gives 10.4; modulo 3 frames gives 1.4, truncated to
				// index 1.
				int index = ((int)(Time.time * frameRate % spritesLight.Length));
				render.material.mainTexture = spritesLight[index];
			}
			if ( ( wandScript.lightDamage > 0.25f ) && ( wandScript.lightDamage <= 0.4f ) )
			{
				int index = ((int)(Time.time * frameRate % spritesMedium.Length));
				render.material.mainTexture = spritesMedium[index];
			}
			if ( wandScript.lightDamage > 0.4f )
			{
				int index = ((int)(Time.time * frameRate % spritesHeavy.Length));
				render.material.mainTexture = spritesHeavy[index];
			}
			return;
		}
		render.material.mainTexture = spriteNormal;
	}
	
	public virtual void Main()
	{
	}
	
	public Texture[] spritesLight;
	
	public Texture[] spritesMedium;
	
	public Texture[] spritesHeavy;
	
	public Texture spriteNormal;
	
	public SCRIPT_WEAPON_WAND wandScript;
	
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	
	public float frameRate;
	
	public Renderer render;
}
