/// <summary>
/// Cross-shaped plant with grass material that drops id 0 when broken.
/// </summary>
internal class SugarCaneBlock : CrossBlock
{
	public SugarCaneBlock(byte id)
		: base(id, BlockMaterial.Grass)
	{
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return 0;
	}
}
