/*
 * A 36-slot player inventory that adds tool rules to mining: whether a block can be harvested, and
 * how long digging takes with the held tool.
 */
using Assets.Scripts.Localizations;

/// <summary>
/// Keeps player's inventory.
/// </summary>
public sealed class InventorySurvival : InventoryPlayer
{
    private readonly string _inventoryName = Language.Get("InventorySurvival_SURVIVAL_INVENTORY");

    public InventorySurvival(PlayerEntity player) : base(player)
    {
        MainInventory = new ItemStack[MaxSize];
    }

    public override int MaxSize
    {
        get { return 36; }
    }

    public override string Name
    {
        get
        {
            return _inventoryName;
        }
    }

    /// <summary>
    /// Blocks without RequiresTool can always be harvested; otherwise the held hot bar stack must
    /// be able to harvest the block and have strength above 1.
    /// </summary>
    public override bool CanHarvestBlock(Block block)
    {
        if (!block.Material.RequiresTool)
        {
            return true;
        }

        if (CurrentItemIndex != -1)
        {
            ItemStack itemstack = HotBar[CurrentItemIndex];
            return itemstack != null && itemstack.CanHarvestBlock(block) && itemstack.GetStrVsBlock(block) > 1f;
        }
        return false;
    }

    /// <summary>
    /// Starts at 1.5 and multiplies by 3.33 for a wrong tool on an ore block or an empty hand on a
    /// tool-needing block, then divides by tool strength: strength 4 on a harvestable block gives
    /// 0.375.
    /// </summary>
    protected override float GetCurrentToolDigModifier(Block block)
    {
        float modifier = 1.5f;
        ItemStack currentTool = CurrentItem;
        if (currentTool != null)
        {
            if (!currentTool.CanHarvestBlock(block) && block is OreBlock)
            {
                modifier *= 3.33f;
            }
            modifier /= currentTool.GetStrVsBlock(block);
        }
        else if (block.Material.RequiresTool)
            //If not correct tool and something needs correct tool to pickup
        {
            modifier *= 3.33f;
        }


        return modifier;
    }

    public override float GetCurrentToolDigTime(Block block)
    {
        // A hungry player holding food gets a fixed 2; otherwise, for example, hardness 3 with an
        // empty hand on a block needing no tool gives 3 × 1.5 × DigTime.
        bool isHungry = Player.IsFoodInHand() && Player.IsHungry;
        return isHungry ? 2 : block.BlockHardness * GetCurrentToolDigModifier(block) * Globals.DigTime;
    }
}
