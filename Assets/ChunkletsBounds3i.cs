/*
 * Inclusive integer box of chunk coordinates whose y range is always clamped to 0..15. It supports
 * containment tests, lists every cell in x, y, z order, and returns the cells of one box that lie
 * outside another. Equality and hashing use both corners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public struct ChunkletsBounds3i {
    public Vector3i Min;
    public Vector3i Max;

    public ChunkletsBounds3i(Vector3i min, Vector3i max) {
        Min = min;
        Min.y = Math.Max(0, min.y);
        Max = max;
        Max.y = Math.Min(max.y, 15);
    }

    // actually, this is just a cube since it has the same length for all directions:
    public ChunkletsBounds3i(Vector3i center, int extends) {
        // Example: centre (2, 1, 2) with extends 2 gives Min (0, -1, 0), clamped to y 0, and Max
        // (4, 3, 4), which is 5 × 4 × 5 = 100 cells.
        Min = center - Vector3i.One * extends;
        Min.y = Math.Max(0, Min.y);

        Max = center + Vector3i.One * extends;
        Max.y = Math.Min(Max.y, 15);
    }

    public bool Contains(Vector3i pos) {
        return pos.x >= Min.x && pos.x <= Max.x
         && pos.y >= Min.y && pos.y <= Max.y
         && pos.z >= Min.z && pos.z <= Max.z;
    }

    /// <summary>
    /// The list is cleared first. If Min exceeds Max on any axis, the list stays empty.
    /// </summary>
    public void GetVectorsIntoList(ref List<Vector3i> resultList) {
        resultList.Clear();

        for (var x = Min.x; x <= Max.x; ++x) {
            for (var y = Min.y; y <= Max.y; ++y) {
                for (var z = Min.z; z <= Max.z; ++z) {
                    resultList.Add(new Vector3i(x, y, z));
                }
            }
        }
    }

    public override string ToString() {
        return string.Format("Bounds3i(min = {0}, max = {1})", Min, Max);
    }

    public override int GetHashCode() {
        return Min.GetHashCode() ^ (Max.GetHashCode() << 2);
    }

    public override bool Equals(object other) {
        if (!(other is ChunkletsBounds3i)) {
            return false;
        }
        var bounds = (ChunkletsBounds3i)other;
        return Min == bounds.Min && Max == bounds.Max;
    }

    /// <summary>
    /// Lists every cell of this box and keeps the ones outside b. Example: removing a box shifted
    /// by one in x keeps only the cells of the single x slice that b does not reach.
    /// </summary>
    public void Substract(ChunkletsBounds3i b, ref List<Vector3i> resultVectorList) {
        resultVectorList.Clear();

        var thisVectorList = new List<Vector3i>();
        GetVectorsIntoList(ref thisVectorList);

        for (var i = 0; i < thisVectorList.Count; i++) {
            if (!b.Contains(thisVectorList[i])) {
                resultVectorList.Add(thisVectorList[i]);
            }
        }
    }

    public static bool operator ==(ChunkletsBounds3i a, ChunkletsBounds3i b) {
        return a.Min == b.Min && a.Max == b.Max;
    }

    public static bool operator !=(ChunkletsBounds3i a, ChunkletsBounds3i b) {
        return a.Min != b.Min || a.Max != b.Max;
    }
}
