/*
 * Finds where a ray first hits a block and which face it strikes. Intersection scans every cell in
 * the box spanned by the ray's start and end. It tests the ray against each destroyable block's
 * bounds through RayBoxIntersection and keeps the nearest hit. The Raycast overloads turn that
 * point into the struck cell and, through GetBlockSide, into the neighbouring cell across the hit
 * face.
 */
using System;
using UnityEngine;


public class RayBoxCollision
{
    public RayBoxCollision()
    {
    }

    public static Vector3? Intersection(Map map, Ray ray, float distance, bool lockY = false)
    {
        Vector3 from = ray.origin;
        Vector3 to = ray.origin + ray.direction * distance;

        // Calculates bounding box
        int minx = Vector3i.RoundToInt(from.x);
        int miny = Vector3i.RoundToInt(from.y);
        int minz = Vector3i.RoundToInt(from.z);

        int maxx = Vector3i.RoundToInt(to.x);
        int maxy = Vector3i.RoundToInt(to.y);
        int maxz = Vector3i.RoundToInt(to.z);

        // With lockY only the starting row is scanned, however far the ray climbs or falls.
        if (lockY)
        {
            maxy = miny;
        }

        // Swapping makes each range ascend, so the loops also run for rays pointing toward
        // negative axes. For example, start x 5 and end x 2 become 2..5.
        if (minx > maxx)
        {
            var t = minx;
            minx = maxx;
            maxx = t;
        }
        if (miny > maxy)
        {
            var t = miny;
            miny = maxy;
            maxy = t;
        }
        if (minz > maxz)
        {
            var t = minz;
            minz = maxz;
            maxz = t;
        }

        // Starts at the full distance; misses return float.MaxValue and never lower it.
        float result = distance;
        for (int z = minz; z <= maxz; z++)
        {
            for (int y = miny; y <= maxy; y++)
            {
                for (int x = minx; x <= maxx; x++)
                {
                    // Get block
                    BlockData data = map.GetBlockData(x, y, z);
                    if (!data.IsDestroyable)  continue;

                    // The box sits at the cell plus the block's CenterOffset and takes the block's
                    // own Size, so partial blocks are tested by their real shape.
                    float dist = RayBoxIntersection(ray, new Vector3(x, y, z) + data.CenterOffset, data.Size);
                    result = Mathf.Min(result, dist);
                }
            }
        }

        // A result still equal to distance means nothing nearer was hit.
        if (!Mathf.Approximately(result, distance))
        {
            return ray.origin + ray.direction * result;
        }

        return null;
    }

    public static float RayBoxIntersection(Ray ray, Vector3 center, Vector3 size)
    {
        var bounds = new Bounds(center, size);

        // A zero direction returns 0, which Intersection treats as a hit at the ray origin.
        if (ray.direction == Vector3.zero) return 0f;
        float hitHeight;
        bool b = bounds.IntersectRay(ray, out hitHeight);
        if (b)
        {
            Assets.Scripts.Tools.DrawBounds.ForDebug(bounds, Color.black, 0);
            return hitHeight;
        }
        // Counts as a miss, because Mathf.Min in Intersection ignores it.
        return float.MaxValue;
    }

    public static Vector3i? Raycast(Map map, bool inside, Ray worldRay)
    {
        Vector3? intersectionPosNull = Intersection(map, worldRay, Globals.InteractionDistance);
        if (!intersectionPosNull.HasValue)
            return null;


        Vector3 notLocalIntersectionPos = intersectionPosNull.Value;
        // The 0.01 step along the ray moves the point off the face and into the struck block, so
        // the conversion picks that block and not its neighbour.
        Vector3i notLocalBlockPos = Vector3i.Unity2MapPosition(notLocalIntersectionPos + worldRay.direction * 0.01f);
        // Unless inside is set, the result is the cell next to the hit face, one step in that
        // face's direction.
        if (!inside)
        {
            CardinalDirections side = GetBlockSide(notLocalIntersectionPos, notLocalBlockPos, map);
            notLocalBlockPos += (Vector3i)side;
        }

        return notLocalBlockPos;
    }

