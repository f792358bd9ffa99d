/*
 * Per-axis tolerance comparison of vectors, squared distance, and the point on a segment where one
 * coordinate reaches a given value. The GetIntermediateWith methods treat obj and vec as the ends
 * of a segment. They find the fraction along it at which the chosen axis equals the target and
 * return that point only if it lies between the ends.
 */
using UnityEngine;

public static class Vector3Extension
{
    /// <summary>
    /// Fixed per-axis tolerance for EqualTo: each component must differ by less than 0.1.
    /// </summary>
    private const float Epsilon = 0.1f;

    /// <summary>
    /// Below this squared extent along the chosen axis, the segment counts as parallel to the
    /// target plane and null is returned, which avoids dividing by a near-zero value.
    /// </summary>
    private const float MinSquaredProjection = 1e-07f;

    public static bool EqualTo(this Vector3 obj, Vector3 other)
    {
        // Compares component by component, not by distance: (0,0,0) and (0.09,0.09,0.09) count as
        // equal though they are about 0.156 apart.
        return Mathf.Abs(obj.x - other.x) < Epsilon && Mathf.Abs(obj.y - other.y) < Epsilon && Mathf.Abs(obj.z - other.z) < Epsilon;
    }

    public static bool EqualToWithPrecision(this Vector3 obj, Vector3 other, float precision)
    {
        return Mathf.Abs(obj.x - other.x) < precision && Mathf.Abs(obj.y - other.y) < precision && Mathf.Abs(obj.z - other.z) < precision;
    }

    public static Vector3? GetIntermediateWithXValue(this Vector3 obj, Vector3 vec, float x)
    {
        float xProj = vec.x - obj.x;
        float yProj = vec.y - obj.y;
        float zProj = vec.z - obj.z;

        if (xProj * xProj < MinSquaredProjection)
        {
            return null;
        }

        // Example: from (0,0,0) to (4,2,0) with x = 1, mul is 0.25, giving (1, 0.5, 0); with x =
        // 5, mul is 1.25 and the result is null.
        float mul = (x - obj.x) / xProj;

        return mul >= 0f && mul <= 1f
            ? new Vector3(obj.x + xProj * mul, obj.y + yProj * mul, obj.z + zProj * mul)
            : (Vector3?)null;
    }

    public static Vector3? GetIntermediateWithYValue(this Vector3 obj, Vector3 vec, float y)
    {
        float xProj = vec.x - obj.x;
        float yProj = vec.y - obj.y;
        float zProj = vec.z - obj.z;

        if (yProj * yProj < MinSquaredProjection)
        {
            return null;
        }

        float mul = (y - obj.y) / yProj;

        return mul >= 0f && mul <= 1f
            ? new Vector3(obj.x + xProj * mul, obj.y + yProj * mul, obj.z + zProj * mul)
            : (Vector3?)null;
    }

    public static Vector3? GetIntermediateWithZValue(this Vector3 obj, Vector3 vec, float z)
    {
        float xProj = vec.x - obj.x;
        float yProj = vec.y - obj.y;
        float zProj = vec.z - obj.z;

        if (zProj * zProj < MinSquaredProjection)
        {
            return null;
        }

        float mul = (z - obj.z) / zProj;

        return mul >= 0f && mul <= 1f
            ? new Vector3(obj.x + xProj * mul, obj.y + yProj * mul, obj.z + zProj * mul)
            : (Vector3?)null;
    }

    /// <summary>
    /// Skips the square root, which is enough when only comparing distances.
    /// </summary>
    public static float SquareDistanceTo(this Vector3 obj, Vector3 vec)
    {
        float xProj = vec.x - obj.x;
        float yProj = vec.y - obj.y;
        float zProj = vec.z - obj.z;

        return xProj * xProj + yProj * yProj + zProj * zProj;
    }
}
