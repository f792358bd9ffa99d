
// ReSharper disable once CheckNamespace
public class WorkBenchRecipe : Recipe
{
    public WorkBenchRecipe(ItemStack craftResult, CraftGroup craftGroup, params ItemStack[] components) :
        base(craftResult, craftGroup, "CraftRecipe", components) { }

    /// <summary>
    /// Only this override differs from Recipe; the description key still uses the "CraftRecipe"
    /// prefix.
    /// </summary>
    public override bool IsWorkBenchNeeded
    {
        get { return true; }
    }
}
