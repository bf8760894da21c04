/*
 * Life pickup: the first Player-tagged collider to enter the trigger receives ApplyLife with
 * lifeValue, then the pickup destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_ADD_LIFE : MonoBehaviour
{
	public int lifeValue;

	/// <summary>
	/// Stops a second grant when more trigger events arrive before the delayed Destroy takes
	/// effect.
	/// </summary>
	private bool done;

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			SCRIPT_PLAYER_SYSTEM SCRIPT_PLAYER_SYSTEM = (SCRIPT_PLAYER_SYSTEM) col.gameObject.GetComponent(typeof(SCRIPT_PLAYER_SYSTEM));
			if (!done)
			{
				done = true;
				col.SendMessage("ApplyLife", lifeValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}

}
