/*
 * Turns a planar direction (atX, atZ) into an angle in radians and maps rounded angles back to a
 * sample direction. The static constructor fills a lookup table by sampling a grid over [-1, 1]
 * squared. GetAt then looks up an angle rounded to two decimals in that table, so its argument
 * should come from the same range that GetAngle produces.
 */
using System;
using System.Collections.Generic;

using JetBrains.Annotations;

using UnityEngine;

public static class Angles
{
    [PublicAPI]
    public const float RadToByte = 40.76433f;

    [PublicAPI]
    public const float ByteToRad = 0.0245313f;

    [PublicAPI]
    public const float ByteToDeg = 1.4055399f;

    [PublicAPI]
    public const float HALF_OF_PI = 1.5707964f;

    [PublicAPI]
    public const float ONE_AND_HALF_OF_PI = 4.712389f;

    [PublicAPI]
    public const float PI = 3.1415927f;

    private const float MAX_AT_X = 1f;
    private const float MAX_AT_Z = 1f;
    private const float MIN_AT_X = -1f;
    private const float MIN_AT_Z = -1f;
    private const float MOVE_STEP = 0.01f;

    private static readonly Dictionary<float, Vector3> Map;

    static Angles()
    {
        Map = new Dictionary<float, Vector3>();
        InitTable();
    }

    [PublicAPI]
    public static float GetAngle(float atX, float atZ)
    {
        // The quadrant picked below sets which component feeds the cosine and what base angle is
        // added. Example: (0, -1) takes the third branch, giving cos 1, acos 0 and a result of PI.
        float vecX = 0f, vecZ = 0f, partialAngle1 = 0f, partialAngle2 = 0f;

        if (atX >= MIN_AT_X && atX < 0f && atZ >= 0f && atZ <= MAX_AT_X)
        {
            vecX = atZ;
            vecZ = atX;
            partialAngle2 = HALF_OF_PI;
        }
        else if (atX >= MIN_AT_X && atX < 0f && atZ >= MIN_AT_Z && atZ <= 0f)
        {
            vecX = atZ;
            vecZ = atX;
            partialAngle1 = HALF_OF_PI;
        }
        else if (atX >= 0f && atX <= 1f && atZ >= MIN_AT_Z && atZ <= 0f)
        {
            vecX = atX;
            vecZ = atZ;
            partialAngle1 = PI;
        }
        else if (atX >= 0f && atX <= 1f && atZ > 0f && atZ <= 1f)
        {
            vecX = atZ;
            vecZ = atX;
            partialAngle1 = ONE_AND_HALF_OF_PI;
            partialAngle2 = PI;
        }

        // A zero vector, or inputs outside [-1, 1] that match no branch, gives size 0 and a NaN
        // result, which is turned into 0 below.
        var size = Mathf.Sqrt(vecX * vecX + vecZ * vecZ);
        var cos = -vecZ / size;
        var rad = partialAngle2 + (Math.Abs(partialAngle2) > 0.0001 ? -1 : 1) * Mathf.Acos(cos) + partialAngle1;

        if (float.IsNaN(rad))
        {
            rad = 0f;
        }

        return rad;
    }

    [PublicAPI]
    public static Vector3 GetAt(float angle)
    {
        try
        {
            // A key missing from the table logs the angle and the exception, then returns the zero
            // vector.
            var result = Map[(float)Math.Round(angle, 2)];
            return result;
        }
        catch (Exception ex)
        {
            Debug.LogError(angle);
            Debug.LogException(ex);
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Only the first grid sample in loop order is kept for each rounded angle, so stored vectors
    /// have y = 0 and are not normalised.
    /// </summary>
    private static void InitTable()
    {
        for (var atX = MIN_AT_X; atX <= 1f; atX += MOVE_STEP)
        {
            for (var atZ = MIN_AT_X; atZ <= 1f; atZ += MOVE_STEP)
            {
                var key = (float)Math.Round(GetAngle(atX, atZ), 2);

                if (!Map.ContainsKey(key))
                {
                    var value = new Vector3(atX, 0f, atZ);
                    Map.Add(key, value);
                }
            }
        }

        // This entry makes an angle that rounds to 6.28 resolve to the same vector as 0.
        Map.Add(6.28f, Map[0f]);
    }

}
