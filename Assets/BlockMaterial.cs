/// <summary>
/// Describes the physical traits a block can have (burnability, replaceability, mobility, tool
/// need, transparency, liquid and solid state) and publishes a fixed set of shared instances built
/// once in static fields. Each instance starts from the constructor's defaults (solid, opaque,
/// mobility 0) and is then adjusted through private chaining setters, so no property can change
/// after type initialisation. No equality is overridden, so callers comparing materials with ==
/// match by reference: Ground, Sand, Sponge and Clay carry identical flags but are still told
/// apart.
/// </summary>
public class BlockMaterial
{
    #region Constructor

    /// <summary>
    /// Defaults every material gets before any setter runs; a material built with no setters, such
    /// as Ground, keeps exactly these.
    /// </summary>
    public BlockMaterial()
    {
        RequiresTool = false;
        CanBurn = false;
        Liquid = false;
        Solid = true;
        Transparent = false;
        MobilityFlag = 0; // NORMAL
        Replaceable = false;
    }

    #endregion

    #region Properties

    public bool CanBurn { get; private set; }
    public bool Replaceable { get; private set; }
    /// <summary>
    /// 0 is set by the constructor, 1 by SetNoPushMobility and 2 by SetImmovableMobility; no other
    /// value is ever assigned.
    /// </summary>
    public int MobilityFlag { get; private set; }
    public bool RequiresTool { get; private set; }
    public bool Transparent { get; private set; }
    public bool Liquid { get; private set; }
    public bool Solid { get; private set; }

    #endregion

    #region Settings

    /// <summary>
    /// Each setter changes one trait and returns the same instance so calls can be chained in a
    /// single field initialiser; being private, they can only run inside this class.
    /// </summary>
    private BlockMaterial SetRequiresTool()
    {
        RequiresTool = true;
        return this;
    }

    private BlockMaterial SetBurning()
    {
        CanBurn = true;
        return this;
    }

    /// <summary>
    /// Mobility setters overwrite one another, so in a chain the last one called decides the flag.
    /// </summary>
    private BlockMaterial SetNoPushMobility()
    {
        MobilityFlag = 1;
        return this;
    }
    private BlockMaterial SetImmovableMobility()
    {
        MobilityFlag = 2;
        return this;
    }

    private BlockMaterial SetReplaceable()
    {
        Replaceable = true;
        return this;
    }

    private BlockMaterial SetTransparent()
    {
        Transparent = true;
        return this;
    }

    /// <summary>
    /// Resets Transparent to false, undoing an earlier SetTransparent in the same chain.
    /// </summary>
    private BlockMaterial SetOpaque()
    {
        Transparent = false;
        return this;
    }

    /// <summary>
    /// Also clears Solid, so a liquid material is never solid whatever order the calls around it
    /// take.
    /// </summary>
    private BlockMaterial SetLiquid()
    {
        Liquid = true;
        Solid = false;
        return this;
    }

    private BlockMaterial SetNotSolid()
    {
        Solid = false;
        return this;
    }

    #endregion

    #region Material Types

    /// <summary>
    /// Every block given the same material shares one of these objects, which is what reference
    /// comparisons against them rely on.
    /// </summary>
    public static readonly BlockMaterial Air = new BlockMaterial().SetReplaceable().SetTransparent().SetNotSolid();
    public static readonly BlockMaterial Grass = new BlockMaterial().SetTransparent().SetReplaceable();
    public static readonly BlockMaterial Ground = new BlockMaterial();
    public static readonly BlockMaterial Wood = new BlockMaterial().SetBurning();
    public static readonly BlockMaterial WoodDoor = new BlockMaterial().SetBurning().SetTransparent();
    public static readonly BlockMaterial Rock = new BlockMaterial().SetRequiresTool();
    public static readonly BlockMaterial Iron = new BlockMaterial().SetRequiresTool();
    public static readonly BlockMaterial IronDoor = new BlockMaterial().SetRequiresTool().SetTransparent();
    public static readonly BlockMaterial Anvil = new BlockMaterial().SetRequiresTool().SetImmovableMobility();
    /// <summary>
    /// Water and Lava end with the same flags (transparent, liquid, not solid, mobility 1,
    /// replaceable) although their setters run in different orders.
    /// </summary>
    public static readonly BlockMaterial Water = new BlockMaterial().SetTransparent().SetLiquid().SetNoPushMobility().SetReplaceable();
    public static readonly BlockMaterial Lava = new BlockMaterial().SetNoPushMobility().SetReplaceable().SetLiquid().SetTransparent();
    public static readonly BlockMaterial Leaves = new BlockMaterial().SetBurning().SetNoPushMobility();
    public static readonly BlockMaterial Plants = new BlockMaterial().SetTransparent().SetNoPushMobility().SetNotSolid();
    public static readonly BlockMaterial Vine = new BlockMaterial().SetTransparent().SetBurning().SetNoPushMobility().SetReplaceable();
    public static readonly BlockMaterial Sponge = new BlockMaterial();
    public static readonly BlockMaterial Cloth = new BlockMaterial().SetBurning();
    public static readonly BlockMaterial Bed = new BlockMaterial().SetBurning().SetTransparent();
    public static readonly BlockMaterial Fire = new BlockMaterial().SetTransparent().SetNoPushMobility().SetNotSolid();
    public static readonly BlockMaterial Sand = new BlockMaterial();
    public static readonly BlockMaterial Circuits = new BlockMaterial().SetNoPushMobility();
    public static readonly BlockMaterial Torch = new BlockMaterial().SetNoPushMobility().SetTransparent();
    public static readonly BlockMaterial Ladder = new BlockMaterial().SetNoPushMobility().SetTransparent();
    public static readonly BlockMaterial Glass = new BlockMaterial().SetTransparent();
    public static readonly BlockMaterial RedStoneLight = new BlockMaterial().SetTransparent();
    public static readonly BlockMaterial Tnt = new BlockMaterial().SetBurning();
    public static readonly BlockMaterial Coral = new BlockMaterial().SetNoPushMobility();
    public static readonly BlockMaterial Unused = new BlockMaterial().SetTransparent();
    public static readonly BlockMaterial Ice = new BlockMaterial().SetTransparent();
    /// <summary>
    /// Snow combines RequiresTool with Replaceable and mobility 1, while CraftedSnow only requires
    /// a tool.
    /// </summary>
    public static readonly BlockMaterial Snow = new BlockMaterial().SetTransparent().SetReplaceable().SetNoPushMobility().SetRequiresTool();
    public static readonly BlockMaterial CraftedSnow = new BlockMaterial().SetRequiresTool();
    public static readonly BlockMaterial Cactus = new BlockMaterial().SetTransparent().SetNoPushMobility();
    public static readonly BlockMaterial Clay = new BlockMaterial();
    public static readonly BlockMaterial Pumpkin = new BlockMaterial().SetNoPushMobility();
    public static readonly BlockMaterial DragonEgg = new BlockMaterial().SetNoPushMobility();
    public static readonly BlockMaterial Portal = new BlockMaterial().SetImmovableMobility();
    public static readonly BlockMaterial Cake = new BlockMaterial().SetImmovableMobility();
    public static readonly BlockMaterial Web = new BlockMaterial().SetRequiresTool().SetNoPushMobility();
    public static readonly BlockMaterial Piston = new BlockMaterial().SetImmovableMobility();

    #endregion
}
