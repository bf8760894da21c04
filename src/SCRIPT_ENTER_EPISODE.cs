/*
 * When an object tagged Player enters this trigger, loads the scene named in level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_ENTER_EPISODE : MonoBehaviour {

	public string level;

	public virtual void OnTriggerEnter ( Collider col  ) {

if ( col.gameObject.tag == "Player" )
{
Application.LoadLevel ( level );
}

}
}
