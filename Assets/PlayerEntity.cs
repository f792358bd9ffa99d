/*
 * Models the player on top of LivingEntity: it tracks food, saturation and exhaustion, reduces
 * incoming damage by armor, runs potion effects and raises events for the HUD and game flow.
 * Moving, jumping, breaking blocks and taking damage all add to FoodExhaustionLevel. In survival
 * mode OnLivingUpdate calls UpdateFoodAndLives, which turns each 4 points of exhaustion into lost
 * saturation or food and heals or starves the player on an 80-step timer. ExhaustionWalkDistance
 * carries movement from MoveEntityWithHeading into that update. Potion effects live in the
 * inherited ActivePotions map, keyed by potion id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using math = System.Math;

public class PlayerEntity : LivingEntity {
    /// <summary>
    /// Divisor in ApplyArmorCalculations; a TotalArmorValue of 25 lets no damage through.
    /// </summary>
    private const int MaxArmorValue = 25;
    private const int MaxHealthPoint = 20;
    private const int MinHungerHealtsPoint = 2;
    public const int MaxFoodLevel = 20;
    private const int HealthyFoodLevel = 17;
    private const int HungryFoodLevel = 0;
    protected const int InitialFoodSaturationLevel = 5;
    /// <summary>
    /// Each full 4 points of exhaustion costs one point of saturation or food.
    /// </summary>
    private const float MaxFoodExhaustion = 4;
    /// <summary>
    /// Number of counted updates between one healing or starvation step.
    /// </summary>
    private const int UpdateTickCount = 80;
    protected const float JumpExhaustion = 0.2f;
    protected const float DestroyBlockExhaustion = 0.025f;
    protected const float AtackEnemyExhaustion = 0.3f;
    private const float ReceivingDamageExhaustion = 0.3f;
    private const float WalkExhaustion = 0.01f;
    private const float FlySpeed = 0.05f;
    protected const short MaxAttackTimeOut = 20;
    /// <summary>
    /// Distance the bounding-box centre moved in the last MoveEntityWithHeading call;
    /// UpdateFoodAndLives turns it into exhaustion and zeroes it.
    /// </summary>
    protected float ExhaustionWalkDistance 	 = 0;
    private short _foodLevel;
    /// <summary>
    /// Counted down by one per living update until it reaches zero; IsAttackTimeout reports zero.
    /// </summary>
    protected short CurrentAttackTicks;
    protected long LastAttackTick;

    public Vector3i SpawnWorldPosition { get; set; }
    public Vector3i SpawnBedPosition { get; set; }
    public InventoryPlayer Inventory { get; set; }
    public float FoodSaturationLevel { get; set; }
    public float FoodExhaustionLevel { get; set; }
    public int FoodTickTimer { get; set; }
    /// <summary>
    /// Base land speed scaled by Player.MaxWalkSpeedMultiplier, read again on every access.
    /// </summary>
    public override float LandMovementFactor {
        get { return base.LandMovementFactor * Player.MaxWalkSpeedMultiplier; }
    }

    public short FoodLevel {
        get { return _foodLevel; }
        // Pushes the value to the HUD hunger bar only when it changes. AwakeInternal writes the
        // field directly and so bypasses the HUD.
        set {
            if (_foodLevel == value) {
                return;
            }
            _foodLevel = value;
            HUD.Instance.HungerUI.SetValue(value);
        }
    }

    public override string Id {
        get { return "Player"; }
    }

    public override int MaxHealth {
        get { return MaxHealthPoint; }
    }

    #region Damage & Attack

    public event Action NotifyPlayerDamaged;
    public event Action DieAction;
    public event Action<bool, PlayerEntity> NotifyPoisonStateChanged;
    public event Action<bool, PlayerEntity> NotifyHungerStateChanged;

    /// <summary>
    /// Knockback: raises NotifyPlayerDamaged, then pushes the player away from the source at 0.4
    /// with a fixed upward 0.3. With the source 2 units along -x, dir becomes (0.4, 0.3, 0).
    /// Because the vector is normalised in 3D before y is replaced, a height difference shortens
    /// the horizontal push.
    /// </summary>
    public virtual void StandOff(Entity source) {
        DoNotifyPlayerDamaged();
        var dir = (Position - source.Position).normalized * 0.4f;
        dir.Set(dir.x, 0.3f, dir.z);
        AddVelocity(dir);
    }

    /// <summary>
    /// Armor reduces the damage before it leaves Health, but the log shows the raw amount.
    /// Knockback needs a source, so starvation and poison damage push nothing.
    /// </summary>
    public override void DamageEntity(int damage, Entity source = null) {
        Audio.PlayPain();
        Health -= ApplyArmorCalculations(damage);
        FoodExhaustionLevel += ReceivingDamageExhaustion;
        Logger.Log(string.Format("Player get {0} damage", damage));
        if (source != null) {
            StandOff(source);
        }
    }

    private void DoNotifyPlayerDamaged() {
        if (NotifyPlayerDamaged != null) {
            NotifyPlayerDamaged();
        }
    }

    /// <summary>
    /// Scales damage by the missing armor out of 25 and keeps the remainder for the next hit. With
    /// armor 10 and damage 4: i = 15, j = 60, so 2 damage and a carryover of 10. The next 4-damage
    /// hit gives j = 70, 2 damage and a carryover of 20.
    /// </summary>
    protected int ApplyArmorCalculations(int damage) {
        var i = MaxArmorValue - Inventory.TotalArmorValue;
        var j = damage * i + CarryoverDamage;
        // Armor wears by the raw damage, not by the reduced amount.
        Inventory.DamageArmor(damage);
        damage = (short)(j / MaxArmorValue);
        CarryoverDamage = j % MaxArmorValue;
        return damage;
    }

    protected int CarryoverDamage { get; private set; }
    #endregion Damage & Attack

    #region Food and Health

    public event Action NotifyRemovePotionEffect;
    public event Action<Potion> NotifyAddPotionEffect;

    public bool IsFoodInHand() {
        return Inventory.CurrentItem != null && Inventory.CurrentItem.Item is ItemFood;
    }

    /// <summary>
    /// True whenever food is below 20, so even one missing point allows eating.
    /// </summary>
    public bool IsHungry {
        get { return FoodLevel < MaxFoodLevel; }
    }

    /// <summary>
    /// Health strictly between 0 and MaxHealth.
    /// </summary>
    private bool ShouldHeal {
        get { return 0 < Health && Health < MaxHealth; }
    }

    /// <summary>
    /// Does nothing while disabled, which Die sets. Hunger runs only in survival. Collisions and
    /// the attack countdown stop once health is zero or below.
    /// </summary>
    public override void OnLivingUpdate() {
        if (!Enabled) {
            return;
        }
        base.OnLivingUpdate();
        if (Globals.IsSurvival) {
            UpdateFoodAndLives();
        }

        if (Health <= 0) {
            return;
        }
        // Every entity within one block sideways and half a block vertically of the player's box
        // gets OnCollideWithPlayer.
        var entities = Map.GetEntitiesWithinAABBExcludingEntity(this, BoundingBox.Expand(1.0F, 0.5F, 1.0F));
        for (int i = 0; i < entities.Count; i++) {
            CollideWithPlayer(entities[i]);
        }
        if (CurrentAttackTicks > 0) {
            CurrentAttackTicks--;
        }
    }

    /// <summary>
    /// With gravity off, the fly speed stands in for JumpMovementFactor during the base move and is
    /// then restored.
    /// </summary>
    public override void MoveEntityWithHeading(float strafe, float forward) {
        var v3 = BoundingBox.Center;

        if (!IsGravity) {
            float previousJumpMovementFactor = JumpMovementFactor;
            JumpMovementFactor = FlySpeed;
            base.MoveEntityWithHeading(strafe, forward);
            JumpMovementFactor = previousJumpMovementFactor;
        } else {
            base.MoveEntityWithHeading(strafe, forward);
        }
        // Assigned, not added: only the most recent move counts when UpdateFoodAndLives next runs.
        ExhaustionWalkDistance = Vector3.Distance(v3, BoundingBox.Center);
    }

    /// <summary>
    /// Only sets IsJumping; Jump clears it again when gravity applies.
    /// </summary>
    public override void DoJump() {
        IsJumping = true;
    }

    /// <summary>
    /// Stops animations, disables updates, zeroes motion and marks Chunk as changed before raising
    /// DieAction.
    /// </summary>
    public void Die() {
        StopAnimations();
        Enabled = false;
        Motion = Vector3.zero;
        Chunk.WasChanged = true;
        if (DieAction != null) {
            DieAction();
        }
    }

    protected virtual void StopAnimations() {}

    /// <summary>
    /// Runs once per living update in survival. It converts movement into exhaustion, spends whole
    /// exhaustion units on saturation or food, then advances the healing or starvation timer.
    /// </summary>
    private void UpdateFoodAndLives() {
        if (Health <= 0) {
            Health = 0;
            RemoveAllPotionEffects();
            Die();
        }

        UpdatePotionEffects();
        FoodExhaustionLevel += ExhaustionWalkDistance * WalkExhaustion;
        ExhaustionWalkDistance = 0;
        // Only whole units are spent: an exhaustion of 9.0 gives i = 2 and carries 1.0 into the
        // next update.
        int i = (int)(FoodExhaustionLevel / MaxFoodExhaustion);
        FoodExhaustionLevel -= i * MaxFoodExhaustion;
        // Saturation takes the loss first and is clamped at zero. Any part of i beyond the
        // remaining saturation is not passed on to FoodLevel. When i is 0, the else branch leaves
        // FoodLevel unchanged.
        if (FoodSaturationLevel > 0 && i > 0) {
            FoodSaturationLevel = math.Max(FoodSaturationLevel - i, 0);
        } else {
            FoodLevel = (short)math.Max(FoodLevel - i, 0);
        }
        // Well fed means food of 17 or more. Starving means no food while health is at least 2.
        // DamageEntity(1) deals at most 1 after armor, so starvation alone never takes health
        // below 1.
        bool isWellFed = FoodLevel >= HealthyFoodLevel;
        bool isStarving = FoodLevel <= HungryFoodLevel && Health >= MinHungerHealtsPoint;
        // The timer advances only in these two states, so a middling food level pauses it without
        // resetting it. After 80 counted updates, one point of damage (armor still applies) or one
        // point of healing is dealt. The two states cannot both hold.
        if (isStarving || isWellFed && ShouldHeal) {
            FoodTickTimer++;
        }
        if (FoodTickTimer >= UpdateTickCount) {
            FoodTickTimer = 0;
            if (isStarving) {
                DamageEntity(1);
            }
            if (isWellFed) {
                Health++;
            }
        }
    }

    private void CollideWithPlayer(Entity entity) {
        entity.OnCollideWithPlayer(this);
    }

    /// <summary>
    /// Starts the player at full food, 5 saturation, no exhaustion and a zero timer.
    /// </summary>
    protected override void AwakeInternal() {
        base.AwakeInternal();
        CanBePushed = false;
        _foodLevel = MaxFoodLevel;
        FoodSaturationLevel = InitialFoodSaturationLevel;
        FoodExhaustionLevel = 0;
        FoodTickTimer = 0;
    }

    protected bool IsAttackTimeout() {
        return CurrentAttackTicks == 0;
    }
    #endregion Food and Health

    #region Jumping

    /// <summary>
    /// Fall handling from the base class is skipped while gravity is off.
    /// </summary>
    protected override void Fall(float fallDistance) {
        if (IsGravity) {
            base.Fall(fallDistance);
        }
    }

    /// <summary>
    /// Exhaustion is charged on every jump. When gravity is off, the sound and the IsJumping reset
    /// are skipped.
    /// </summary>
    public override void Jump() {
        base.Jump();
        if (IsGravity) {
            IsJumping = false;
            Audio.PlayJump();
        }
        FoodExhaustionLevel += JumpExhaustion;
    }
    #endregion Jumping

    #region Potions
    /// <summary>
    /// Ids are copied to a list first, so ActivePotions is not modified while its Values are being
    /// enumerated. Before each removal, hunger and poison listeners are told that their state
    /// ended.
    /// </summary>
    private void RemoveAllPotionEffects() {
        List<int> buff = new List<int>();
        foreach (var potionEffect in ActivePotions.Values) {
            buff.Add(potionEffect.PotionId);
        }
        for (int i = 0; i < buff.Count; i++) {
            if (buff[i] == Potion.Hunger.Id) {
                DoNotifyHungerStateChanged(false);
            }
            if (buff[i] == Potion.Poison.Id) {
                DoNotifyPoisonStateChanged(false);
            }
            RemovePotionEffect(buff[i]);
        }
    }

    /// <summary>
    /// Ticks each active effect; any whose OnUpdate returns false is removed after the loop, in the
    /// same notify-then-remove order as RemoveAllPotionEffects.
    /// </summary>
    protected void UpdatePotionEffects() {
        if (!HasPotionEffects) {
            return;
        }
        List<int> buff = new List<int>();
        foreach (var potionEffect in ActivePotions.Values) {
            if (!potionEffect.OnUpdate(this)) {
                buff.Add(potionEffect.PotionId);
            }
        }
        for (int i = 0; i < buff.Count; i++) {
            if (buff[i] == Potion.Hunger.Id) {
                DoNotifyHungerStateChanged(false);
            }
            if (buff[i] == Potion.Poison.Id) {
                DoNotifyPoisonStateChanged(false);
            }
            RemovePotionEffect(buff[i]);
        }
    }

    protected void DoNotifyPoisonStateChanged(bool poisoned) {
        if (NotifyPoisonStateChanged != null) {
            NotifyPoisonStateChanged(poisoned, this);
        }
    }

    protected void DoNotifyHungerStateChanged(bool poisoned) {
        if (NotifyHungerStateChanged != null) {
            NotifyHungerStateChanged(poisoned, this);
        }
    }

    /// <summary>
    /// An effect whose id is already active is merged through Combine rather than stored. Hunger
    /// and poison listeners get a true notification in both cases.
    /// </summary>
    public void AddPotionEffect(PotionEffect potionEffect) {
        if (IsPotionApplicable(potionEffect)) {
            if (ActivePotions.ContainsKey(potionEffect.PotionId)) {
                ActivePotions[potionEffect.PotionId].Combine(potionEffect);
            } else {
                ActivePotions.Add(potionEffect.PotionId, potionEffect);
            }
            if (potionEffect.PotionId == Potion.Hunger.Id) {
                DoNotifyHungerStateChanged(true);
            }
            if (potionEffect.PotionId == Potion.Poison.Id) {
                DoNotifyPoisonStateChanged(true);
            }
        }
    }

    public bool IsPotionApplicable(PotionEffect potionEffect) {
        return true;
    }

    public void DoNotifyRemoveLastPotionEffect() {
        if (NotifyRemovePotionEffect != null) {
            NotifyRemovePotionEffect();
        }
    }

    public void DoNotifyAddPotionEffect(Potion potion) {
        if (NotifyAddPotionEffect != null) {
            NotifyAddPotionEffect(potion);
        }
    }

    /// <summary>
    /// NotifyRemovePotionEffect fires whenever the map is empty afterwards, including when the id
    /// was absent and the map was already empty.
    /// </summary>
    public void RemovePotionEffect(int potionId) {
        ActivePotions.Remove(potionId);
        if (ActivePotions.Count == 0) {
            DoNotifyRemoveLastPotionEffect();
        }
    }

    /// <summary>
    /// Removes each effect whose IsCurativeItem accepts the stack, collecting ids first like the
    /// other removal loops.
    /// </summary>
    public void CurePotionEffects(ItemStack curativeItem) {
        List<int> buff = new List<int>();
        foreach (var potionEffect in ActivePotions.Values) {
            if (potionEffect.IsCurativeItem(curativeItem)) {
                buff.Add(potionEffect.PotionId);
            }
        }
        for (int i = 0; i < buff.Count; i++) {
            if (buff[i] == Potion.Hunger.Id) {
                DoNotifyHungerStateChanged(false);
            }
            if (buff[i] == Potion.Poison.Id) {
                DoNotifyPoisonStateChanged(false);
            }
            RemovePotionEffect(buff[i]);
        }
    }

    public bool HasPotionEffects {
        get { return ActivePotions.Count > 0; }
    }
    #endregion Potions

    #region Inventory

    /// <summary>
    /// Creative inventories ignore the saved arrays, while survival ones are filled from them. For
    /// any other game type, Inventory keeps its previous value.
    /// </summary>
    public void InitInventory(ItemStack[] inventory = null, ItemStack[] armor = null, ItemStack[] hotbar = null) {
        switch (Globals.GameType) {
            case GameType.Creative:
                Inventory = new InventoryCreative(this);
                Inventory.Init();
                break;
            case GameType.Survival:
                Inventory = new InventorySurvival(this);
                Inventory.Init(inventory, armor, hotbar);
                break;
        }
    }
    #endregion Inventory

    #region Block destroying and building

    /// <summary>
    /// At 0.025 per block, 160 broken blocks make one unit of exhaustion.
    /// </summary>
    public void OnBlockDestroyed() {
        FoodExhaustionLevel += DestroyBlockExhaustion;
    }
    #endregion Block destroying and building

    #region Hungry things

    public bool ReadyToEat {
        get { return IsHungry && IsFoodInHand(); }
    }

    /// <summary>
    /// Delegates to the held stack's OnFoodEaten; with an empty hand nothing happens.
    /// </summary>
    public void Eat() {
        if (Inventory.CurrentItem != null) {
            Inventory.CurrentItem.OnFoodEaten(this);
        }
    }

    #endregion Hungry things

    #region Sleeping things

    /// <summary>
    /// Sleep needs TimeController's permission and no hostile mob watching the player.
    /// </summary>
    public bool CanSleep() {
        return TimeController.CanSleep() && !IsEnemyNearby();
    }

    /// <summary>
    /// Searches a box 16 blocks out sideways and 10 vertically. A hit counts only if it is a Mob,
    /// is not dead and its senses can see the player.
    /// </summary>
    public bool IsEnemyNearby() {
        var hostileEntities = Map.GetEntitiesWithinAABB(typeof (EntityMob), BoundingBox.Expand(16f, 10f, 16f));
        for (int i = 0; i < hostileEntities.Count; i++) {
            var mob = hostileEntities[i] as Mob;
            if (mob != null && !mob.IsDead && mob.EntitySenses.CanSee(this, true)) {
                return true;
            }
        }
        return false;
    }

    #endregion Sleeping things

    public override bool CanBeSaved {
        get { return false; }
    }

    protected override void DestroyMaterial() {}
    public override void Dispose() {}

    public override float EyeHeight {
        get { return 1.8F; }
    }
}
