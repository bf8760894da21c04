/*
 * Spawns one randomly chosen splat prefab at this object's position and rotation the first time
 * its particles hit something tagged Map or Snow.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_GORE_PAINT : MonoBehaviour	
{
	public virtual void OnParticleCollision( GameObject other  )
	{
		if ( (other.tag == "Map") || (other.tag == "Snow") )
		{
			this.HitParticle();
		}
	}
	
	public virtual void HitParticle()
	{
		timesHit++;
        // timesHit keeps counting on later hits, so only hit number 1 spawns. The integer
        // Random.Range excludes its upper bound, so any index of splat can be chosen.
        if (timesHit == 1)
        	GameObject.Instantiate( splat[ UnityEngine.Random.Range(0, splat.Length) ], transform.position, transform.rotation );
	}
	
	public virtual void Main()
	{
	}
	
	public GameObject[] splat;
	
	public int timesHit;
}
