/*
 * Floors toward negative infinity: -1.5 casts to -1, then steps down to -2.
 */
using UnityEngine;

static class MathUtils
{
	public static int FastFloor(this float x)
	{
		var xi = (int)x;
		return x < xi ? xi - 1 : xi;
	}
}
