/*
 * Simulates an item lying in the world. Each update applies gravity, pushes the item out of
 * blocks, moves it, merges it into nearby matching items, damps its motion with ground friction
 * and despawns it after LivePeriod ticks. Initialize must run before any update, because it sets
 * the stack, the creation tick, the player reference and the mesh that the update and pickup paths
 * read. When a player touches the item, MoveToPlayer parents it to the player and tweens it to the
 * player's origin. While that tween runs, updates are skipped and Enabled reports false. When it
 * completes, the static ItemPickedUp event fires and a pickup sound plays.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Выпадающий предмет.
/// </summary>
public class DroppableItem : Entity
{
    #region Constants and Fields

    /// <summary>
    /// Период жизни предмета в тиках(3600).
    /// </summary>
    private const int LivePeriod = 3600;

    /// <summary>
    /// Ticks that an item initialized with isDrop must wait after CreateTime before IsActive lets
    /// it be picked up.
    /// </summary>
    private const int InactivePeriod = 30;

    /// <summary>
    /// Converts ticks to milliseconds for the countdown in UpdateName, so the 3600-tick lifetime
    /// shows as 180000 ms, which is three minutes.
    /// </summary>
    private const int MillisecondsTicksMultiplier = 50;

    /// <summary>
    /// Set from Player.Instance in Initialize and read by OnEntityUpdate and IsActive, so both need
    /// Initialize to have run first.
    /// </summary>
    private Player _player;

    #endregion

    #region Constructors and Destructors

    public DroppableItem()
    {
        SetSize(0.25f, 0.25f);
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Static, so one subscriber hears pickups from every item; it is raised through OnItemPickedUp
    /// when the tween to the player completes.
    /// </summary>
    public static event Action<DroppableItem> ItemPickedUp;

    #endregion

    #region Public Properties

    /// <summary>
    /// Возвращает или задает время создания.
    /// </summary>
    public long CreateTime { get; private set; }

    /// <summary>
    /// Получает ItemStack.
    /// </summary>
    public ItemStack ItemStack { get; private set; }

    /// <summary>
    /// True from the start of the pickup tween until its completion callback; it blocks physics
    /// updates and repeated MoveToPlayer calls.
    /// </summary>
    public bool IsMovingToPlayer { get; private set; }

	public bool IsDrop { get; private set; }

    /// <summary>
    /// Set by CombineItems before Dispose, so other items skip this one when merging and this
    /// item's own search loop stops.
    /// </summary>
    public bool IsBeingDisposed { get; private set; }

    public override bool Enabled
    {
        get
        {
            return !IsMovingToPlayer;
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Обновление логики предмета.
    /// </summary>
    public override void OnEntityUpdate()
    {
        // Physics is skipped during the pickup tween so that MoveEntity does not fight the tween
        // for the position.
        if (IsMovingToPlayer)
        {
            return;
        }

        base.OnEntityUpdate();
        this.Motion.y -= 0.04f;
        this.NoClip = this.PushOutOfBlocks(
            this.Position.x, this.BoundingBox.Center.y, this.Position.z);
        this.MoveEntity(this.Motion.x, this.Motion.y, this.Motion.z);
        this.SearchForOtherItemsNearby();
        // Air friction is 0.98. On the ground the default is 0.588, replaced by the slipperiness
        // of the block below times 0.98, so a slipperiness of 0.6 also gives 0.588.
        var friction = 0.98f;
        if (this.IsGrounded)
        {
            friction = 0.588f;
            // The floor of MinY minus one is the block directly under the bottom of the bounding
            // box.
            var block = Entity.Map.GetBlock(
                Mathf.FloorToInt(this.Position.x),
                Mathf.FloorToInt(this.BoundingBox.MinY) - 1,
                Mathf.FloorToInt(this.Position.z));
            if (block != null)
            {
                friction = block.Slipperiness * 0.98f;
            }
        }

        this.Motion.x *= friction;
        this.Motion.y *= 0.98f;
        this.Motion.z *= friction;

        if (this.IsGrounded)
        {
            // On the ground, vertical motion is reversed and halved, so a fall speed of -0.2
            // becomes a small upward 0.1 bounce.
            this.Motion.y *= -0.5f;
        }

        // While the player is dead, this update never disposes the item by age; the full elapsed
        // tick count is checked again once the player is alive.
        if (_player.IsDead)
        {
            return;
        }

        // For example, with CreateTime 1000 the item is disposed on the first update after Ticks
        // exceeds 4600.
        if (TimeController.Instance.Ticks - CreateTime > LivePeriod)
        {
            Dispose();
            return;
        }
    }

    /// <summary>
    /// Renames the GameObject once a second with the item name and its remaining lifetime. For
    /// example, after 1200 ticks, (3600-1200)*50 = 120000 ms, shown as "2:0".
    /// </summary>
    private IEnumerator UpdateName()
    {
        while (true)
        {
            var timeLeft = TimeSpan.FromMilliseconds(
                (LivePeriod - (TimeController.Instance.Ticks - CreateTime))*
                MillisecondsTicksMultiplier);
            name = string.Format("Droppable {0}, time left: {1}:{2}",
                ItemStack != null ? ItemStack.ItemName : "null",
                timeLeft.Minutes, timeLeft.Seconds);
            yield return new WaitForSeconds(1f);
        }
    }

    #endregion

    protected override void AwakeInternal()
    {
        base.AwakeInternal();
        IsBeingDisposed = false;
        // Range(0,1)*0.1-0.1 gives a horizontal speed in [-0.1, 0) on x and z, plus 0.1 upward, so
        // a new item pops up and slides.
        Motion.x = UnityEngine.Random.Range(0f, 1f) * 0.1f - 0.1f;
        Motion.y = 0.1f;
        Motion.z = UnityEngine.Random.Range(0f, 1f) * 0.1f - 0.1f;
    }

    private void SearchForOtherItemsNearby()
    {
        // Finds entities of the same runtime type in the bounding box widened by 0.5 on x and z.
        // The result may include this item, which CombineItems ignores.
        var items = Entity.Map.GetEntitiesWithinAABB(GetType(), BoundingBox.Expand(0.5f, 0f, 0.5f));
        for (var i = 0; i < items.Count && !IsBeingDisposed; i++)
        {
            var droppableItem = (DroppableItem)items[i];
            CombineItems(droppableItem);
        }
    }

    /// <summary>
    /// Moves this item's count into dropItem and disposes this one when the ids match and the sum
    /// fits MaxStackSize. For example, 30 + 20 with a maximum of 64 becomes 50, while 40 + 30 does
    /// not merge. A target that is already being disposed is skipped, so no count is added to a
    /// vanishing item.
    /// </summary>
    private void CombineItems(DroppableItem dropItem)
    {
        if (dropItem.Equals(this))
        {
            return;
        }

        if (dropItem.ItemStack.ItemId == ItemStack.ItemId &&
            dropItem.ItemStack.StackSize + ItemStack.StackSize <= ItemStack.MaxStackSize)
        {
            if (dropItem.IsBeingDisposed)
            {
                return;
            }

            IsBeingDisposed = true;
            dropItem.ItemStack.IncreaseItemCount(ItemStack.StackSize);
            Dispose();
        }
    }

    public void DropItem(Vector3 impulse)
    {
        AddVelocity(impulse);
    }

    /// <summary>
    /// Items initialized with isDrop must also wait more than InactivePeriod ticks; every item
    /// needs room in the inventory.
    /// </summary>
    private bool IsActive()
    {
        if(IsDrop)
            return TimeController.Instance.Ticks - CreateTime > InactivePeriod &&
                _player.Inventory.CanPutToInventory(ItemStack);

        return 
            _player.Inventory.CanPutToInventory(ItemStack);
    }

    public bool MoveToPlayer(Transform player)
    {
        // Refused while the item is inactive, being pushed out of a block, or already moving to
        // the player.
        if (!IsActive() || IsPushingOut || IsMovingToPlayer)
        {
            return false;
        }

        IsMovingToPlayer = true;
        // Parenting to the player makes the 0.3 s ease-out tween of localPosition to zero follow
        // the player while it moves.
        transform.parent = player;
        HOTween.To(transform, 0.3f,
            new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutQuad)
                .OnComplete(() =>
                {
                    IsMovingToPlayer = false;
                    PickUpBlock();
                }));
        return true;
    }

    public override void OnCollideWithPlayer(PlayerEntity playerEntity)
    {
        MoveToPlayer(playerEntity.transform);
    }

    /// <summary>
    /// A negative createTime (the default is -1) uses the current tick; a non-negative one keeps
    /// the given tick, so the lifetime counts from it. The mesh is built from the item's drop
    /// model, and the block or item material is chosen by IsBlock.
    /// </summary>
    public void Initialize(ItemStack itemStack, bool isDrop = false, long createTime = -1)
    {
        ItemStack = itemStack;
        if (createTime >= 0)
        {
            CreateTime = createTime;
        }
        else
        {
            CreateTime = TimeController.Instance.Ticks;
        }
        _player = Player.Instance;
        var item = ItemStack.Item;
        IsDrop = isDrop;
        Model.SetMesh(item.BuildDrop((byte)itemStack.ItemDurability).ToMesh(), item.IsBlock
                ? AtlasResources.Instance.BlockSetMaterials
                : AtlasResources.Instance.ItemsMaterials);

        Model.Scale = item.DroppabelItemScale;
    }

    /// <summary>
    /// base.Model must be a GeneratedModel, or this cast throws InvalidCastException.
    /// </summary>
    protected GeneratedModel Model
    {
        get
        {
            return (GeneratedModel)base.Model;
        }
    }

    protected override void DestroyMaterial()
    {
    }

    public override string Id
    {
        get { return "Item"; }
    }

    private static void OnItemPickedUp(DroppableItem item)
    {
        if (ItemPickedUp != null)
        {
            ItemPickedUp(item);
        }
    }

    private void PickUpBlock()
    {
        OnItemPickedUp(this);
        Audio.PlayPickup();
    }
}
