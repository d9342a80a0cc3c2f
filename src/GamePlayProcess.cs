/*
 * Static helpers: angle mirroring, intersection of two circles, and a connectivity check that
 * reports its result through a callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GamePlayProcess
{
	/// <summary>
	/// Mirrors an angle in radians across the vertical axis. π/4 becomes 3π/4, -π/4 becomes -3π/4,
	/// and 0 becomes -π.
	/// </summary>
	public static float CaculateAngle(float angle) {
		if (angle > 0) {
			return Mathf.PI - angle;
		} else {
			return -(Mathf.PI + angle);
		}
	}

	public static Vector2 FindCircleIntersection(float x0, float y0, float r0, float x1, float y1, float r1, bool isDirRight)
	{
		float a, b, c, d, x2, y2;
		b = (x1 - x0);
		c = (y1 - y0);
		d = Mathf.Sqrt(b * b + c * c);

		// a is the distance from the first center to the chord midpoint, and w is the half-chord
		// length. When the circles do not meet, w is 0 and both results collapse to one point on
		// the line between the centers.
		a = ((r0 * r0) - (r1 * r1) + (d * d)) / (2 * d);

		float w;
		if ((r0*r0) > (a*a))
		{
			w = Mathf.Sqrt((r0*r0) - (a*a));
		}
		else
		{
			w = 0;
		}


		x2 = x0 + b * (a/d);
		y2 = y0 + c * (a/d);

		float x3, y3, x4, y4;
		x3 = -c * (w/d);
		y3 = b * (w/d);

		x4 = x2 + x3;
		y4 = y2 + y3;

		float x5, y5;
		x5 = x2 - x3;
		y5 = y2 - y3;
		if (isDirRight) {
			return new Vector2(x5, y5);
		}
		return new Vector2(x4, y4);
	}
    
    /// <summary>
    /// The callback receives false if the web request reports an error, and true otherwise.
    /// </summary>
    public static IEnumerator CheckInternetConnection(System.Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null) {
            action(false);
        }
        else
        {
            action(true);
        }
    }
}
