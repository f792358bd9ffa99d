/*
 * Runs a furnace with three slots: source at 0, fuel at 1 and result at 2. Each UpdateEntity call
 * is one step and burns the current fuel down by one. When the burn time hits zero and the source
 * has a smelting result that fits the output, one fuel item is consumed for a fresh burn time from
 * FurnaceFactory. While the furnace burns and can smelt, cook time climbs, and at 200 SmeltItem
 * turns one source item into its result. Listeners learn of burn and cook times, fuel or smelt
 * changes, and switches between burning and idle through the three events.
 */
using System;

public class FurnaceTileEntity : TileEntity, IInventory
{
    private const string InventoryFurnaceName = "inventory.furnace";
    private readonly ItemStack[] _furnaceItemStacks = new ItemStack[3];


    public event Action NotifySmeltChangeState;
    public event Action<FurnaceTileEntity> NotifyFurnaceChangeState;
    /// <summary>
    /// Carries FurnaceBurnTime, CurrentItemBurnTime and FurnaceCookTime, in that order.
    /// </summary>
    public event Action<int, int, int> NotifyChangeBurnTime;

    //fields
    public int FurnaceBurnTime { get; set; }
    public int CurrentItemBurnTime { get; set; }
    public int FurnaceCookTime { get; set; }

    public ItemStack Source { get { return _furnaceItemStacks[0]; } set { _furnaceItemStacks[0] = value; } }
    public ItemStack Fuel { get { return _furnaceItemStacks[1]; } set { _furnaceItemStacks[1] = value; } }
    public ItemStack Result { get { return _furnaceItemStacks[2]; } set { _furnaceItemStacks[2] = value; } }

    // IInventory

    public string Name
    {
        get { return InventoryFurnaceName; }
    }

    public ItemStack this[int index]
    {
        get { return _furnaceItemStacks[index]; }
        set { _furnaceItemStacks[index] = value; }
    }

    public ItemStack DecreaseStackSize(int index, byte count)
    {
        if (_furnaceItemStacks[index] != null)
        {
            ItemStack result;
            if (_furnaceItemStacks[index].StackSize <= count)
            {
                result = _furnaceItemStacks[index];
                _furnaceItemStacks[index] = null;
                return result;
            }
            result = _furnaceItemStacks[index].SplitStack(count);

            if (_furnaceItemStacks[index].StackSize == 0)
            {
                _furnaceItemStacks[index] = null;
            }
            return result;
        }
        return null;	
    }

    public int InventoryStackLimit
    {
        get { return 64; }
    }

    public void Clear(int index)
    {
        _furnaceItemStacks[index] = null;
    }

    public void Clear()
    {
        for (var i = 0; i < _furnaceItemStacks.Length; i++)
        {
            _furnaceItemStacks[i] = null;
        }
    }

    public ItemStack[] Contents
    {
        get { return _furnaceItemStacks; }
    }

    public bool IsBurning
    {
        get { return FurnaceBurnTime > 0; }
    }

    /// <summary>
    /// True only when the source has a smelting result and the output is empty, or holds an equal
    /// item with room for it. An output of 63 plus a result of 1 gives 64 and passes; 64 plus 1
    /// fails against the 64 limit, as does any total above a lower MaxStackSize.
    /// </summary>
    private bool CanSmelt
    {
        get
        {
            if (_furnaceItemStacks[0] == null) return false;

            var itemStack = FurnaceFactory.Instance.GetSmeltingResult(_furnaceItemStacks[0]);

            if (itemStack == null) return false;

            if (_furnaceItemStacks[2] == null) return true;
            
            if (!_furnaceItemStacks[2].IsItemEqual(itemStack)) return false;

            var result = _furnaceItemStacks[2].StackSize + itemStack.StackSize;
            return result <= InventoryStackLimit && result <= itemStack.MaxStackSize;
        }
    }

    /// <summary>
    /// Adds one smelting result to the output, as a copy when the output is empty, and uses up one
    /// source item, clearing the slot at zero.
    /// </summary>
    public void SmeltItem()
    {
        if (!CanSmelt) return;
        var itemstack = FurnaceFactory.Instance.GetSmeltingResult(_furnaceItemStacks[0]);
        if (_furnaceItemStacks[2] == null)
        {
            _furnaceItemStacks[2] = itemstack.Copy();
        }
        else if (_furnaceItemStacks[2].IsItemEqual(itemstack))
        {
            _furnaceItemStacks[2].IncreaseItemCount(itemstack.StackSize);
        }

        _furnaceItemStacks[0].DecreaseItemCount(1);
        if (_furnaceItemStacks[0].StackSize <= 0)
        {
            _furnaceItemStacks[0] = null;
        }
    }


    public override void UpdateEntity()
    {
        if (!CanUpdate) return;

        // Sampled before this step, so the furnace-state event fires only on a switch between
        // burning and idle.
        var oldIsBurning = FurnaceBurnTime > 0;
        if (FurnaceBurnTime > 0)
        {
            FurnaceBurnTime--;
            DoNotifyChangeBurnTime();
        }

        // Fuel is taken only once the burn has run out and there is something to smelt. The value
        // from GetItemBurnTime is also kept in CurrentItemBurnTime, which goes out with every
        // burn-time notification.
        if (FurnaceBurnTime == 0 && CanSmelt)
        {
            CurrentItemBurnTime = FurnaceBurnTime = FurnaceFactory.GetItemBurnTime(_furnaceItemStacks[1]);

            if (FurnaceBurnTime > 0)
            {
                DoNotifyChangeBurnTime();
                if (_furnaceItemStacks[1] != null)
                {
                    // Removes one fuel item; an emptied fuel slot is cleared.
                    _furnaceItemStacks[1].SetStackSize((byte)(_furnaceItemStacks[1].StackSize - 1));
                    if (_furnaceItemStacks[1].StackSize == 0) _furnaceItemStacks[1] = null;
                    DoNotifySmeltChangeState();
                }
            }
        }
        if (IsBurning && CanSmelt)
        {
            FurnaceCookTime++;

            // At a fixed 200 steps per item, with UpdateEntity hooked to the 20-per-second tick,
            // one item takes 10 seconds.
            if (FurnaceCookTime == 200)
            {
                FurnaceCookTime = 0;
                SmeltItem();
                DoNotifySmeltChangeState();
            
            }
        }
        else
        {
            // Cook progress is lost whenever the furnace stops burning or cannot smelt.
            FurnaceCookTime = 0;
        }

        if (oldIsBurning != FurnaceBurnTime > 0)
        {
            DoNotifyFurnaceChangeState();
        }
    }


    public override string Id
    {
        get { return "Furnace"; }
    }


    private void DoNotifySmeltChangeState()
    {
        if (NotifySmeltChangeState != null)
        {
            NotifySmeltChangeState();
        }
    }

    private void DoNotifyFurnaceChangeState()
    {
        if (NotifyFurnaceChangeState != null)
        {
            NotifyFurnaceChangeState(this);
        }
    }

    private void DoNotifyChangeBurnTime()
    {
        if (NotifyChangeBurnTime != null)
        {
            NotifyChangeBurnTime(FurnaceBurnTime, CurrentItemBurnTime, FurnaceCookTime);
        }
    }
}
