/*
 * Reduces a width and height to a ratio pair. It looks for the smallest whole multiplier n at
 * which width/height times n, rounded to two decimals, equals an integer, and returns that product
 * and n. The four overloads run the same search on int or Vector2 input, and the debug ones also
 * log the result.
 */
using System;
using UnityEngine;

public static class CalcAspectRatio
{
    public static Vector2 GetAspectRatio(int x, int y)
    {
        float fX = x;
        float fY = y;

        float ratio = fX / fY;
        int n = 0;
         
        // Worked example for 1920x1080: the ratio is 1.777..., n from 1 to 8 gives 1.78, 3.56 …
        // 14.22, and n = 9 gives 16.00, so the result is (16, 9).
        while (true)
        {
            n++;
            if (Math.Round(ratio * n, 2) == (Mathf.RoundToInt(ratio * n)))
            {
                break;
            }
        }
 
        return new Vector2((float)Math.Round(ratio*n, 2), n);
    }

    public static Vector2 GetAspectRatio(Vector2 xy)
    {
        float ratio = xy.x/xy.y;
        int n = 0;
         
        while (true)
        {
            n++;
            if (Math.Round(ratio * n, 2) == (Mathf.RoundToInt(ratio * n)))
            {
                break;
            }
        }
 
        return new Vector2((float)Math.Round(ratio*n, 2), n);
    }

    public static Vector2 GetAspectRatio(int x, int y, bool debug)
    {
        float fX = x;
        float fY = y;

        float ratio = fX / fY;
        int n = 0;
         
        while (true)
        {
            n++;
            if (Math.Round(ratio * n, 2) == (Mathf.RoundToInt(ratio * n)))
            {
                break;
            }
        }

		// The logged value is the unrounded ratio*n, which can show float noise that the returned
		// vector rounds away.
		if (debug) Debug.Log("Aspect ratio is " + (ratio * n) + ":" + n + " (Resolution: " + x + "x" + y + ")");

        return new Vector2((float)Math.Round(ratio*n, 2), n);
    }

    public static Vector2 GetAspectRatio(Vector2 xy, bool debug)
    {
        float ratio = xy.x/xy.y;
        int n = 0;
         
        while (true)
        {
            n++;
            if (Math.Round(ratio * n, 2) == (Mathf.RoundToInt(ratio * n)))
            {
                break;
            }
        }

		if (debug) Debug.Log("Aspect ratio is " + (ratio * n) + ":" + n + " (Resolution: " + xy.x + "x" + xy.y + ")");

        return new Vector2((float)Math.Round(ratio*n, 2), n);
    }
}
