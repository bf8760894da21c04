/*
 * Moves any object tagged Player that enters this trigger to teleportDestination's position, first
 * asking it to play a teleport sound; its rotation is unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_TELEPORT : MonoBehaviour
{
    public Transform teleportDestination;

    public virtual void OnTriggerEnter( Collider col )
    {
        if(col.gameObject.tag == "Player")
        {
            col.SendMessage("TeleportSound", SendMessageOptions.DontRequireReceiver);
            col.transform.position = teleportDestination.position;
        }
    }
}
