/*
 * Holds the crafting recipes, built once in the constructor, and applies a recipe to a player
 * inventory. Every recipe goes into the full list. Recipes added through AddSimpleRecipe also go
 * into a second list, while AddWorkBenchRecipe adds WorkBenchRecipe objects to the full list only.
 * ToolRecipe adds its recipes through the same methods, so both lists keep registration order.
 * DoCraft checks a recipe against the inventory, adds the result and then removes the components.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class CraftingFactory
{
    private static CraftingFactory _instance;

    /// <summary>
    /// The instance is created on first access. The constructor is public, so other code can still
    /// build separate factories, each with its own lists.
    /// </summary>
    public static CraftingFactory Instance
    {
        get { return _instance ?? (_instance = new CraftingFactory()); }
    }

    /// <summary>
    /// Both lists hold the same Recipe objects, so a simple recipe appears in each of them.
    /// </summary>
    private readonly List<Recipe> _allRecipes = new List<Recipe>();
    private readonly List<Recipe> _simpleRecipes = new List<Recipe>();

    public CraftingFactory()
    {
        AddSimpleRecipe(new ItemStack(170, 4), CraftGroup.Tool, new ItemStack(5, 2));
        AddSimpleRecipe(new ItemStack(50, 4), CraftGroup.Tool, new ItemStack(170), new ItemStack(153));

        // The instance under construction is passed in because Instance is not assigned until this
        // constructor returns; reading Instance here would start a second construction.
        new ToolRecipe().AddRecipe(this);

        AddSimpleRecipe(new ItemStack(5, 4), CraftGroup.Block, new ItemStack(17));
        AddSimpleRecipe(new ItemStack(58), CraftGroup.Block, new ItemStack(5, 4));
        AddSimpleRecipe(new ItemStack(154, 9), CraftGroup.Item, new ItemStack(57));
        AddSimpleRecipe(new ItemStack(155, 9), CraftGroup.Item, new ItemStack(42));
        AddSimpleRecipe(new ItemStack(156, 9), CraftGroup.Item, new ItemStack(41));

        AddWorkBenchRecipe(new ItemStack(54), CraftGroup.Block, new ItemStack(5, 8));
        AddWorkBenchRecipe(new ItemStack(61), CraftGroup.Block, new ItemStack(4, 8));
        AddWorkBenchRecipe(new ItemStack(232), CraftGroup.Block, new ItemStack(5, 3), new ItemStack(35, 3));
        AddWorkBenchRecipe(new ItemStack(214), CraftGroup.Block, new ItemStack(5, 6));
        AddWorkBenchRecipe(new ItemStack(220), CraftGroup.Block, new ItemStack(155, 6));
        AddWorkBenchRecipe(new ItemStack(65, 3), CraftGroup.Block, new ItemStack(170, 7));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[187]), CraftGroup.Block, new ItemStack(ItemSet.Instance[186], 3));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[35]), CraftGroup.Block, new ItemStack(ItemSet.Instance[177], 4));

        AddWorkBenchRecipe(new ItemStack(91), CraftGroup.Block, new ItemStack(86), new ItemStack(50));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[235], 4), CraftGroup.Block, new ItemStack(86));
        // These two recipes both give 6 of item 44 and differ only in the third ItemStack argument
        // and their component. Both get the description key CraftRecipe_44, because the key uses
        // only the result's item id.
        AddWorkBenchRecipe(new ItemStack(44, 6, 3), CraftGroup.Block, new ItemStack(4, 3));
        AddWorkBenchRecipe(new ItemStack(44, 6, 0), CraftGroup.Block, new ItemStack(1, 3));

        AddWorkBenchRecipe(new ItemStack(57), CraftGroup.Item, new ItemStack(154, 9));
        AddWorkBenchRecipe(new ItemStack(41), CraftGroup.Item, new ItemStack(156, 9));
        AddWorkBenchRecipe(new ItemStack(42), CraftGroup.Item, new ItemStack(155, 9));

        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[215]), CraftGroup.Item, new ItemStack(155, 3));

        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[188]), CraftGroup.Armor, new ItemStack(ItemSet.Instance[224], 5));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[189]), CraftGroup.Armor, new ItemStack(ItemSet.Instance[224], 8));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[190]), CraftGroup.Armor, new ItemStack(ItemSet.Instance[224], 6));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[191]), CraftGroup.Armor, new ItemStack(ItemSet.Instance[224], 4));

        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[204]), CraftGroup.Armor, new ItemStack(156, 5));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[205]), CraftGroup.Armor, new ItemStack(156, 8));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[206]), CraftGroup.Armor, new ItemStack(156, 6));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[207]), CraftGroup.Armor, new ItemStack(156, 4));

        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[196]), CraftGroup.Armor, new ItemStack(155, 5));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[197]), CraftGroup.Armor, new ItemStack(155, 8));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[198]), CraftGroup.Armor, new ItemStack(155, 6));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[199]), CraftGroup.Armor, new ItemStack(155, 4));

        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[200]), CraftGroup.Armor, new ItemStack(154, 5));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[201]), CraftGroup.Armor, new ItemStack(154, 8));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[202]), CraftGroup.Armor, new ItemStack(154, 6));
        AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[203]), CraftGroup.Armor, new ItemStack(154, 4));
    }

    /// <summary>
    /// The description key becomes "CraftRecipe_" plus the result item id; for example, the recipe
    /// giving item 58 gets CraftRecipe_58.
    /// </summary>
    public void AddSimpleRecipe(ItemStack result, CraftGroup group, params ItemStack[] components)
    {
        Recipe r = new Recipe(result, group, "CraftRecipe", components);
        _allRecipes.Add(r);
        _simpleRecipes.Add(r);
    }
    public void AddWorkBenchRecipe(ItemStack result, CraftGroup group, params ItemStack[] components)
    {
        WorkBenchRecipe r = new WorkBenchRecipe(result, group, components);
        _allRecipes.Add(r);
    }

    /// <summary>
    /// Both properties return the internal lists themselves, so callers that modify them change the
    /// factory's recipes.
    /// </summary>
    public List<Recipe> SimpleRecipes
    {
        get { return _simpleRecipes; }
    }
    public List<Recipe> AllRecipes
    {
        get { return _allRecipes; }
    }

    /// <summary>
    /// Does nothing unless every component is present in the needed count and the result fits. Both
    /// checks run before any change, so a refused craft leaves the inventory as it was.
    /// </summary>
    public void DoCraft(Recipe recipe, InventoryPlayer inventory)
    {
        if (!recipe.CanBeCrafted(inventory) || !inventory.CanPutToInventory(recipe.CraftingResult))
            return;
        inventory.AddItemStackToInventory(recipe.CraftingResult);
        for (var i = 0; i < recipe.Components.Length; i++)
        {
            var stack = recipe.Components[i];
            // Each component is removed by finding one slot that holds its item and lowering that
            // slot by the full required count. For example, a component of 8 of item 5 takes 8
            // from the slot returned for item 5.
            inventory.DecreaseStackSize(inventory.GetInventorySlotContainItem(stack.Item), stack.StackSize);
        }

        inventory.CheckInventoryItems();
    }
}
