/// <summary>
/// Crafted-snow block that always drops four of whatever id the base Block reports.
/// </summary>
public class SnowBlock : Block
{
	public SnowBlock(byte id)
		: base(id, BlockMaterial.CraftedSnow)
	{
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return base.IdDropped(blockMetaData);
	}

	public override int QuantityDropped()
	{
		return 4;
	}
}
