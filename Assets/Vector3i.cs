/*
 * Integer position of a block, chunklet or direction: x is east (+) and west (-), y is up and down,
 * z is north (+) and south (-). Blocks are centred on whole numbers, so a Unity point turns into
 * the block that holds it by rounding each axis to the nearest integer: x 2.49 and x 1.5 are both
 * block 2. Directions lists the six neighbours in CubeFace order, which is also the order of
 * CardinalDirections from North to Bottom, so a face or direction number indexes it directly.
 */
using System;
using UnityEngine;

public struct Vector3i : IEquatable<Vector3i>
{
    public int x;
    public int y;
    public int z;

    public static readonly Vector3i Zero = new Vector3i(0, 0, 0);
    public static readonly Vector3i One = new Vector3i(1, 1, 1);
    public static readonly Vector3i Up = new Vector3i(0, 1, 0);
    public static readonly Vector3i Down = new Vector3i(0, -1, 0);
    public static readonly Vector3i Forward = new Vector3i(0, 0, 1);
    public static readonly Vector3i Back = new Vector3i(0, 0, -1);
    public static readonly Vector3i Right = new Vector3i(1, 0, 0);
    public static readonly Vector3i Left = new Vector3i(-1, 0, 0);

    /// <summary>
    /// Front, Back, Right, Left, Top, Bottom: index i is the neighbour across CubeFace i, and
    /// across CardinalDirections i (North, South, East, West, Top, Bottom).
    /// </summary>
    public static readonly Vector3i[] Directions =
    {
        Forward,
        Back,
        Right,
        Left,
        Up,
        Down
    };

    public Vector3i(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// 0 is x, 1 is y and 2 is z.
    /// </summary>
    public int this[int index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return x;
                case 1:
                    return y;
                case 2:
                    return z;
                default:
                    throw new IndexOutOfRangeException("Invalid Vector3i index " + index);
            }
        }
        set
        {
            switch (index)
            {
                case 0:
                    x = value;
                    break;
                case 1:
                    y = value;
                    break;
                case 2:
                    z = value;
                    break;
                default:
                    throw new IndexOutOfRangeException("Invalid Vector3i index " + index);
            }
        }
    }

    /// <summary>
    /// Rounds half up: 0.5 gives 1 and -0.5 gives 0, so the two halves of a block's extent
    /// always fall on the same integer.
    /// </summary>
    public static int RoundToInt(float value)
    {
        return (int)Math.Floor(value + 0.5f);
    }

    /// <summary>
    /// The block that contains a Unity point: (3.4, 0.6, -2.5) is block (3, 1, -2).
    /// </summary>
    public static Vector3i Unity2MapPosition(Vector3 position)
    {
        return new Vector3i(RoundToInt(position.x), RoundToInt(position.y), RoundToInt(position.z));
    }

    /// <summary>
    /// The centre of a block in Unity space; map and Unity axes are the same.
    /// </summary>
    public static Vector3 Map2UnityPosition(Vector3i position)
    {
        return new Vector3(position.x, position.y, position.z);
    }

    public static int DistanceSquared(Vector3i a, Vector3i b)
    {
        var dx = a.x - b.x;
        var dy = a.y - b.y;
        var dz = a.z - b.z;
        return dx * dx + dy * dy + dz * dz;
    }

    public int DistanceSquared(Vector3i other)
    {
        return DistanceSquared(this, other);
    }

    /// <summary>
    /// Steps along the axes between two cells: (0,0,0) to (1,-2,3) is 6.
    /// </summary>
    public static int ManhattanDistance(Vector3i a, Vector3i b)
    {
        return Math.Abs(a.x - b.x) + Math.Abs(a.y - b.y) + Math.Abs(a.z - b.z);
    }

    public static Vector3i operator +(Vector3i a, Vector3i b)
    {
        return new Vector3i(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    /// <summary>
    /// Moves one step toward the side; None leaves the position as it is.
    /// </summary>
    public static Vector3i operator +(Vector3i a, CardinalDirections side)
    {
        return a + (Vector3i)side;
    }

    public static Vector3i operator -(Vector3i a, Vector3i b)
    {
        return new Vector3i(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3i operator -(Vector3i a)
    {
        return new Vector3i(-a.x, -a.y, -a.z);
    }

    public static Vector3i operator *(Vector3i a, int scale)
    {
        return new Vector3i(a.x * scale, a.y * scale, a.z * scale);
    }

    public static bool operator ==(Vector3i a, Vector3i b)
    {
        return a.x == b.x && a.y == b.y && a.z == b.z;
    }

    public static bool operator !=(Vector3i a, Vector3i b)
    {
        return a.x != b.x || a.y != b.y || a.z != b.z;
    }

    /// <summary>
    /// The chunk column of a chunklet position: x and z, y dropped.
    /// </summary>
    public static explicit operator Vector2i(Vector3i v)
    {
        return new Vector2i(v.x, v.z);
    }

    /// <summary>
    /// A chunk position as a chunklet position at y 0.
    /// </summary>
    public static explicit operator Vector3i(Vector2i v)
    {
        return new Vector3i(v.X, 0, v.Z);
    }

    /// <summary>
    /// The unit step toward a side (North is +z, East is +x, Top is +y); None is Zero.
    /// </summary>
    public static explicit operator Vector3i(CardinalDirections side)
    {
        return side == CardinalDirections.None ? Zero : Directions[(int)side];
    }

    public static implicit operator Vector3(Vector3i v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    /// <summary>
    /// Same as Unity2MapPosition: the block that holds the point.
    /// </summary>
    public static implicit operator Vector3i(Vector3 v)
    {
        return Unity2MapPosition(v);
    }

    public bool Equals(Vector3i other)
    {
        return x == other.x && y == other.y && z == other.z;
    }

    public override bool Equals(object obj)
    {
        return obj is Vector3i && Equals((Vector3i)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            var hash = x * 73856093;
            hash ^= y * 19349663;
            hash ^= z * 83492791;
            return hash;
        }
    }

    public override string ToString()
    {
        return string.Format("({0}, {1}, {2})", x, y, z);
    }
}
