/// <summary>
/// Plain block on the Iron material, adding nothing beyond its constructor.
/// </summary>
public class OreStorageBlock : Block
{
    public OreStorageBlock(byte id) : base(id, BlockMaterial.Iron)
    {
    }
}
