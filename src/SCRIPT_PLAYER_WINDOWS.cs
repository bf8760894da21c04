/*
 * Attaches a MonoBehaviour whose constructor, Start and Update all have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_PLAYER_WINDOWS : MonoBehaviour {

	//nothing at all required
	public SCRIPT_PLAYER_WINDOWS() {
	}
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
}
