/*
 * Ground block that swaps its four side textures for a snow side while its metadata is 1, and
 * keeps that flag in step with what lies on top. OnNeighborBlockChange writes the flag, GetFace
 * reads it, and breaking the block drops id 3.
 */
using UnityEngine;

/// <summary>
/// <see cref="Block"/> instantiation for Grass block
/// </summary>
internal class DirtWithGrassBlock : Block
{
	private Rect _snowSide;

	public DirtWithGrassBlock( byte id )
		: base( id, BlockMaterial.Ground )
	{
	}

	public override void SetFaces( params byte[] tc )
	{
		base.SetFaces( tc );
		_snowSide = ConvertCoords( Atlas, 4, 4 );
	}

	public override Rect GetFace( CubeFace face, CardinalDirections dir, byte metaData )
	{
		switch ( face )
		{
			case CubeFace.Front:
			case CubeFace.Back:
			case CubeFace.Right:
			case CubeFace.Left:
        // Only metadata 1 selects the snow side. Other values, and the top and bottom faces, fall
        // through to the base texture.
        if (metaData == 1)
				{
					return _snowSide;
				}
        break;
		}

		return base.GetFace( face, dir, metaData );
	}

	public override byte IdDropped( byte blockMetaData )
	{
		return 3;
	}

	public override void OnNeighborBlockChange( Map map , Vector3i position )
	{
		// Check above the block
		var blockAbove = map.GetBlock( position + Vector3i.Up );
		var blockData = map.GetBlockData(position);
		// The flag is 1 when the block above has Snow or CraftedSnow material, and 0 when it has
		// another material or when GetBlock returns null there.
		var metaData = ( byte ) ((blockAbove != null
			&& ( blockAbove.Material == BlockMaterial.Snow || blockAbove.Material == BlockMaterial.CraftedSnow )
		) ? 1 : 0);

		// If metaData isn't modified, ignore
		if (metaData == blockData.Data)
			return;

		// Set block metaData
		blockData.SetData( metaData );
		map.SetBlockAndRecompute( blockData , position );
	}
}
