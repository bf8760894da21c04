/*
 * Flickers a Light by stepping through preset intensities, and optionally ranges, at frameRate
 * steps per second. Each light gets a random time offset, so copies do not blink in sync.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_LIGHT_BLINKING : MonoBehaviour
{
	public SCRIPT_LIGHT_BLINKING()
	{
		frameRate = 3;
	}

	public virtual void Start()
	{
		startTime = UnityEngine.Random.Range( 0f, randomStartTime );
		// Update does nothing until this flag is set, so no frames are indexed before startTime
		// exists.
		hasStarted = true;
	}
	
	public virtual void Update()
	{
		if ( hasStarted )
		{
			// Example: time 2.5 plus offset 0.2, at rate 3, gives 8.1; modulo 4 entries gives 0.1,
			// which becomes index 0.
			int index = ((int)((Time.time + startTime) * frameRate % lights.Length));
			( ( Light )this.GetComponent( typeof( Light ) ) ).intensity = lights[index];
			if ( changesRange )
			{
				index = ((int)((Time.time + startTime) * frameRate % ranges.Length));
				( ( Light )this.GetComponent( typeof( Light ) ) ).range = ranges[index];
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
	public float[] lights;
	
	public float[] ranges;
	
	public bool changesRange;
	
	public int frameRate;
	
	public bool hasStarted;
	
	public float randomStartTime;
	
	private float startTime;
}
