/// <summary>
/// Rock-material block that takes its facing, rendering and face culling from DirectionalBlock.
/// </summary>
public class ContainerBlockDispenser : DirectionalBlock
{
	public ContainerBlockDispenser( byte id )
		: base( id, BlockMaterial.Rock )
	{
	}
}
