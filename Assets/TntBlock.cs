/// <summary>
/// TNT-material block that drops one item and leaves activation to the base Block.
/// </summary>
internal class TntBlock : Block
{
	public TntBlock(byte id)
		: base(id, BlockMaterial.Tnt)
	{
	}

	public override bool OnBlockActivated(Map map, Vector3i pos, byte metadata)
	{
		return base.OnBlockActivated(map, pos, metadata);
	}

	public override int QuantityDropped()
	{
		return 1;
	}
}
