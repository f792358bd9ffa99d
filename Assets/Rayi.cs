/*
 * Holds an integer-cell origin and a direction that is normalised whenever it is set. GetPoint
 * builds a Unity ray from the two and converts the point at the given distance back to a cell.
 */
using Assets.Scripts;
using UnityEngine;

public class Rayi
{
    private UnityEngine.Vector3 _direction;
    public Rayi(Vector3i origin, UnityEngine.Vector3 direction)
    {
        Origin = origin;
        Direction = direction.normalized;
    }

    public Vector3i Origin { get; set; }
    public UnityEngine.Vector3 Direction
    {
        get { return _direction; }
        set { _direction = value.normalized; }
    }

    public Vector3i GetPoint(int distance)
    {
        return (Vector3i)new UnityEngine.Ray((UnityEngine.Vector3)Origin, Direction).GetPoint(distance);
    }

    public Vector3i GetPoint(float distance)
    {
        return (Vector3i)new UnityEngine.Ray((UnityEngine.Vector3)Origin, Direction).GetPoint(distance);
    }
}