    /// <summary>
    /// Same as the overload above, but takes the reach as a parameter instead of
    /// Globals.InteractionDistance.
    /// </summary>
    public static Vector3i? Raycast(Map map, bool inside, Ray worldRay, float interactionDistance)
    {
        Vector3? intersectionPosNull = Intersection(map, worldRay, interactionDistance);
        if (!intersectionPosNull.HasValue)
            return null;


        Vector3 notLocalIntersectionPos = intersectionPosNull.Value;
        Vector3i notLocalBlockPos = Vector3i.Unity2MapPosition(notLocalIntersectionPos + worldRay.direction * 0.01f);
        if (!inside)
        {
            CardinalDirections side = GetBlockSide(notLocalIntersectionPos, notLocalBlockPos, map);
            notLocalBlockPos += (Vector3i)side;
        }

        return notLocalBlockPos;
    }

    /// <summary>
    /// Gives the struck cell, the cell across its hit face and the hit point in one pass; all three
    /// stay null when nothing is hit.
    /// </summary>
    public static void Raycast(Map map, Ray worldRay, out Vector3i? blockPos, out Vector3i? outBlockPos, out Vector3? intersectionPos)
    {
        blockPos = null;
        outBlockPos = null;
        intersectionPos = Intersection(map, worldRay, Globals.InteractionDistance);
        if (!intersectionPos.HasValue)
            return;


        Vector3 notLocalIntersectionPos = intersectionPos.Value;
        blockPos = Vector3i.Unity2MapPosition(notLocalIntersectionPos + worldRay.direction * 0.01f);
        CardinalDirections side = GetBlockSide(notLocalIntersectionPos, blockPos.Value, map);
        outBlockPos = blockPos == null ? null : (Vector3i?)(blockPos.Value + (Vector3i)side);
    }

    private static CardinalDirections GetBlockSide(Vector3 intersectionPos, Vector3i targetPos, Map map)
    {
        var block = map.GetBlockData(targetPos);
        var blockSize = block.Size * 0.5f;
        var blockOffset = block.CenterOffset;
        // The hit point is taken relative to the block's centre and rounded to 4 decimals, so
        // float error doesn't spoil the comparison with half the size. For example, a unit block
        // with zero offset at cell (3,2,7), hit at (3.5,2.2,7.1), gives diff (0.5,0.2,0.1), which
        // is East.
        Vector3 diff = intersectionPos - (Vector3)targetPos - blockOffset;
        diff = RoundVec(diff, 4);
        // Faces are tested x, then y, then z, so a hit on an edge or corner reports the first
        // matching face in that order.
        if (Mathf.Approximately(diff.x, blockSize.x)) return CardinalDirections.East;
        if (Mathf.Approximately(diff.x, -blockSize.x)) return CardinalDirections.West;
        if (Mathf.Approximately(diff.y, blockSize.y)) return CardinalDirections.Top;
        if (Mathf.Approximately(diff.y, -blockSize.y)) return CardinalDirections.Bottom;
        if (Mathf.Approximately(diff.z, blockSize.z)) return CardinalDirections.North;
        if (Mathf.Approximately(diff.z, -blockSize.z)) return CardinalDirections.South;

        // Returned when the point lies on none of the six half-size planes.
        return CardinalDirections.None;
    }

    /// <summary>
    /// Runs the intersection twice, directly and through Raycast, then reports the face. The result
    /// is None when either finds no hit.
    /// </summary>
    public static CardinalDirections GetBlockSide(Map map, Ray worldRay)
    {
        Vector3? intersectionPosNull = Intersection(map, worldRay, Globals.InteractionDistance);
        Vector3i? blockPos = Raycast(map, true, worldRay);
        if (blockPos == null || intersectionPosNull == null) return CardinalDirections.None;
        blockPos = Vector3i.Unity2MapPosition((Vector3)blockPos.Value);

        return GetBlockSide(intersectionPosNull.Value, blockPos.Value, map);
    }

    private static Vector3 RoundVec(Vector3 vec, int digits)
    {
        vec.x = (float)Math.Round(vec.x, digits);
        vec.y = (float)Math.Round(vec.y, digits);
        vec.z = (float)Math.Round(vec.z, digits);
        return vec;
    }
}
