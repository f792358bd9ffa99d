/*
 * During the day sets the owner's path navigator to avoid sun, and clears that flag again when the
 * task resets.
 */
using UnityEngine;

public class EntityAiRestrictSun : EntityAIBase
{
    private readonly Mob _entity;

    public EntityAiRestrictSun(Mob entity)
    {
        _entity = entity;
    }

    public override bool ShouldExecute()
    {
        return TimeController.IsDay();
    }

    public override void StartExecuting()
    {
        _entity.PathNavigate.IsAvoidSun = true;
    }

    public override void ResetTask()
    {
        _entity.PathNavigate.IsAvoidSun = false;
    }
}
