/*
 * When Start runs, passes this game object to SCRIPT_BLOOD_MANAGER.addDecal.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_ADD_TO_POOL : MonoBehaviour
{
	public virtual void Start()
	{
		SCRIPT_BLOOD_MANAGER.addDecal(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
