/// <summary>
/// Plain block with sand material and no behavior beyond the base Block.
/// </summary>
internal class SandBlock : Block
{
	public SandBlock(byte id)
		: base(id, BlockMaterial.Sand)
	{
	}
}
