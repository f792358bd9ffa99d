/*
 * Describes one craft: the result stack, its components, a craft group and a localized
 * description. It also tests whether an inventory holds every component.
 */
using System;
using Assets.Scripts.Localizations;

// ReSharper disable once CheckNamespace
public class Recipe
{
    private readonly string _descriptionKey;
    ItemStack _craftingResult;

    public Recipe(ItemStack craftResult, string descriptionKey, params ItemStack[] components) 
        : this(craftResult, CraftGroup.Normal, descriptionKey, components) { }
    public Recipe(ItemStack craftResult, CraftGroup craftGroup, string descriptionKey, params ItemStack[] components)
    {
        CraftingResult = craftResult;
        CraftGroup = craftGroup;
        Components = components;
        // With key "FurnaceRecipe" and a result of item id 155 this gives FurnaceRecipe_155, which
        // is passed to Language.Get each time Description is read.
        _descriptionKey = string.Format("{0}_{1}", descriptionKey, craftResult.Item.Id);
    }

    public ItemStack[] Components { get; private set; }
    public CraftGroup CraftGroup { get; private set; }
    public ItemStack CraftingResult
    {
        // Calls Copy() on every read instead of returning the stored stack.
        get { return _craftingResult.Copy(); }
        private set { _craftingResult = value; }
    }
    public string Description
    {
        get { return Language.Get(_descriptionKey); }
    }
    public virtual bool IsWorkBenchNeeded
    {
        get { return false; }
    }

    /// <summary>
    /// An empty component list passes. A component fails when the inventory count for its item id
    /// and durability is below its StackSize. Any exception during the check logs the item name and
    /// counts as not craftable.
    /// </summary>
    public virtual bool CanBeCrafted(InventoryPlayer inventory)
    {
        for (var i = 0; i < Components.Length; i++)
        {
            var stack = Components[i];
            try
            {
                if (inventory.GetItemCount(stack.Item.Id, stack.ItemDurability) < stack.StackSize)
                    return false;
            }
            catch (Exception)
            {
                Logger.LogError(stack.ItemName);
                return false;
            }
        }
        return true;
    }
}
