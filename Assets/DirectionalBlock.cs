/*
 * Gives cube blocks a horizontal facing stored in the metadata as 2 to 5 and rotates their side
 * faces through a lookup table for texturing and culling. GetMetaData writes the facing on
 * placement, GetDirection reads it back, and TransformFace turns a local face into the face that
 * points that way in the world. GetVisibleFaces combines these to build a six-bit mask of the
 * faces that a neighbour does not cover.
 */
using UnityEngine;

public class DirectionalBlock : Block
{
	/// <summary>
	/// Metadata values for the four facings. GetMetaData writes them and GetDirection reads them
	/// back.
	/// </summary>
	protected const int North = 2;
	protected const int South = 3;
	protected const int West = 4;
	protected const int East = 5;

	public const CardinalDirections DefaultDirection = CardinalDirections.North;

	public DirectionalBlock( byte id, BlockMaterial material )
		: base( id, material )
	{
	}

	/// <summary>
	/// Four rows indexed by the int value of a side face, and six columns indexed by the int value
	/// of the direction. TransformFace never uses it for Top or Bottom faces.
	/// </summary>
	private static readonly CubeFace[ ][ ] ConvertRotation = {
		new [] {
			CubeFace.Front,
			CubeFace.Back,
			CubeFace.Right,
			CubeFace.Left,
			CubeFace.Top,
			CubeFace.Bottom
		},
		new [] {
			CubeFace.Back,
			CubeFace.Front,
			CubeFace.Left,
			CubeFace.Right,
			CubeFace.Bottom,
			CubeFace.Top
		},
		new [] {
			CubeFace.Right,
			CubeFace.Left,
			CubeFace.Back,
			CubeFace.Front,
			CubeFace.Right,
			CubeFace.Right
		},
		new [] {
			CubeFace.Left,
			CubeFace.Right,
			CubeFace.Front,
			CubeFace.Back,
			CubeFace.Left,
			CubeFace.Left
		}
	};

	/// <summary>
	/// Returns position of block relative to it's direction/tilt
	/// </summary>
	/// <param name="direction" type="int">
	///     <para>
	///       Block rotation 
	///     </para>
	/// </param>
	public override CardinalDirections GetDirection( int direction ) 
	{
		switch ( direction )
		{
			case North:
				return CardinalDirections.North;
			case South:
				return CardinalDirections.South;
			case West:
				return CardinalDirections.West;

			case East:
				return CardinalDirections.East;

			default:
				// Any value outside 2 to 5 reads as North.
				return CardinalDirections.North;
		}
	}
	/// <summary>
	/// This determines which side of datablock will display the real texture of the block.
	/// </summary>
	/// <param name="localFace" type="CubeFace">
	///     <para>
	///       Block block texture
	///     </para>
	/// </param>
	/// <param name="dir" type="CardinalDirections">
	///     <para>
	///       Tilt of block
	///     </para>
	/// </param>
	public override CubeFace TransformFace( CubeFace localFace, CardinalDirections dir )
	{
		// Top and bottom faces keep their local face, and so does every face of a block facing
		// Top. Other side faces are looked up in ConvertRotation.
		return ( localFace == CubeFace.Top || localFace == CubeFace.Bottom || dir == CardinalDirections.Top ) ? localFace : ConvertRotation[ ( int )localFace ][ ( int )dir ];
	}

	public override BlockMetaData GetMetaData( CardinalDirections direction, Map map, Vector3i cursorPos )
	{
		var bmd = new BlockMetaData();

    // When IsPlacedRelativePlayer is true, the direction is flipped with Inverse before it is
    // encoded, so the stored facing is the opposite one.
    if (IsPlacedRelativePlayer())
    {
      direction = direction.Inverse();
    }

		// Top and Bottom have no case, so DataLo keeps the value a new BlockMetaData starts with.
		switch ( direction ) // Send data for block rotation
		{
			case CardinalDirections.West:
				bmd.DataLo = 4;
				break;

			case CardinalDirections.East:
				bmd.DataLo = 5;
				break;

			case CardinalDirections.North:
				bmd.DataLo = 2;
				break;

			case CardinalDirections.South:
				bmd.DataLo = 3;
				break;
		}

		return bmd;
	}

	public override bool Build( Vector3i localPos , Vector3i worldPos , Map map , MeshData mesh , bool onlyLight , BlockData blockData , global::Block block, CubeFace? onlyFace = null )
	{
		return CubicBlockBuilder.BuildDirectionalCube( localPos , worldPos , map , mesh , onlyLight , blockData , block , onlyFace );
	}

	public override byte GetVisibleFaces( BlockData blockData , Vector3i worldPos , Map map, CubeFace? onlyFace = null )
	{
		byte visibleFaces = 0;

		// realWorldPos is the chunk-local position. Neighbours inside the 16 × 256 × 16 chunk are
		// read from the chunk directly, and the rest through the map by world position.
		var realWorldPos = Chunk.ToLocalPosition( worldPos );
		var chunkPos = Chunk.ToChunkPosition( worldPos );
		var chunk = map.GetChunk( chunkPos );

		var dir = GetDirection( blockData.Data );

		for ( int i = 0; i < 6; i++ )
		{
			// When onlyFace is given, only that face's bit can be set.
			if (onlyFace.HasValue && (int)onlyFace != i)
				continue;

			// Face i is first turned into its world face, so the test looks at the neighbour in
			// the direction that face now points, while the result bit stays at the local index i.
			var cubeFace = TransformFace( CubicBlockBuilder.Faces[ i ] , dir );
			var neighbourPos = realWorldPos + Vector3i.Directions[ ( int )cubeFace ];
			BlockData neighbourBlock;

			if ( neighbourPos.x >= 0 && neighbourPos.x < 16 &&
				 neighbourPos.y >= 0 && neighbourPos.y < 256 &&
				 neighbourPos.z >= 0 && neighbourPos.z < 16 )
			{
				neighbourBlock = chunk.GetBlock( neighbourPos );
			}
			else
			{
				neighbourBlock = map.GetBlockData( worldPos + Vector3i.Directions[ ( int )cubeFace ] );
			}

			// A neighbour with id 255 leaves the face hidden.
			if ( neighbourBlock.Id == 255 )
				continue;

			var slab = neighbourBlock.Block as StoneSlabBlock;

			// A face shows next to id 0, next to a single slab, or next to a transparent block
			// unless that block has the same id and data, so identical transparent neighbours hide
			// each other. If face 2 shows, the mask gains 1 << 2 = 4.
			if ( neighbourBlock.Id == 0 || ( neighbourBlock.IsTransparent && ( neighbourBlock.Id != blockData.Id || neighbourBlock.Data != blockData.Data ) ) ||
				 ( slab != null && !slab.IsDoubleSlab ) )
			{
				visibleFaces |= ( byte )( 1 << i );
			}
		}

		return visibleFaces;
	}
}
