using UnityEngine;

/// <summary>
/// <see cref="Block" /> instantiation for Clay Block.
/// </summary>
internal class ClayBlock : Block
{
	public ClayBlock( byte id )
		: base( id, BlockMaterial.Clay )
	{
	}

	//----------------------------------------------------
	// Methods
	//----------------------------------------------------

	public override byte IdDropped( byte blockMetaData )
	{
		return base.IdDropped( blockMetaData );
	}

	public override int QuantityDropped()
	{
		return 4;
	}
}
