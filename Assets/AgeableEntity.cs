/*
 * Keeps a signed growth counter: negative GrowingAge means child, and each living update steps it
 * one tick toward zero; a child reaching zero raises NotifyChangeMobState.
 */
using System;

public abstract class AgeableEntity : Mob
{
    protected AgeableEntity()
    {
    }

    public int GrowingAge { get; set; }

    public override bool IsChild
    {
        get { return GrowingAge < 0; }
    }

    public event Action NotifyChangeMobState;

    protected void OnChangeMobState()
    {
        if (NotifyChangeMobState != null) NotifyChangeMobState();
    }

    public override void OnLivingUpdate()
    {
        base.OnLivingUpdate();
        var oldAge = GrowingAge;
        if (GrowingAge < 0)
            ++GrowingAge;
        else if (GrowingAge > 0)
            --GrowingAge;

        if (oldAge < 0 && GrowingAge == 0)
        {
            OnChangeMobState();
        }
    }

    public abstract AgeableEntity CreateChild(AgeableEntity ageableEntity);

    public override void EatGrassBonus()
    {
        base.EatGrassBonus();
        if (!IsChild) return;
        // Eating grass adds 1200 ticks, capped at 0: -1500 becomes -300, while -800 gives 400, so
        // it clamps to 0 and raises the event.
        var age = GrowingAge + 1200;

        if (age > 0)
        {
            age = 0;
            OnChangeMobState();
        }

        GrowingAge = age;
    }
}
