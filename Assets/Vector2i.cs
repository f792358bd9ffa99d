/*
 * Integer position on the horizontal plane, mostly a chunk position: X is east (+) and west (-),
 * Z is north (+) and south (-). It is a value type usable as a Dictionary or HashSet key.
 * Directions lists the four horizontal neighbours in the same order as the first four of
 * Vector3i.Directions.
 */
using System;

public struct Vector2i : IEquatable<Vector2i>
{
    public int X;
    public int Z;

    public static readonly Vector2i Zero = new Vector2i(0, 0);
    public static readonly Vector2i Forward = new Vector2i(0, 1);
    public static readonly Vector2i Back = new Vector2i(0, -1);
    public static readonly Vector2i Right = new Vector2i(1, 0);
    public static readonly Vector2i Left = new Vector2i(-1, 0);

    /// <summary>
    /// Forward, Back, Right, Left.
    /// </summary>
    public static readonly Vector2i[] Directions =
    {
        Forward,
        Back,
        Right,
        Left
    };

    public Vector2i(int x, int z)
    {
        X = x;
        Z = z;
    }

    public void Set(int x, int z)
    {
        X = x;
        Z = z;
    }

    /// <summary>
    /// (10, 10) to (0, 0) is 200.
    /// </summary>
    public static int DistanceSquared(Vector2i a, Vector2i b)
    {
        var dx = a.X - b.X;
        var dz = a.Z - b.Z;
        return dx * dx + dz * dz;
    }

    public static Vector2i operator +(Vector2i a, Vector2i b)
    {
        return new Vector2i(a.X + b.X, a.Z + b.Z);
    }

    public static Vector2i operator -(Vector2i a, Vector2i b)
    {
        return new Vector2i(a.X - b.X, a.Z - b.Z);
    }

    public static bool operator ==(Vector2i a, Vector2i b)
    {
        return a.X == b.X && a.Z == b.Z;
    }

    public static bool operator !=(Vector2i a, Vector2i b)
    {
        return a.X != b.X || a.Z != b.Z;
    }

    public bool Equals(Vector2i other)
    {
        return X == other.X && Z == other.Z;
    }

    public override bool Equals(object obj)
    {
        return obj is Vector2i && Equals((Vector2i)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (X * 397) ^ Z;
        }
    }

    public override string ToString()
    {
        return string.Format("({0}, {1})", X, Z);
    }
}
