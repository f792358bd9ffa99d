/// <summary>
/// Plain block with sponge material and no behavior beyond the base Block.
/// </summary>
public class SpongeBlock : Block
{
	public SpongeBlock(byte id)
		: base(id, BlockMaterial.Sponge)
	{
	}
}
