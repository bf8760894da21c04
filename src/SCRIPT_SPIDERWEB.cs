/*
 * On trigger contact with a Player-tagged collider, sends ApplySpiderWeb to it and destroys this
 * web.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SPIDERWEB : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			col.SendMessage("ApplySpiderWeb", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
