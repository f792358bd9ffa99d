/*
 * Inclusive integer box of block positions. MapToUnityBounds gives the Unity box that the blocks
 * fill: blocks are centred on whole numbers, so blocks 0..15 span -0.5..15.5.
 */
using UnityEngine;

public struct Bounds3i
{
    public Vector3i Min;
    public Vector3i Max;

    public Bounds3i(Vector3i min, Vector3i max)
    {
        Min = min;
        Max = max;
    }

    /// <summary>
    /// Blocks (16,0,0) to (31,15,15) give centre (23.5, 7.5, 7.5) and size (16, 16, 16).
    /// </summary>
    public static Bounds MapToUnityBounds(Bounds3i bounds)
    {
        var min = Vector3i.Map2UnityPosition(bounds.Min);
        var max = Vector3i.Map2UnityPosition(bounds.Max);
        return new Bounds((min + max) * 0.5f, max - min + Vector3.one);
    }

    public override string ToString()
    {
        return string.Format("Bounds3i(min = {0}, max = {1})", Min, Max);
    }
}
