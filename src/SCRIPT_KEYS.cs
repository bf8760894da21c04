/*
 * A pickup key: when the player enters its trigger, it sends a message for each colour flag that
 * is set, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_KEYS : MonoBehaviour
{
	public virtual void OnTriggerEnter( Collider col  )
	{
		if ( col.gameObject.tag == "Player" )
		{
			if ( isBlueKey )
			{
				// More than one flag can be set, and then each message is sent.
				// DontRequireReceiver means a player without the handler gets no error.
				col.SendMessage("PickedUpBlueKey", SendMessageOptions.DontRequireReceiver);
			}
			if ( isRedKey )
			{
				col.SendMessage("PickedUpRedKey", SendMessageOptions.DontRequireReceiver);
			}
			if ( isYellowKey )
			{
				col.SendMessage("PickedUpYellowKey", SendMessageOptions.DontRequireReceiver);
			}
			Destroy( gameObject );
		}
	}
	
	public virtual void Main()
	{
	}
	
	public bool isBlueKey;
	
	public bool isRedKey;
	
	public bool isYellowKey;
}
