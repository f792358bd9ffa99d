using System.Collections.Generic;
using Assets.Scripts.Localizations;

/// <summary>
/// This class represents items palette.
/// Shows all available items in game and let player pick it.
/// It has no constraints or capacity as Survival inventory.
/// </summary>
public sealed class InventoryCreative : InventoryPlayer
{
    private readonly string _inventoryName = Language.Get("InventoryCreative_CREATIVE_INVENTORY");

    public InventoryCreative(PlayerEntity player) : base(player)
    {
        MainInventory = new ItemStack[MaxSize];
    }

    public override int MaxSize
    {
        get { return 256; }
    }

    public override string Name
    {
        get
        {
            return _inventoryName;
        }
    }

    public override void Init()
    {
        foreach (Item t in ItemSet.Instance)
        {
            if (t == null || t.DontAddToPalette) continue;

            List<ItemStack> subItems = t.GetSubItems();
            for (int j = 0; j < subItems.Count; j++)
            {
                AddItemStackToInventory(subItems[j]);
            }
        }

        // Only given player items or ones from palette can be edited
        SetPossibilityChangeItemStack(false);
    }
}
