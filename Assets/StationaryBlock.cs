/// <summary>
/// Fluid block that only passes its id and material to FluidBlock.
/// </summary>
public class StationaryBlock : FluidBlock
{
	public StationaryBlock(byte id, BlockMaterial blockMaterial)
		: base(id, blockMaterial)
	{
	}
}
