/// <summary>
/// Ground-material block that drops one item of the id the base Block reports.
/// </summary>
public class SnowGrassBlock : Block
{
	public SnowGrassBlock(byte id)
		: base(id, BlockMaterial.Ground)
	{
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return base.IdDropped(blockMetaData);
	}

	public override int QuantityDropped()
	{
		return 1;
	}
}
