/*
 * Picks a random block near a living entity for its AI to walk to: ten tries within xzRange
 * sideways and yRange up or down of the entity's block, keeping the one the entity weighs highest
 * through GetBlockPathWeight. The Towards and AwayFrom forms only try blocks on the side of the
 * entity that faces toward or away from a point. With a home set, blocks outside it are skipped.
 * Null means no block was found.
 */
using UnityEngine;

public static class RandomPositionGenerator
{
    private const int Tries = 10;

    public static Vector3? FindRandomTarget(LivingEntity entity, int xzRange, int yRange)
    {
        return FindRandomTargetBlock(entity, xzRange, yRange, null);
    }

    public static Vector3? FindRandomTargetBlockTowards(LivingEntity entity, int xzRange, int yRange, Vector3 target)
    {
        return FindRandomTargetBlock(entity, xzRange, yRange, target - entity.Position);
    }

    public static Vector3? FindRandomTargetBlockAwayFrom(LivingEntity entity, int xzRange, int yRange, Vector3 target)
    {
        return FindRandomTargetBlock(entity, xzRange, yRange, entity.Position - target);
    }

    /// <summary>
    /// With a direction, an offset is tried only when it does not point against it on the ground
    /// plane.
    /// </summary>
    private static Vector3? FindRandomTargetBlock(LivingEntity entity, int xzRange, int yRange, Vector3? direction)
    {
        var origin = Vector3i.Unity2MapPosition(entity.Position);
        var restricted = entity.HasHome();
        var found = false;
        var best = Vector3i.Zero;
        var bestWeight = float.MinValue;

        for (var i = 0; i < Tries; i++)
        {
            var dx = Random.Range(0, 2 * xzRange) - xzRange;
            var dy = Random.Range(0, 2 * yRange) - yRange;
            var dz = Random.Range(0, 2 * xzRange) - xzRange;

            if (direction.HasValue && dx * direction.Value.x + dz * direction.Value.z < 0f) continue;

            var candidate = new Vector3i(origin.x + dx, origin.y + dy, origin.z + dz);
            if (restricted && !entity.IsWithinHomeDistance(candidate)) continue;

            var weight = entity.GetBlockPathWeight(candidate.x, candidate.y, candidate.z);
            if (weight > bestWeight)
            {
                bestWeight = weight;
                best = candidate;
                found = true;
            }
        }

        return found ? Vector3i.Map2UnityPosition(best) : (Vector3?)null;
    }
}
