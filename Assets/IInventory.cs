/// <summary>
/// Slot-indexed inventory with a name, a per-stack limit, removal of part of a stack, and clearing
/// of one slot or all slots.
/// </summary>
public interface IInventory
{
    string Name { get; }

    ItemStack this[int index] { get; set; }

    ItemStack DecreaseStackSize(int index, byte count);

    int InventoryStackLimit { get; }

    void Clear(int index);

    void Clear();

    ItemStack[] Contents { get; }
}
