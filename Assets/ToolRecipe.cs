// ReSharper disable once CheckNamespace
internal class ToolRecipe
{
    /// <summary>
    /// Indexed by tool row i, giving one count per tool kind in the order of the trailing comment.
    /// </summary>
    private readonly byte[] _componentsCount = { 1, 3, 3, 2, 2 };//axe, pickaxe, shovel, sword, mattock
    /// <summary>
    /// Indexed by column j, so each column of _toolsId uses one material id.
    /// </summary>
    private readonly byte[] _componentsId = { 5, 4, 155, 156, 154 };

    private readonly byte[][] _toolsId =
    {
        new byte[]{159, 161, 160, 158, 180},//axes
        new byte[]{163, 165, 164, 162, 181},//pickaxes
        new byte[]{146, 148, 147, 157, 182},//shovel
        new byte[]{174, 176, 175, 173, 184},//sword
        new byte[]{167, 169, 168, 166, 183}//mattock
    };

    /// <summary>
    /// Adds one workbench recipe for each cell of the 5×5 table, 25 in all, then one more. For
    /// example, row 1, column 2 gives tool 164 from 3 of item 155 plus 2 of item 170.
    /// </summary>
    public void AddRecipe(CraftingFactory craftingFactory)
    {
        for (var i = 0; i < _toolsId.Length; i++)
        {
            for (var j = 0; j < _toolsId[i].Length; j++)
            {
                var item = ItemSet.Instance[_toolsId[i][j]];
                var toolsId = _componentsId[j];
                var toolsCount = _componentsCount[i];
                craftingFactory.AddWorkBenchRecipe(new ItemStack(item), CraftGroup.Tool, new ItemStack(toolsId, toolsCount), new ItemStack(170, 2));
            }
        }

        craftingFactory.AddWorkBenchRecipe(new ItemStack(ItemSet.Instance[233]), CraftGroup.Tool, new ItemStack(155, 2));
    }
}
