/*
 * When an object tagged Player enters this trigger, sends it the Intermission message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_EXIT : MonoBehaviour {

	public virtual void OnTriggerEnter ( Collider col  ) {

if ( col.gameObject.tag == "Player" )
{
col.SendMessage("Intermission");
}

}
}
