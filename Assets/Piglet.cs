
/// <summary>
/// A young pig that starts at growing age -24000 and follows a parent. On a mob state change it
/// spawns an adult Pig at its position with its rotation and motion, then disposes itself.
/// </summary>
public class Piglet : Pig
{
    public Piglet()
    {
        SetSize(0.45f, 0.45f);
       
    }

    protected override void AwakeInternal()
    {
        GrowingAge = -24000;
       
        base.AwakeInternal();
        // Cleared after base setup, so the idle animations set up by the base are dropped.
        _idleAnimations = null;
        Tasks.AddTask(4, new EntityAiFollowParent(this, 0.28f));
        NotifyChangeMobState += OnMobGrows;
    }

    private void OnMobGrows()
    {
        Mob pigMob = MobGenerator.ForceSpawnMob(EntityList.Instance.GetMobPrefabById("Pig"), Position);
        pigMob.Rotation = Rotation;
        pigMob.Motion = Motion;

        Dispose();
    }

    public override int MaxHealth
    {
        get { return 4; }
    }

    public override string Id
    {
        get { return "Piglet"; }
    }
}
