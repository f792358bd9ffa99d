/*
 * Projectile thrown by a PumpkinHead. On impact it damages any entity it hits with the thrower's
 * AttackPoints, shows crush particles for ItemSet entry 86 and disposes itself. It is never saved
 * and is thrown at speed 3 with accuracy 0.7.
 */
using UnityEngine;

public class PumpkinHeadHead : ThrowableEntity
{
    public PumpkinHeadHead() {
    }

    public override string Id
    {
        get { return "PumpkinHeadHead"; }
    }

    public override bool CanBeSaved
    {
        get
        {
            return false;
        }
    }

    protected override void OnImpact(MovingObjectPosition movingobjectposition)
    {
        PumpkinHead thrower = Thrower as PumpkinHead;

        // When there is no PumpkinHead thrower, or the hit is the thrower itself, it returns early
        // and the projectile is not disposed here.
        if (thrower == null || ReferenceEquals(movingobjectposition.EntityHit, thrower))
        {
            return;
        }

        // With no entity hit, only the particles and disposal follow.
        if (movingobjectposition.EntityHit != null)
        {
            movingobjectposition.EntityHit.DamageEntity(thrower.AttackPoints, Thrower);
        }

        BlockCrushParticles.Instance.ShowCrashParticles(Vector3i.Unity2MapPosition(Position), Item, 15);
        Dispose();
    }

    protected override Item Item { get { return ItemSet.Instance[86]; } }

    protected override void ProcessEntityLighting()
    {
    }

    protected override float ThrowSpeed
    {
        get { return 3; }
    }

    protected override float Accuracy
    {
        get { return 0.7f; }
    }
}
