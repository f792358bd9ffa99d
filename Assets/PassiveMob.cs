/*
 * Base for animals that turn angry once a Player is assigned as their AttackTarget. Each attack
 * runs as a coroutine. It stops the model, waits out one random attack animation if any exist,
 * then plays the sound and deals AttackPoints damage.
 */
using Assets.Scripts.Tools;
using System.Collections;
using System.Linq;
using UnityEngine;

public abstract class PassiveMob : AnimalEntity
{
    protected PassiveMob() {
    }

    public virtual bool IsAngry { get; set; }

    protected IEnumerator Attack(Entity entity)
    {
        Model.Stop();

        // With no attack animations there is no wait, so the damage lands in the same frame.
        if (AttackAnimation != null && AttackAnimation.Count() > 0)
        {

            yield return new WaitForSeconds(Model.Play(AttackAnimation.GetRandomItem().GetAnimation()));
        }

        PlayAttackSound();
        entity.DamageEntity(AttackPoints,this);
    }
    public override void AttackEntityAsMob(Entity entity) 
    {
        StartCoroutine(Attack(entity));
    }

    public override LivingEntity AttackTarget
    {
        set
        {
            // IsAngry is only ever set here, never cleared.
            if (value is Player) IsAngry = true;
            base.AttackTarget = value;
        }
    }

    public override int GetMinRequiredSpawnLight()
    {
        return 1;
    }

    public override int GetMaxRequiredSpawnLight()
    {
        return 15;
    }

    public override AgeableEntity CreateChild(AgeableEntity ageableEntity)
    {
        return null;
    }
}
