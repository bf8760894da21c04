/*
 * Moves the object each frame toward height 1.5 at 2 units per second, keeping x and z, until it
 * reaches that height.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_ITEM_PHYSICS : MonoBehaviour
{
	public virtual void Update()
	{
		if ( !( alreadyDone ) )
		{
			transform.position = Vector3.MoveTowards( transform.position, new Vector3(transform.position.x, 1.5f, transform.position.z), 2 * Time.deltaTime );
		}
		// MoveTowards returns the target exactly once it is within the step, so this exact
		// comparison does become true.
		if ( transform.position.y == 1.5f )
		{
			alreadyDone = true;
		}
	}
	
	public virtual void Main()
	{
	}
	
	public bool alreadyDone;
}
