/*
 * Thrown egg projectile: on impact it hits any struck entity for zero damage credited to the
 * thrower, may hatch chickens in survival, shows crush particles and disposes itself. While
 * enabled it turns to face the main camera every 0.1 seconds.
 */
using Assets.Scripts.Tools;
using UnityEngine;

public class EggEntity : ThrowableEntity
{
    protected override void OnImpact(MovingObjectPosition movingobjectposition)
    {
        if (movingobjectposition.EntityHit != null)
        {
            movingobjectposition.EntityHit.DamageEntity(0, Thrower);
        }

        // One chicken with chance 1/8; within that, a 3% chance adds three more, so four chickens
        // appear with chance 0.125 × 0.03 = 0.00375.
        if (Tools.GetBoolWithProbability(0.125f) && Globals.IsSurvival)
        {
            MobGenerator.ForceSpawnMob(EntityList.Instance.MobPrefabs.Chicken, movingobjectposition.HitVec);

            if (Tools.GetBoolWithProbability(0.03f))
            {
                for (var i = 0; i < 3; i++)
                {
                    MobGenerator.ForceSpawnMob(EntityList.Instance.MobPrefabs.Chicken, movingobjectposition.HitVec);
                }
            }
        }

        BlockCrushParticles.Instance.ShowCrashParticles((Vector3i)movingobjectposition.HitVec, Item, 15f);
        Dispose();
    }

    protected override Item Item
    {
        get { return ItemSet.Instance[231]; }
    }

    public override string Id
    {
        get { return "Egg"; }
    }

    void OnEnable()
    {
        StartCoroutine(UpdateRotation());
    }

    System.Collections.IEnumerator UpdateRotation()
    {
        while (true)
        {
            gameObject.transform.LookAt(Camera.main.transform);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
