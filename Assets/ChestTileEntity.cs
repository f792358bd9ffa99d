/// <summary>
/// Holds a fixed 27-slot item array for a chest block and exposes it through the IInventory
/// members: slot access by index, taking items out by count, clearing, and the raw Contents array.
/// AddItemStack places items by repeatedly asking the private ItemStack indexer for a slot. It then
/// either puts a copy of the stack into an empty slot or tops up the existing stack, until the
/// count is used up or no slot is left. CheckInventoryItems empties every slot whose stack is
/// flagged NeedToRemove.
/// </summary>
public class ChestTileEntity : TileEntity, IInventory
{
    private const string InventoryChestName = "inventory.chest";

    public const int ChestSize = 27;
    private readonly ItemStack[] _chestContents = new ItemStack[ChestSize];

    public string Name
    {
        get { return InventoryChestName; }
    }

    public ItemStack this[int index]
    {
        get { return _chestContents[index]; }
        set { _chestContents[index] = value; }
    }

    /// <summary>
    /// When the slot holds no more than count items, returns the whole stack and empties the slot.
    /// Otherwise it takes count items off with SplitStack and clears the slot only if nothing is
    /// left. An empty slot yields null.
    /// </summary>
    public ItemStack DecreaseStackSize(int index, byte count)
    {
        if (_chestContents[index] != null)
        {
            ItemStack result;
            if (_chestContents[index].StackSize <= count)
            {
                result = _chestContents[index];
                _chestContents[index] = null;
                return result;
            }
            result = _chestContents[index].SplitStack(count);

            if (_chestContents[index].StackSize == 0)
            {
                _chestContents[index] = null;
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
        _chestContents[index] = null;
    }

    public void Clear()
    {
        for (var i = 0; i < _chestContents.Length; i++)
        {
            _chestContents[i] = null;
        }
    }

    /// <summary>
    /// Returns the backing array itself, so writes through it, as in CheckInventoryItems, change
    /// the chest.
    /// </summary>
    public ItemStack[] Contents
    {
        get { return _chestContents; }
    }

    public override string Id
    {
        get { return "Chest"; }
    }

    private int GetFirstAvailableStackIndex(ItemStack itemStack)
    {
        for (var i = 0; i < Contents.Length; i++)
        {
            var stack = this[i];
            if (stack != null && (stack.ItemId == itemStack.ItemId && (stack.IsStackable && stack.StackSize < stack.MaxStackSize)))
            {
                return i;
            }
        }

        return -1;
    }

    private int FirstEmptyStackIndex
    {
        get
        {
            for (var i = 0; i < Contents.Length; i++)
            {
                if (this[i] == null)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Gives the slot for adding itemStack: first the earliest stack with the same ItemId that is
    /// stackable and below MaxStackSize, then the first empty slot, and -1 when neither exists.
    /// </summary>
    private int this[ItemStack itemStack]
    {
        get
        {
            var firstAvailableStackIndex = GetFirstAvailableStackIndex(itemStack);
            return firstAvailableStackIndex != -1 ? firstAvailableStackIndex : FirstEmptyStackIndex;
        }
    }

    public bool AddItemStack(ItemStack itemStack, byte count)
    {
        var added = false;
        do
        {
            var suitableSlotIndex = this[itemStack];
            if (suitableSlotIndex == -1)
            {
                break;
            }
            added = true;
            var chestContentStack = _chestContents[suitableSlotIndex];
            byte addictedItems;
            if (chestContentStack == null)
            {
                var newItemStack = itemStack.Copy();
                newItemStack.SetStackSize(count);
                this[suitableSlotIndex] = newItemStack;
                addictedItems = count;
            }
            else
            {
                addictedItems = chestContentStack.IncreaseItemCount(count);
            }
            // The amount returned by IncreaseItemCount is taken off both the source stack and
            // count, and any remainder loops back for another slot: if 40 are asked and 24 fit, 16
            // go round again.
            itemStack.DecreaseItemCount(addictedItems);
            count -= addictedItems;
        } while (count > 0);
        return added;
    }

	public void CheckInventoryItems()
	{
		for (var i = 0; i < Contents.Length; i++)
		{
			var itemStack = Contents[i];
			if (itemStack != null && itemStack.NeedToRemove)
			{
				Contents[i] = null;
			}
		}
	}
}
