/*
 * Base of the map's creatures that think for themselves. AwakeInternal creates the AI pipeline
 * that LivingEntity.UpdateAiTasks drives (task lists, senses, navigator and the move, look and jump
 * helpers), so a subclass can add its tasks right after calling the base. Damage lowers health,
 * remembers the attacker as revenge target and knocks the mob back; at zero health the mob raises
 * Killed (its loot is dropped from there) and is disposed once its death sound has played.
 * Destroying the mob raises MobDestroyed with its creature type, which keeps MobGenerator's counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class Mob : LivingEntity
{
    /// <summary>
    /// Ticks after a hit by the player during which a death still counts as a player kill, so
    /// the rare drop may fall.
    /// </summary>
    private const int PlayerHitTicks = 100;

    private const float KnockbackStrength = 0.4f;

    public AudioClip[] AttackSounds;

    public static event Action<Mob> Killed;
    public static event Action<Mob> Harvested;

    public event Action<CreatureType> MobDestroyed;

    protected Mob()
    {
    }

    public virtual CreatureType CreatureType
    {
        get { return CreatureType.Creature; }
    }

    public IEnumerable<IAnimation> AttackAnimation { get; protected set; }

    public override bool IsAiEnabled
    {
        get { return true; }
    }

    /// <summary>
    /// Clearing it makes the mob drop its current attack target.
    /// </summary>
    public Entity EntityToAttack
    {
        set { AttackTarget = value as LivingEntity; }
    }

    protected override void AwakeInternal()
    {
        base.AwakeInternal();
        Tasks = new EntityAITasks();
        TargetTasks = new EntityAITasks();
        MoveHelper = new MoveEntityHelper(this);
        JumpHelper = new JumpEntityHelper(this);
        LookHelper = new LookEntityHelper(this);
        PathNavigate = new PathNavigate(this, SearchRange);
        EntitySenses = new EntitySenses(this);

        if (Head != null)
        {
            _defaultHeadRotation = Head.localRotation;
        }

        // Each mob gets its own copy of the skin, which Entity.DestroyMaterial destroys with it.
        var skin = GetSkin();
        if (skin != null)
        {
            Model.Skin = new Material(skin);
        }
    }

    /// <summary>
    /// The material the mob wears; null keeps the one its model was made with.
    /// </summary>
    protected virtual Material GetSkin()
    {
        return null;
    }

    protected override void DestroyInternal()
    {
        base.DestroyInternal();
        if (MobDestroyed != null) MobDestroyed(CreatureType);
    }

    public override void OnLivingUpdate()
    {
        if (RecentlyHit > 0) RecentlyHit--;
        base.OnLivingUpdate();
    }

    public override void DamageEntity(int damage, Entity source = null)
    {
        if (IsDead) return;

        Health -= damage;

        if (source is Player) RecentlyHit = PlayerHitTicks;

        var attacker = source as LivingEntity;
        if (attacker != null) RevengeTarget = attacker;

        if (source != null) KnockBack(source);

        if (IsDead)
        {
            Die();
        }
        else
        {
            PlaySound(Audio.GetRandomSound(DamagedSounds));
        }
    }

    /// <summary>
    /// Halves the current motion and pushes the mob away from the source and a little up.
    /// </summary>
    private void KnockBack(Entity source)
    {
        var direction = Position - source.Position;
        direction.y = 0f;
        if (direction.sqrMagnitude < 0.0001f) return;
        direction = direction.normalized * KnockbackStrength;

        Motion *= 0.5f;
        Motion.x += direction.x;
        Motion.z += direction.z;
        Motion.y = Mathf.Min(Motion.y + KnockbackStrength, KnockbackStrength);
    }

    private void Die()
    {
        var sound = Audio.GetRandomSound(DieSounds);
        PlaySound(sound);
        PathNavigate.ClearPathEntity();

        if (Killed != null) Killed(this);

        StartCoroutine(DisposeAfter(sound != null ? sound.length : 0f));
    }

    private IEnumerator DisposeAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Dispose();
    }

    /// <summary>
    /// Raises Harvested, whose handler drops GetResources beside the mob.
    /// </summary>
    protected void OnHarvested()
    {
        if (Harvested != null) Harvested(this);
    }

    /// <summary>
    /// What the mob drops when killed; the rare drop only when the player hit it lately.
    /// </summary>
    public virtual List<ItemStack> GetLoot()
    {
        var loot = new List<ItemStack>();
        if (CanDropRareItems)
        {
            var rareItem = GetRareDropItem();
            if (rareItem != null) loot.Add(rareItem);
        }
        return loot;
    }

    /// <summary>
    /// What a harvest of the living mob yields; null when it gives nothing.
    /// </summary>
    public virtual List<ItemStack> GetResources()
    {
        return null;
    }

    public void PlayAttackSound()
    {
        PlaySound(Audio.GetRandomSound(AttackSounds));
    }

    public void SetBreedingParticlesEnabled(bool isEnabled)
    {
        if (BreedingParticles != null)
        {
            BreedingParticles.enableEmission = isEnabled;
        }
    }

    public virtual int GetMinRequiredSpawnLight()
    {
        return 0;
    }

    public virtual int GetMaxRequiredSpawnLight()
    {
        return LightComputer.MAX_LIGHT;
    }
}
