/*
 * Base for map creatures: health clamped to MaxHealth with a change event, survival-only sunlight
 * and fall damage, and one movement tick per entity update. OnEntityUpdate calls OnLivingUpdate,
 * which zeroes tiny motion, runs the AI pipeline when enabled in single-player, turns IsJumping
 * and IsMoveDown into vertical motion, ages the revenge target, pushes apart touching entities and
 * then moves through MoveEntityWithHeading. Motion carries velocity between ticks and is shaped by
 * water, lava, ladders, ground friction and gravity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class LivingEntity : Entity
{
    /// <summary>
    /// Falls of up to this many blocks deal no damage; see Fall.
    /// </summary>
    private const int SafeFallingBlockCount = 3;
    #region Fields

    public AudioClip[] IdleSounds;
    public AudioClip[] DamagedSounds;
    public AudioClip[] DieSounds;
    public ParticleSystem BreedingParticles;
    
    public Transform Head;
    public Quaternion _defaultHeadRotation;

    protected IAnimation _eatAnimation;
    protected List<IAnimation> _idleAnimations;

    public EntityAITasks Tasks;
    public EntityAITasks TargetTasks;

    public Dictionary<int, PotionEffect> ActivePotions = new Dictionary<int, PotionEffect>();

    protected float MoveSpeed = 0.7f;
    public float JumpMovementFactor = 0.02f;

    #endregion

    public abstract int MaxHealth { get; }

    protected LivingEntity()
    {
        SetSize(0.6f, 1.8f);
    }

    public event Action<Int32> HealthsChanged;
    /// <summary>
    /// One shared single-element array that IdleAnimations returns when none are set, so callers
    /// always get at least one animation.
    /// </summary>
    private static readonly IEnumerable<IAnimation> EmptyAnimation = new IAnimation[] { new EmptyAnimation() };

    #region Properties

    public IAnimation EatAnimation
    {
        get { return _eatAnimation ?? new EmptyAnimation(); }
    }

    public IEnumerable<IAnimation> IdleAnimations
    {
        get { return _idleAnimations ?? EmptyAnimation; }
    }

    public MoveEntityHelper MoveHelper { get; protected set; }
    public JumpEntityHelper JumpHelper { get; protected set; }
    public LookEntityHelper LookHelper { get; protected set; }
    public PathNavigate PathNavigate { get; set; }
    protected virtual int SearchRange
    {
        get { return 16; }
    }

    public virtual float LandMovementFactor
    {
        get { return 0.1f; }
    }

    public bool IsJumping { get; set; }
    public bool IsMoveDown { get; set; }

    public override bool CanBePushed
    {
        // A dead entity (health 0 or below) is neither pushed nor collided with, and CanBeSaved
        // below also excludes it from saving.
        get { return this.Health > 0; }
    }

    public override bool CanBeCollidedWith
    {
        get { return this.Health > 0; }
    }

    protected virtual void OnHealthsChanged(int val)
    {
        var handler = HealthsChanged;
        if (handler != null) handler(val);
    }

    public virtual bool IsChild
    {
        get { return false; }
    }

    public EntitySenses EntitySenses { get; protected set; }

    public override bool CanBeSaved
    {
        get { return Health > 0; }
    }

    #endregion

    private int _jumpTicks;
    private int _health;

    public int Health {
        get
        {
            return _health;
        }
        // Only the upper bound is clamped, so negative health is kept and IsDead reports it. An
        // unchanged value raises no event; otherwise the event fires before the field is stored,
        // so a handler reading Health still sees the old value while its argument carries the new
        // one.
        set
        {
            if (value > MaxHealth) value = MaxHealth;
            if (_health == value) return;
            OnHealthsChanged(value);
            _health = value;
            
        }
    }

    public bool IsDead
    {
        get { return _health <= 0; }
    }

    private long _lastSunLightDamage;

    public void PlayIdleSound()
    {
        PlaySound(Audio.GetRandomSound(IdleSounds));
    }

    protected void PlaySound(AudioClip sound)
    {
        // A new clip never interrupts one already playing; it is dropped instead.
        if (OptionsStorage.IsSoundEnabled &&
            sound != null &&
            !audio.isPlaying)
        {
            audio.clip = sound;
            audio.Play();
        }
    }

    private LivingEntity _entityLivingToAttack;
    private int _revengeTimer;

    public virtual bool IsAiEnabled
    {
        get { return false; }
    }

    protected override void AwakeInternal()
    {
        base.AwakeInternal();
        // MaxHealth must be positive. Setting Health here raises HealthsChanged once, since
        // _health starts at 0.
        if (MaxHealth <= 0)
            throw new ArgumentException("Incorrect start health! " + MaxHealth);
        Health = MaxHealth;
        Enabled = true;
        StepHeight = 1F;
    }

    protected override void LateUpdateInternal()
    {
        if (!Globals.IsSurvival)
            return;

        if (!IsDead && IsAfraidOfSunlight && IsUnderSunLight)
        {
            TakeSunLightDamage();
        }
    }

    public bool IsEntityAlive
    {
        get { return !IsDead; }
    }

    private void TakeSunLightDamage()
    {
        // A hit needs more than 20 ticks since the last one, so under constant sunlight one point
        // of damage lands every 21 ticks.
        if (TimeController.Instance.Ticks - _lastSunLightDamage <= 20) return;
        _lastSunLightDamage = TimeController.Instance.Ticks;
        DamageEntity(1, null);
    }

    protected bool IsUnderSunLight
    {
        get { return Model.GetLight() == 15; }
    }

    protected virtual bool IsAfraidOfSunlight
    {
        get { return false; }
    }

    protected bool CanDropRareItems
    {
        get { return RecentlyHit > 0; }
    }

    protected int RecentlyHit { get; set; }

    protected override void Fall(float fallDistance)
    {
        if (!Globals.IsSurvival) return;

        if (fallDistance <= 0f) return;

        // Damage is the distance beyond the safe blocks, rounded up: 4.5 gives CeilToInt(1.5) = 2,
        // 3.2 gives 1, and exactly 3 gives 0, so no hit.
        var falllingBlockCount = Mathf.CeilToInt(fallDistance - SafeFallingBlockCount);

        if (falllingBlockCount > 0)
        {
            DamageEntity(falllingBlockCount, null);
        }
    }

    public virtual void Jump()
    {
        Motion.y = (0.41999998688697815F) * Player.MaxWalkSpeedMultiplier;
    }

    public virtual bool IsOnLadder
    {
        get
        {
            var x = Vector3i.RoundToInt(Position.x);
            var y = Vector3i.RoundToInt(BoundingBox.MinY);
            var z = Vector3i.RoundToInt(Position.z);
            var currentBlock = Entity.Map.GetBlock(x, y, z);
            return currentBlock is LadderBlock;
        }
    }
    
    #region Update methods
    
    public override void OnEntityUpdate()
    {
        base.OnEntityUpdate();
        OnLivingUpdate();
    }

    public virtual void OnLivingUpdate()
    {
        if (!Enabled) return;

        // Cooldown set to 10 after each ground jump; while the jump key stays held, no new jump
        // starts until it reaches zero.
        if (_jumpTicks > 0)
            _jumpTicks--;

        // Components below 0.005 are snapped to zero, so the damping in MoveEntityWithHeading ends
        // at rest instead of in endless tiny drift.
        if (Mathf.Abs(Motion.x) < 0.005f) Motion.x = 0f;
        if (Mathf.Abs(Motion.y) < 0.005f) Motion.y = 0f;
        if (Mathf.Abs(Motion.z) < 0.005f) Motion.z = 0f;
        // AI runs before the jump and movement steps, so the MoveStrafing that MoveEntityHelper
        // writes this tick is used by MoveEntityWithHeading below.
        if (!Globals.IsMultiplayerMode && IsAiEnabled) UpdateAiTasks();

        if (IsJumping)
        {
            // In water or lava, holding jump adds 0.04 upward speed each tick instead of jumping.
            // Without gravity a jump may start at any time, ignoring ground and cooldown.
            if (!IsInWater && !HandleLavaMovement)
            {
                if ((IsGrounded && _jumpTicks == 0) || !IsGravity)
                {
                    Jump();
                    _jumpTicks = 10;
                }
            }
            else
            {
                Motion.y += 0.04f;
            }
        }
        else
        {
            _jumpTicks = 0;
        }

        // IsMoveDown acts only without gravity, where it sets a fixed downward speed; with gravity
        // it is always cleared.
        if (IsGravity) IsMoveDown = false;
        if (IsMoveDown && !IsGravity) Motion.y = (-0.42f) * Player.MaxWalkSpeedMultiplier;

        // A dead entity stops here: no revenge update, no pushing and no movement.
        if (IsDead) return;

        // The revenge target is dropped when it dies, or once the 100-tick timer set by
        // RevengeTarget has counted down to zero.
        if (_entityLivingToAttack != null)
        {
            if (!_entityLivingToAttack.IsEntityAlive) RevengeTarget = null;
            else if (_revengeTimer > 0) _revengeTimer--;
            else RevengeTarget = null;
        }

        
        Collide();
        MoveEntityWithHeading(MoveStrafing, MoveForward);
    }

    public virtual void MoveEntityWithHeading(float strafe, float forward)
    {
        if (IsInWater)
        {
            // A player with gravity off skips both liquid branches and uses the land movement
            // below.
            if (!(this is PlayerEntity) || IsGravity)
            {
                // The start height lets the climb test subtract how far this tick's move already
                // raised the entity. Motion keeps 80% per tick and sinks by 0.02. When the entity
                // is blocked sideways and the offset position passes IsOffsetPositionInLiquid, its
                // upward speed is set to 0.3.
                float startY = Position.y;
                MoveFlying(strafe, forward, 0.02f);
                MoveEntity(Motion.x, Motion.y, Motion.z);
                Motion *= 0.8f;
                Motion.y -= 0.02F;
                if (IsCollidedHorizontally)
                {
                    if (IsOffsetPositionInLiquid(Motion.x, Motion.y + 0.6000000238418579f - Position.y + startY, Motion.z))
                        Motion.y = 0.3f;
                }
                return;
            }
        }
        if (HandleLavaMovement)
        {
            if (!(this is PlayerEntity) || IsGravity)
            {
                float startY = Position.y;
                MoveFlying(strafe, forward, 0.02f);
                MoveEntity(Motion.x, Motion.y, Motion.z);
                // Same as the water branch, but only half the motion is kept each tick.
                Motion *= 0.5f;
                Motion.y -= 0.02F;
                if (IsCollidedHorizontally)
                {
                    if (IsOffsetPositionInLiquid(Motion.x, Motion.y + 0.6000000238418579F - Position.y + startY, Motion.z))
                        Motion.y = 0.3F;
                }
                return;
            }
        }
        // The friction factor: 0.546 in the air, or the Slipperiness of the block under
        // the feet times 0.91 when grounded.
        float friction = 0.546f;
        if (IsGrounded)
        {
            friction = 0.546f;
            Block blockid = Entity.Map.GetBlock(MathUtils.FastFloor(Position.x), MathUtils.FastFloor(BoundingBox.MinY) - 1, MathUtils.FastFloor(Position.z));
            if (blockid != null)
                friction = blockid.Slipperiness * 0.91f;
        }
        // Acceleration scales inversely with friction cubed. For Slipperiness 0.6, friction = 0.546
        // and accelerationScale ≈ 1, so the push equals LandMovementFactor; a larger Slipperiness
        // gives a larger friction and a smaller push.
        float accelerationScale = 0.16277136F / (friction * friction * friction);
        float moveFactor = LandMovementFactor;
        moveFactor *= accelerationScale;
        MoveFlying(strafe, forward, moveFactor);
        friction = 0.546F;
        if (IsGrounded)
        {
            friction = 0.546F;
            Block blockid = Entity.Map.GetBlock(MathUtils.FastFloor(Position.x), MathUtils.FastFloor(BoundingBox.MinY) - 1, MathUtils.FastFloor(Position.z));
            if (blockid != null)
                friction = blockid.Slipperiness * 0.91F;
        }
        // On a ladder, horizontal speed is clamped to ±0.15 and fall distance resets, so no fall
        // damage builds up. Descent is limited to 0.15 per tick, and a sneaking player does not
        // slide down at all.
        if (IsOnLadder)
        {
            float maxSpeed = 0.15f;
            if (Motion.x < -maxSpeed)
                Motion.x = -maxSpeed;
            if (Motion.x > maxSpeed)
                Motion.x = maxSpeed;
            if (Motion.z < -maxSpeed)
                Motion.z = -maxSpeed;
            if (Motion.z > maxSpeed)
                Motion.z = maxSpeed;
            FallDistance = 0F;
            if (Motion.y < -0.15F)
                Motion.y = -0.15f;
            bool sneakingPlayer = IsSneaking && this is PlayerEntity;
            if (sneakingPlayer && Motion.y < 0.0F)
                Motion.y = 0F;
        }
        MoveEntity(Motion.x, Motion.y, Motion.z);
        // Pushing against a wall while on a ladder climbs it at 0.2 per tick.
        if (IsCollidedHorizontally && IsOnLadder)
            Motion.y = 0.2f;
        // With gravity, vertical speed loses 0.08 and then keeps 98%: from rest it becomes
        // -0.0784. Without gravity and with no input, friction becomes 0, so all motion stops at
        // once.
        if (IsGravity)
            Motion.y -= 0.08F;
        if (Mathf.Approximately(strafe, 0f) && Mathf.Approximately(forward, 0f) && !IsGravity)
            friction = 0f;
        Motion.y *= (IsGravity) ? 0.98F : friction;
        Motion.x *= friction;
        Motion.z *= friction;
    }

    public virtual void SetStrafingAndForward(float strafing, float forward)
    {
        MoveStrafing = strafing;
        MoveForward = forward;
    }

    public float MoveForward { get; set; }
    public float MoveStrafing { get; set; }

    #endregion
    protected virtual void UpdateAiTick()
    {
        
    }

    protected virtual void UpdateAiTasks()
    {
        if (IsDead) return;
        if (!Enabled) return;
        if (!gameObject.activeSelf) return;
        // Age advances only on AI ticks. The sensing cache is cleared first, so no cached result
        // carries over from the previous tick. Target tasks run before the other tasks, followed
        // by navigation and then the move, look and jump helpers.
        Age++;
        EntitySenses.ClearSensingCache();
        TargetTasks.OnUpdateTasks();
        Tasks.OnUpdateTasks();
        PathNavigate.OnUpdateNavigation();
        UpdateAiTick();
        MoveHelper.OnUpdate();
        LookHelper.OnUpdateLook();
        JumpHelper.DoJump();
    }

    public virtual void DoJump()
    {
        JumpHelper.SetJumping();
    }

    public int Age { get; set; }

    public LivingEntity RevengeTarget
    {
        get { return _entityLivingToAttack; }
        // Setting a target starts a 100-tick timer; setting null zeroes it.
        set
        {
            _entityLivingToAttack = value;
            _revengeTimer = _entityLivingToAttack != null ? 100 : 0;
        }
    }
    public virtual LivingEntity AttackTarget { get; set; }

    #region Collide with entities

    protected void Collide()
    {
        // Each pushable entity within 0.2 of either horizontal side of the bounding box reacts to
        // this entity.
        var list = Entity.Map.GetEntitiesWithinAABBExcludingEntity(this, BoundingBox.Expand(0.20F, 0.0F, 0.20F));
        if (list.Count <= 0) return;

        for (int index = 0; index < list.Count; ++index)
        {
            var entity = list[index];
            if (entity.CanBePushed) CollideWithEntity(entity);
        }
    }

    protected virtual void CollideWithEntity(Entity entity)
    {
        entity.ApplyEntityCollision(this);
    }

    public override void ApplyEntityCollision(Entity entity)
    {
        if (entity == null) return;

        // Pushes the two entities apart horizontally. With gaps of 0.25 on x and 0 on z: the root
        // of the larger gap is 0.5, x becomes 0.5, the factor 1/0.5 is capped at 1, and after
        // scaling by 0.05 each entity gets 0.025 in opposite x directions. If both gaps are below
        // 0.01, nothing is pushed.
        var dx = entity.Position.x - Position.x;
        var dz = entity.Position.z - Position.z;
        var gap = Mathf.Max(Mathf.Abs(dx), Mathf.Abs(dz));
        if (gap >= 0.01f)
        {
            gap = Mathf.Sqrt(gap);
            dx /= gap;
            dz /= gap;
            var factor = 1F / gap;
            if (factor > 1)
                factor = 1F;
            dx *= factor;
            dz *= factor;
            dx *= 0.05F;
            dz *= 0.05F;
            AddVelocity(-dx, 0.0F, -dz);
            entity.AddVelocity(dx, 0.0F, dz);
        }
    }
    #endregion

    public virtual ItemStack GetRareDropItem()
    {
        return null;
    }

    /// <summary>
    /// No home is ever set: HasHome is always false and every position counts as within home
    /// distance.
    /// </summary>
    public bool HasHome()
    {
        return false;
    }

    public bool IsWithinHomeDistance(Int32 x, Int32 y, Int32 z)
    {
        return true;
    }

    public bool IsWithinHomeDistance(Vector3i position)
    {
        return IsWithinHomeDistance(position.x, position.y, position.z);
    }
    public virtual float GetBlockPathWeight(int x, int y, int z)
    {
        return 0.0f;
    }

    public virtual void EatGrassBonus()
    {
        
    }

    public LivingEntity LastAttackingEntity
    {
        get { return _lastAttackingEntity; }
        set
        {
            // Null is ignored, so once set, the last attacker is never cleared; AttackEntityAsMob
            // with a non-living entity leaves the previous value.
            if (value != null)
            {
                _lastAttackingEntity = value;
            }
        }
    }

    #region Combat

    private LivingEntity _lastAttackingEntity;

    public virtual void AttackEntityAsMob(Entity entity)
    {
        LastAttackingEntity = entity as LivingEntity;
    }

    public virtual int AttackPoints
    {
        get { return 0; }
    }
    #endregion

    private float _speedModifier = 1f;
    public float SpeedModifier
    {
        get { return _speedModifier; }
        set { _speedModifier = value; }
    }
}
