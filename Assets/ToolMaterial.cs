/// <summary>
/// Immutable tool material stats plus preset instances. Constructor arguments come in the order
/// name, mining level, durability, efficiency, damage, enchantability, which differs from the
/// property order. Private setters keep the values fixed after construction. AllToolMaterials holds
/// Wood, Stone, Iron, Emerald and Gold but leaves out Custom, whose numeric stats are all zero.
/// Durability is a short, so values must stay within its range.
/// </summary>
public class ToolMaterial
{
    public static readonly ToolMaterial Wood = new ToolMaterial("WOOD", 0, 59, 2f, 0, 15);
    public static readonly ToolMaterial Stone = new ToolMaterial("STONE", 1, 131, 4f, 1, 5);
    public static readonly ToolMaterial Iron = new ToolMaterial("IRON", 2, 250, 6f, 2, 14);
    public static readonly ToolMaterial Emerald = new ToolMaterial("EMERALD", 3, 1561, 8f, 3, 10);
    public static readonly ToolMaterial Gold = new ToolMaterial("GOLD", 0, 32, 12f, 0, 22);
    public static readonly ToolMaterial Custom = new ToolMaterial("CUSTOM", 0, 0, 0.0f, 0, 0);
    public static readonly ToolMaterial[] AllToolMaterials = new ToolMaterial[] { Wood, Stone, Iron, Emerald, Gold };

    public short MaxDurability { get; private set; }
    public int MiningLevel { get; private set; }
    public float EfficiencyOnProperMaterial { get; private set; }
    public int DamageVsEntity { get; private set; }
    public int Enchantability { get; private set; }
    public string Name { get; private set; }

    public ToolMaterial(string name, int miningLevel, short maxDurability, float efficiencyOnProperMaterial, int damageVsEntity, int enchantability)
    {
        this.Name = name;
        this.Enchantability = enchantability;
        this.EfficiencyOnProperMaterial = efficiencyOnProperMaterial;
        this.MiningLevel = miningLevel;
        this.MaxDurability = maxDurability;
        this.DamageVsEntity = damageVsEntity;
    }
}
