/*
 * Destroys its own object explosionTime seconds after Start runs; the default is 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_EXPLOSION : MonoBehaviour {

	public int explosionTime;
	public SCRIPT_EXPLOSION () {
explosionTime = 3 ;
}

	public virtual IEnumerator Start () {
yield return new WaitForSeconds(explosionTime);
UnityEngine.Object.Destroy(gameObject);
}
}
