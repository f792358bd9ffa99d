/*
 * A thrown item that, on impact, deals zero damage credited to the thrower to any entity it hits,
 * force-spawns the Sheep mob prefab at the hit point and disposes itself. While enabled, it turns
 * to face the main camera every 0.1 seconds.
 */
using System.Collections;
using UnityEngine;

public class MobSpawnerEntity : ThrowableEntity
{
    public MobSpawnerEntity()
    {
        
    }

    public override string Id
    {
        get
        {
            return "Spawner";
        }
    }

    private Mob SpawnMob
    {
        get { return EntityList.Instance.MobPrefabs.Sheep; }
    }

    protected override void OnImpact(MovingObjectPosition movingobjectposition)
    {
        if (movingobjectposition.EntityHit != null)
        {
            movingobjectposition.EntityHit.DamageEntity(0, Thrower);
        }
        MobGenerator.ForceSpawnMob(SpawnMob, movingobjectposition.HitVec);
        Dispose();
    }

    protected override Item Item
    {
        get { return ItemSet.Instance[52]; }
    }

    private void OnEnable()
    {
        StartCoroutine(UpdateRotation());
    }

    private IEnumerator UpdateRotation()
    {
        while (true)
        {
            gameObject.transform.LookAt(Camera.mainCamera.transform);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
