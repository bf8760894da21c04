/*
 * Holds audio, spawn-point and rubble references; its one coroutine, destroyDelay, waits three
 * seconds and then destroys the trap's GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FLOOR_TRAP : MonoBehaviour {

	public AudioSource audioSource ;

	public AudioClip audioClip ;

	public Transform spawnOrigin ;

	public GameObject rubbleObject ;


	public virtual IEnumerator destroyDelay () {
yield return new WaitForSeconds(3);
UnityEngine.Object.Destroy( gameObject) ;
}
}
