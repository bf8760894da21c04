/*
 * Makes an object bob up and down in FixedUpdate. Start records its local y as the midpoint. Each
 * step sets local y to midpoint plus sin(theta) times bobbingAmount, then advances theta by
 * bobbingSpeed times the frame time and wraps it below 2π. With the defaults (speed 10, amount
 * 0.2), y swings 0.2 above and below its start, one cycle about every 0.63 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class SCRIPT_FLOATING : MonoBehaviour {

	private float timer;
	private float theta;

	public int bobbingSpeed;

	public float bobbingAmount;

	public float randomStart;
	private float midpoint;
	public SCRIPT_FLOATING () {
bobbingSpeed = 10;
bobbingAmount = 0.2f;
randomStart = 60f;
midpoint = 0.22f;
}

	public virtual void Start () {
midpoint = transform.localPosition.y;
randomStart = UnityEngine.Random.Range( 0 ,60f );
}

	public virtual void FixedUpdate () {
float waveslice = 0 * Time.deltaTime;
int flicker = 1;
int moveY = 1;
if ( Mathf.Abs(flicker) == 0 && Mathf.Abs(moveY) == 0 )
{
theta = randomStart;
}

else
{
waveslice = Mathf.Sin(theta);
theta += bobbingSpeed * Time.deltaTime;
}

// 6.2831855 is 2π; wrapping keeps theta small without changing its sine.
if ( theta > 6.2831855f )
{
theta -= 6.2831855f;
}

float translateChange ;
int speed ;
float displacementY ;
Vector3 tempTransY ;
float tempTransY2 ;
float displacementX ;
if ( waveslice != 0 )
{
translateChange = waveslice*bobbingAmount;
speed = Mathf.Abs(flicker) + Mathf.Abs(moveY);
speed = (int) Mathf.Clamp( speed,0,1 );
translateChange = speed*translateChange;
displacementY = midpoint +translateChange;
tempTransY = transform.localPosition;
tempTransY.y = (tempTransY2 = displacementY);
transform.localPosition = tempTransY;
}

else
{
displacementX = midpoint;
tempTransY = transform.localPosition;
tempTransY.y = (tempTransY2 = displacementX);
transform.localPosition = tempTransY;
}

}
}
