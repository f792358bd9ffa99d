/// <summary>
/// A rock-material block whose dropped id is always 4, whatever its metadata.
/// </summary>
internal class StoneBlock : Block
{
	public StoneBlock(byte id)
		: base(id, BlockMaterial.Rock)
	{
	}

	public override byte IdDropped(byte blockMetaData)
	{
		return 4;
	}
}
