/*
 * IncrementPathIndex moves a cursor over a fixed array of path points; GetPosition turns the
 * current point into a world position, and IsFinished is true once the cursor reaches PathLength.
 */
using UnityEngine;

public class PathEntity
{
    private readonly PathPoint[] _points;

    public PathEntity(PathPoint[] arrayOfPathPoint)
    {
        _points = arrayOfPathPoint;
        PathLength = arrayOfPathPoint.Length;
    }

    public int CurrentPathIndex { get; set; }
    public int PathLength { get; set; }

    public void IncrementPathIndex()
    {
        CurrentPathIndex++;
    }

    public bool IsFinished
    {
        get { return CurrentPathIndex >= PathLength; }
    }

    public PathPoint FinalPathPoint
    {
        // Null for an empty path; this uses PathLength, not the array length.
        get { return PathLength > 0 ? _points[PathLength - 1] : null; }
    }

    public PathPoint GetPathPointFromIndex(int index)
    {
        return _points[index];
    }

    public Vector3 GetVectorFromIndex(Entity entity, int index)
    {
        // Shifts the block coordinates by (Width + 1) / 2 on x and z: a width of 0.6 adds 0.8.
        float x = _points[index].X + (entity.Width + 1) * 0.5f;
        float y = _points[index].Y;
        float z = _points[index].Z + (entity.Width + 1) * 0.5f;
        return new Vector3(x, y, z);
    }

    public Vector3 GetPosition(Entity entity)
    {
        return GetVectorFromIndex(entity, CurrentPathIndex);
    }

    public bool IsSamePath(PathEntity pathEntity)
    {
        // Paths are equal only when both have the same count and every point matches in X, Y and
        // Z.
        if (pathEntity == null) return false;
        if (pathEntity._points.Length != _points.Length) return false;
        for (var i = 0; i < _points.Length; i++)
        {
            if (_points[i].X != pathEntity._points[i].X ||
                _points[i].Y != pathEntity._points[i].Y ||
                _points[i].Z != pathEntity._points[i].Z)
                return false;
        }
        return true;
    }

    public bool IsDestinationSame(Vector3 vec3)
    {
        var finalPathPoint = FinalPathPoint;
        // Checks X and Z only, truncating the vector toward zero, so x 5.9 matches 5 and -0.5
        // matches 0.
        return finalPathPoint != null && finalPathPoint.X == (int) vec3.x &&
               finalPathPoint.Z == (int) vec3.z;
    }
}
