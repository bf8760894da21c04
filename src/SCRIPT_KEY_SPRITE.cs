/*
 * At start, swaps in antarcticBaseSprite only when the active scene's name contains ABANDONEDBASE
 * or ARCTICLABS. Otherwise the sprite already assigned stays.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class SCRIPT_KEY_SPRITE : MonoBehaviour
{
	public virtual void Start()
	{
		if ( !SceneManager.GetActiveScene().name.Contains("ABANDONEDBASE") && !SceneManager.GetActiveScene().name.Contains("ARCTICLABS") )
		{
			return;
		}
		( ( SpriteRenderer )this.GetComponent( typeof( SpriteRenderer ) ) ).sprite = antarcticBaseSprite;
	}
	
	public virtual void Main()
	{
	}
	
	public Sprite antarcticBaseSprite;
}
