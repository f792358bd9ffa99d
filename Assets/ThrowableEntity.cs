/*
 * Base of the things a living entity throws: an egg, a mob spawner, a pumpkin head. Initialize
 * shows the thrown item (on a generated model) and sends it along the ray at ThrowSpeed blocks a
 * tick, spread a little by Accuracy. Each tick it flies on under gravity and drag. The first block
 * or collidable entity that its step crosses ends the flight through OnImpact; the thrower itself
 * is not hit during the first ticks, while the throw leaves its body. A throw that falls below the
 * world is disposed of.
 */
using UnityEngine;

public abstract class ThrowableEntity : Entity, IProjectile
{
    private const float Gravity = 0.03f;
    private const float AirDrag = 0.99f;
    private const float WaterDrag = 0.8f;
    private const float Spread = 0.0075f;
    private const int ThrowerImmunityTicks = 5;
    private const float EntityHitMargin = 0.3f;

    private int _ticksInAir;

    protected ThrowableEntity()
    {
        SetSize(0.25f, 0.25f);
    }

    public LivingEntity Thrower { get; private set; }

    protected abstract Item Item { get; }

    protected virtual float ThrowSpeed
    {
        get { return 1.5f; }
    }

    protected virtual float Accuracy
    {
        get { return 1f; }
    }

    protected abstract void OnImpact(MovingObjectPosition movingobjectposition);

    public void Initialize(Item item, LivingEntity thrower, Ray ray)
    {
        Thrower = thrower;
        Enabled = true;
        var model = Model as GeneratedModel;
        if (model != null)
        {
            model.SetMesh(item.BuildDrop().ToMesh(), item.IsBlock
                ? AtlasResources.Instance.BlockSetMaterials
                : AtlasResources.Instance.ItemsMaterials);
        }
        PlaceBoundingBox(NextPosition);
        SetThrowableHeading(ray.direction.x, ray.direction.y, ray.direction.z, ThrowSpeed, Accuracy);
    }

    /// <summary>
    /// Sets the motion to the normalised direction, shifted at random by up to Spread times
    /// accuracy on each axis, times the speed.
    /// </summary>
    public void SetThrowableHeading(float x, float y, float z, float speed, float accuracy)
    {
        var heading = new Vector3(x, y, z).normalized;
        heading.x += Random.Range(-1f, 1f) * Spread * accuracy;
        heading.y += Random.Range(-1f, 1f) * Spread * accuracy;
        heading.z += Random.Range(-1f, 1f) * Spread * accuracy;
        Motion = heading * speed;
    }

    public override void OnEntityUpdate()
    {
        base.OnEntityUpdate();
        _ticksInAir++;

        var start = NextPosition;
        var end = start + Motion;

        var hit = FindBlockHit(start, end);
        if (hit != null)
        {
            end = hit.HitVec;
        }
        var entityHit = FindEntityHit(start, end);
        if (entityHit != null)
        {
            hit = entityHit;
        }
        if (hit != null)
        {
            OnImpact(hit);
            if (!Enabled) return;
        }

        if (end.y < 0f)
        {
            Dispose();
            return;
        }

        NextPosition = end;
        PlaceBoundingBox(end);
        Motion *= IsInWater ? WaterDrag : AirDrag;
        Motion.y -= Gravity;
    }

    public override void Dispose()
    {
        Enabled = false;
        base.Dispose();
    }

    private void PlaceBoundingBox(Vector3 position)
    {
        BoundingBox.SetBounds(position.x - HalfWidth, position.y, position.z - HalfWidth,
            position.x + HalfWidth, position.y + Height, position.z + HalfWidth);
    }

    /// <summary>
    /// The first solid block on the step, with the point where the step enters it. No impact
    /// handler reads the side, so it is left unknown (-1).
    /// </summary>
    private MovingObjectPosition FindBlockHit(Vector3 start, Vector3 end)
    {
        var step = end - start;
        var distance = step.magnitude;
        if (distance <= 0f) return null;

        var ray = new Ray(start, step);
        var point = RayBoxCollision.Intersection(Map, ray, distance);
        if (!point.HasValue) return null;

        var block = Vector3i.Unity2MapPosition(point.Value + ray.direction * 0.01f);
        return new MovingObjectPosition(block.x, block.y, block.z, -1, point.Value);
    }

    /// <summary>
    /// The nearest collidable entity whose box, grown by a margin, the step crosses.
    /// </summary>
    private MovingObjectPosition FindEntityHit(Vector3 start, Vector3 end)
    {
        var sweep = AABB.AABBPool.GetAABB(Mathf.Min(start.x, end.x), Mathf.Min(start.y, end.y), Mathf.Min(start.z, end.z),
            Mathf.Max(start.x, end.x), Mathf.Max(start.y, end.y), Mathf.Max(start.z, end.z)).Expand(1f, 1f, 1f);
        var entities = Map.GetEntitiesWithinAABBExcludingEntity(this, sweep);
        Entity nearest = null;
        var nearestDistance = float.MaxValue;
        for (var i = 0; i < entities.Count; i++)
        {
            var entity = entities[i];
            if (!entity.CanBeCollidedWith) continue;
            if (ReferenceEquals(entity, Thrower) && _ticksInAir < ThrowerImmunityTicks) continue;

            var intercept = entity.BoundingBox.Expand(EntityHitMargin, EntityHitMargin, EntityHitMargin).CalculateIntercept(start, end);
            if (intercept == null) continue;

            var distance = (intercept.HitVec - start).sqrMagnitude;
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = entity;
            }
        }
        return nearest != null ? new MovingObjectPosition(nearest) : null;
    }
}
