/// <summary>
/// Plain block with sand material and no behavior beyond the base Block.
/// </summary>
public class SoulSandBlock : Block
{
	public SoulSandBlock(byte id)
		: base(id, BlockMaterial.Sand)
	{
	}
}
