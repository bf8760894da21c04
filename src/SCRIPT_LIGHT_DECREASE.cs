/*
 * Fades the Light's intensity by decreaseTime per second, then destroys the GameObject. For
 * example, intensity 2 at rate 4 lasts about half a second.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_LIGHT_DECREASE : MonoBehaviour
{
	public virtual void Start()
	{
		lightIntensity = ( ( Light )this.GetComponent( typeof( Light ) ) ).intensity;
	}
	
	public virtual void Update()
	{
		// The last subtraction can go below zero; the next frame then destroys the object.
		if ( ( ( Light )this.GetComponent( typeof( Light ) ) ).intensity > 0 )
		{
			( ( Light )this.GetComponent( typeof( Light ) ) ).intensity = ( ( Light )this.GetComponent( typeof( Light ) ) ).intensity - (Time.deltaTime * decreaseTime);
			return;
		}
		Destroy( this.gameObject );
	}
	
	public virtual void Main()
	{
	}
	
	private float lightIntensity;
	
	public float decreaseTime;
}
