/*
 * Upgrade-point pickup: the first Player-tagged collider to enter the trigger receives
 * ApplyUPAdditional with upValue, then the pickup destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_ADD_UPGRADEPOINT : MonoBehaviour
{
	public int upValue;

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
				col.SendMessage("ApplyUPAdditional", upValue, SendMessageOptions.DontRequireReceiver);
				Destroy(base.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
