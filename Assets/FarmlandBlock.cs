using UnityEngine;

internal class FarmlandBlock : Block
{
	private Rect _fertileTop;

	public FarmlandBlock( byte id )
		: base( id, BlockMaterial.Ground )
	{
		NeedsRandomTicks = true;
	}

	public override void SetFaces( params byte[] tc )
	{
		base.SetFaces( tc );
		// Second portion of texture is used to check if the block is fertile
		_fertileTop = ConvertCoords( Atlas , 6 , 5 );
	}

	public override Rect GetFace( CubeFace face , CardinalDirections dir , byte metaData )
	{
		if ( face == CubeFace.Top && metaData > 1 )
		{
			return _fertileTop;
		}

		return base.GetFace( face , dir , metaData );
	}

	public override byte IdDropped( byte blockMetaData )
	{
		return Block.BlockSet[ 3 ].IdDropped( blockMetaData );
	}

	// Use this to check if farmland should turn back to dirt (Block Physics)
	public override void UpdateTick( Map map , Vector3i pos )
	{
		if ( UnityEngine.Random.Range( 0 , 500 ) != 0 )
			return;

		var data = map.GetBlockData( pos );
		var metaData = data.Data;
		var blockAboveData = map.GetBlockData( pos + Vector3i.Up );

		if ( !IsWaterNearby( map , pos ) )
		{
			if ( metaData > 0 )
			{
				data.SetData( ( byte ) ( metaData - 1 ) );
				map.SetBlockAndRecompute( data , pos , false );
			}
			else if ( blockAboveData.Block == null || blockAboveData.Block.Material != BlockMaterial.Plants )	// Make sure there are no plants planted above it
			{
				map.SetBlockAndRecompute( new BlockData( 3 , 0, 1, 1 ) , pos );
			}
		}
		else
		{
			data.SetData( 7 );
			map.SetBlockAndRecompute( data , pos , false );
		}
	}

	private bool IsWaterNearby( Map map , Vector3i pos )
	{
		var x = pos.x;
		var y = pos.y;
		var z = pos.z;
		// We loop through the available blocks (Lazy way)
		for (var neighbourX = x - 4; neighbourX <= x + 4; neighbourX++)
		{
			for ( var neighbourY = y; neighbourY <= y + 1; neighbourY++ )
			{
				for ( var neighbourZ = z - 4; neighbourZ <= z + 4; neighbourZ++ )
				{
					var block = map.GetBlock(new Vector3i(neighbourX,neighbourY,neighbourZ));

					if ( block != null && block.Material == BlockMaterial.Water )
						return true;
				}
			}
		}

		return false;
	}

	// Use this if you want to change block type depending on the neighboring block.
	// This is invoked once a block has been changed
	public override void OnNeighborBlockChange( Map map , Vector3i position )
	{
		var blockAbove = map.GetBlockData( position + Vector3i.Up );

		// If the block above is solid and isn't Plants, uproot this block (Make it into Dirt)
		if (
			blockAbove.Block != null &&
			blockAbove.Block.Material.Solid &&
			blockAbove.Block.Material != BlockMaterial.Plants
		)
		{
			map.SetBlockAndRecompute( new BlockData( 3 , 0, 1, 1 ) , position );
		}
	}
}
