using System;
using UnityEngine;

[Serializable]
public class SCRIPT_HUB_UPGRADES : MonoBehaviour
{
	/// <summary>
	/// Runs every physics step while the player stands inside; Update then opens the window on Use
	/// from anywhere in the trigger.
	/// </summary>
	public virtual void OnTriggerStay( Collider col  )
	{
		if ( col.gameObject.tag == "Player" )
		{
			playerInside = true;
		}
	}
	
	public virtual void Update()
	{
		if ( playerInside && hardInput.GetKeyDown("Use") )
		{
			upgradesWindow.SetActive( true );
		}
	}
	
	/// <summary>
	/// Any collider leaving closes the window, not only the player.
	/// </summary>
	public virtual void OnTriggerExit( Collider col  )
	{
		if ( col.gameObject.tag == "Player" )
		{
			playerInside = false;
		}
		upgradesWindow.SetActive( false );
	}
	
	public virtual void Main()
	{
	}
	
	public GameObject upgradesWindow;
	
	private bool playerInside;
}
