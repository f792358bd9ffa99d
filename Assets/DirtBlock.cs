using UnityEngine;

/// <summary>
/// <see cref="Block"/> instantiation for Dirt block.
/// </summary>
internal class DirtBlock : Block
{
	public DirtBlock( byte id )
		: base( id, BlockMaterial.Ground )
	{
	}
}
