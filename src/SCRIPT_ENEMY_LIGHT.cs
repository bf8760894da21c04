/*
 * Removes this component's GameObject once a linked enemy script reports dead: each frame, Update
 * checks all five references in turn and skips any left unassigned.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SCRIPT_ENEMY_LIGHT : MonoBehaviour
{
	public SCRIPT_ENEMY scriptMedieval;
	public SCRIPT_ENEMY_ARCTIC scriptArctic;
	public SCRIPT_ENEMY_EGYPT scriptEgypt;
	public SCRIPT_ENEMY_INDUSTRIAL scriptIndustrial;
	public SCRIPT_ENEMY_EXIT scriptExit;
	public virtual void Update()
	{
		// Unity defers Destroy until the end of the frame, so several dead enemies in one frame
		// just repeat the call on the same object.
		if (scriptMedieval != null && scriptMedieval.dead)
		{
			Object.Destroy(gameObject);
		}
		if (scriptArctic != null && scriptArctic.dead)
		{
			Object.Destroy(gameObject);
		}
		if (scriptEgypt != null && scriptEgypt.dead)
		{
			Object.Destroy(gameObject);
		}
		if (scriptIndustrial != null && scriptIndustrial.dead)
		{
			Object.Destroy(gameObject);
		}
		if (scriptExit != null && scriptExit.dead)
		{
			Object.Destroy(gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
