/*
 * Inclusive integer rectangle of chunk positions, the 2D form of ChunkletsBounds3i without its y
 * clamp. It supports containment tests, lists every cell in x, z order, and returns the cells of
 * one rectangle that lie outside another. Infinite spans every int and contains every position.
 * Equality and hashing use both corners.
 */
using System.Collections.Generic;

public struct Bounds2i {
    public Vector2i Min;
    public Vector2i Max;

    public static readonly Bounds2i Infinite = new Bounds2i(new Vector2i(int.MinValue, int.MinValue),
        new Vector2i(int.MaxValue, int.MaxValue));

    public Bounds2i(Vector2i min, Vector2i max) {
        Min = min;
        Max = max;
    }

    // a square with the same distance to each side:
    public Bounds2i(Vector2i center, int radius) {
        // Example: centre (3, -1) with radius 2 gives Min (1, -3) and Max (5, 1), 5 × 5 = 25 cells.
        Min = new Vector2i(center.X - radius, center.Z - radius);
        Max = new Vector2i(center.X + radius, center.Z + radius);
    }

    /// <summary>
    /// Cells per axis, both ends counted: Min (0, 0) and Max (3, 1) give (4, 2).
    /// </summary>
    public Vector2i Size {
        get { return new Vector2i(Max.X - Min.X + 1, Max.Z - Min.Z + 1); }
    }

    public bool Contains(Vector2i pos) {
        return pos.X >= Min.X && pos.X <= Max.X
         && pos.Z >= Min.Z && pos.Z <= Max.Z;
    }

    /// <summary>
    /// The list is cleared first. If Min exceeds Max on any axis, the list stays empty.
    /// </summary>
    public void GetVectorsIntoList(ref List<Vector2i> resultList) {
        resultList.Clear();

        for (var x = Min.X; x <= Max.X; ++x) {
            for (var z = Min.Z; z <= Max.Z; ++z) {
                resultList.Add(new Vector2i(x, z));
            }
        }
    }

    public override string ToString() {
        return string.Format("Bounds2i(min = {0}, max = {1})", Min, Max);
    }

    public override int GetHashCode() {
        return Min.GetHashCode() ^ (Max.GetHashCode() << 2);
    }

    public override bool Equals(object other) {
        if (!(other is Bounds2i)) {
            return false;
        }
        var bounds = (Bounds2i)other;
        return Min == bounds.Min && Max == bounds.Max;
    }

    /// <summary>
    /// Lists every cell of this rectangle and keeps the ones outside b. Example: removing a
    /// rectangle shifted by one in x keeps only the single x column that b does not reach.
    /// </summary>
    public void Substract(Bounds2i b, ref List<Vector2i> resultVectorList) {
        resultVectorList.Clear();

        var thisVectorList = new List<Vector2i>();
        GetVectorsIntoList(ref thisVectorList);

        for (var i = 0; i < thisVectorList.Count; i++) {
            if (!b.Contains(thisVectorList[i])) {
                resultVectorList.Add(thisVectorList[i]);
            }
        }
    }

    public static bool operator ==(Bounds2i a, Bounds2i b) {
        return a.Min == b.Min && a.Max == b.Max;
    }

    public static bool operator !=(Bounds2i a, Bounds2i b) {
        return a.Min != b.Min || a.Max != b.Max;
    }
}
