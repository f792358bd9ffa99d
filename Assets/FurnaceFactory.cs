/*
 * Maps each smeltable source item id to one furnace recipe, and works out how long a stack burns
 * as fuel. The private constructor fills the dictionary through AddSmelting, keyed by the
 * component's item id, so lookups take the source stack. Burn time is computed from the stack
 * alone, and ItemIsFuel tests it for a positive value.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
public class FurnaceFactory
{
    private static FurnaceFactory _instance;

    public static FurnaceFactory Instance
    {
        get { return _instance ?? (_instance = new FurnaceFactory()); }
    }

    private readonly Dictionary<int, Recipe> _smeltingList = new Dictionary<int, Recipe>();

    private FurnaceFactory()
    {
        //Плавка руды
        AddSmelting(new ItemStack(15), new ItemStack(ItemSet.Instance[155]));
        AddSmelting(new ItemStack(14), new ItemStack(ItemSet.Instance[156]));
        AddSmelting(new ItemStack(56), new ItemStack(ItemSet.Instance[154]));
        AddSmelting(new ItemStack(12), new ItemStack(20));
        AddSmelting(new ItemStack(17), new ItemStack(153));
        AddSmelting(new ItemStack(16), new ItemStack(153));

        //Приготовление пищи
        AddSmelting(new ItemStack(237), new ItemStack(ItemSet.Instance[238]));
        AddSmelting(new ItemStack(209), new ItemStack(ItemSet.Instance[210]));
        AddSmelting(new ItemStack(4), new ItemStack(ItemSet.Instance[1]));
        AddSmelting(new ItemStack(239), new ItemStack(ItemSet.Instance[240]));

        //Плавка керамики
        AddSmelting(new ItemStack(242), new ItemStack(ItemSet.Instance[244]));
    }

    /// <summary>
    /// Add recipe via component ItemStack and result ItemStack
    /// </summary>
    /// <param name="component">Component recipe</param>
    /// <param name="result">Recipe result</param>
    private void AddSmelting(ItemStack component, ItemStack result)
    {
        // This Recipe constructor gives CraftGroup.Normal and the key "FurnaceRecipe_" plus the
        // result id. Dictionary.Add throws on a repeated source id, so each source item has one
        // result.
        var recipe = new Recipe(result, "FurnaceRecipe", component);
        // In this case, we have one component, so use this.
        _smeltingList.Add(component.ItemId, recipe);
    }

    /// <summary>
    /// The indexer, GetSmeltingResult and GetSmeltingRecipe throw KeyNotFoundException for an id
    /// with no recipe; ItemIsSource tests for that case first. A null stack gives null from the two
    /// Get methods.
    /// </summary>
    public Recipe this[int id]
    {
        get { return _smeltingList[id]; }
    }
    /// <summary>
    /// Scans the recipes and returns the description of the first one whose result matches, or an
    /// empty string if none does. Sources 17 and 16 both yield 153 with key FurnaceRecipe_153, so
    /// either match gives the same text.
    /// </summary>
    public string GetDescriptionRecipe(int resultItemId)
    {
        foreach (var key in _smeltingList.Keys)
        {
            if (_smeltingList[key].CraftingResult.ItemId == resultItemId)
                return _smeltingList[key].Description;
        }

        return string.Empty;
    }
        
    public ItemStack GetSmeltingResult(ItemStack itemStack)
    {
        return (itemStack == null ? null : _smeltingList[itemStack.ItemId].CraftingResult);
    }
    public Recipe GetSmeltingRecipe(ItemStack itemStack)
    {
        return (itemStack == null ? null : _smeltingList[itemStack.ItemId]);
    }
    public bool ItemIsSource(ItemStack itemStack)
    {
        return (itemStack != null && _smeltingList.ContainsKey(itemStack.ItemId));
    }

    /// <summary>
    /// The first matching check wins. Block 44 gives 150 before the wood test runs, another wood
    /// block gives 300, a wood tool 200, item 170 gives 100 and item 153 gives 1600; anything else
    /// and null give 0.
    /// </summary>
    public static int GetItemBurnTime(ItemStack itemStack)
    {
        if (itemStack == null) return 0;

        var id = itemStack.Item.Id;
        var item = itemStack.Item;
        //Проверка на Блок
        if (itemStack.Item.IsBlock && BlockSet.Instance[id] != null)
        {
            var block = BlockSet.Instance[id];

            if (block.Id == 44)
                return 150;
            if (block.Material == BlockMaterial.Wood)
                return 300;
        }

        if (item is ItemTool && ((ItemTool)item).ToolMaterial == ToolMaterial.Wood)
            return 200;
        if (id == 170)
            return 100;
        if (id == 153)
            return 1600;

        return 0;
    }
    public static bool ItemIsFuel(ItemStack itemStack)
    {
        return (GetItemBurnTime(itemStack) > 0);
    }
}
