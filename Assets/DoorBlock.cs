/*
 * Implements a two-block-high door in which each half stores a packed metadata byte. The low two
 * bits hold the facing, bit 4 toggles on each use, bit 8 marks the upper half, and bit 16 is set
 * when the door is placed beside a matching door. GetMetaData encodes both halves on placement,
 * OnBlockActivated flips bit 4 in both, and BreakBlock removes both and reports them to the map.
 * Size, centre offset and cursor box all come from these bits, which place the door as a
 * 0.125-thick slab against one edge of its cell.
 */
using UnityEngine;

public class DoorBlock : Block
{
	/// <summary>
	/// Each side array holds two entries: index 0 for the lower half and 1 for the upper, chosen by
	/// bit 8 in GetFace.
	/// </summary>
	private readonly Rect[] _forward;
	private readonly Rect[] _back;
	private readonly Rect[] _right;
	private readonly Rect[] _left;

	// Vertical faces are permanent
	private Rect _up;
	private Rect _down;

  public DoorBlock( byte id, BlockMaterial material ) : base( id, material )
  {
		_forward = new Rect[2];
		_back = new Rect[2];
		_right = new Rect[2];
		_left = new Rect[2];
		IsCube = false;
	}

	/// <summary>
	/// The upper half (bit 8) returns id 0, so only the lower half yields a real item id. The
	/// material decides between the two door ids.
	/// </summary>
	public override byte IdDropped( byte blockMetaData )
	{
		return ( blockMetaData & 8 ) != 0 ? (byte)0 : Material == BlockMaterial.IronDoor ? (byte)220 : (byte)214;
	}

	/// <summary>
	/// The preview takes the lower back texture and doubles its height, so it spans two atlas
	/// cells.
	/// </summary>
	public override Rect GetPreviewFace(CubeFace face, byte metaData = 0)
	{
		return new Rect(_back[0].xMin, _back[0].yMin, _back[0].width, _back[0].height * 2);
	}

	public override void SetFaces( params byte[] tc )
	{
		// Get 'hi' textures (using upper metaData) using +1 to the texture coordinates on 'tc'
		//  -> forward
		SetFace( ConvertCoords( Atlas , ( byte )( tc[ 0 ] + 1 ) , tc[ 1 ] , -1, 1 ) , CubeFace.Front , true );
		SetFace( ConvertCoords( Atlas , ( byte )( tc[ 2 ] + 1 ) , tc[ 3 ] , -1, 1 ) , CubeFace.Front , false );

		//  -> back
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] ) , CubeFace.Back , true );
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 2 ] , tc[ 3 ] ) , CubeFace.Back , false );

		//	-> right
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 0.125f, 1 ) , CubeFace.Right , true );
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 0.125f, 1 ) , CubeFace.Right , false );

		//	-> left
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 0.125f, 1 ) , CubeFace.Left , true );
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 0.125f, 1 ) , CubeFace.Left , false );

		// Top and bottom use a 0.125-high strip of the same cell, stored once because the two
		// halves do not differ here.
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 1f, 0.125f ) , CubeFace.Top , false );
		SetFace( ConvertCoords( Atlas , ( byte )tc[ 0 ] , tc[ 1 ] , 1f, 0.125f ) , CubeFace.Bottom , false );
	}

	public override Vector3 GetSize(BlockData blockData)
	{
		// Data & 7 mixes the facing bits with bit 4, so toggling bit 4 turns the slab by 90
		// degrees, e.g. 1 (thin along z) becomes 5 (thin along x). Bits 8 and 16 are masked out.
		switch(blockData.Data & 7)
		{
			case 1:
			case 3:
			case 4:
			case 6:
				return new Vector3(1, 1, 0.125f);
			case 0:
			case 2:
			case 5:
			case 7:
				return new Vector3(0.125f, 1, 1);
		}

		return Vector3.one;
	}

	public override Vector3 GetCursorSize(BlockData blockData)
	{
		// The cursor box grows by 0.01 on x and z and by 1.01 on y, so it covers both halves.
		return GetSize(blockData) + new Vector3(0.01f, 1.01f, 0.01f);
	}

	public override Vector3 GetCenterOffset(BlockData blockData)
	{
		// Each value of Data & 7 pushes the slab 0.4375 from the centre, which puts the
		// 0.125-thick slab flush with that edge (0.4375 + 0.0625 = 0.5).
		var open = ( blockData.Data & 16 ) == 16;
		var forward = ( blockData.Data & 4 ) == 4;

		var offset = new Vector3();
		
		switch(blockData.Data & 7)
		{
			// South
			case 3:
			case 4:
				offset.Set(0, 0, 0.4375f);
				break;

			// North
			case 1:
			case 6:
				offset.Set(0, 0, -0.4375f);
				break;

			// West
			case 2:
			case 7:
				offset.Set(-0.4375f, 0, 0);
				break;

			// East
			case 0:
			case 5:
				offset.Set(0.4375f, 0, 0);
				break;
			default:
				return Vector3.zero;
		}

		// When bits 4 and 16 are both set, the offset flips to the opposite edge, e.g. data 20 (4
		// | 16) gives Data & 7 = 4, so z moves from +0.4375 to −0.4375.
		return offset * ((forward && open) ? -1 : 1);
	}

	public override Vector3 GetCursorCenterOffset(BlockData blockData)
	{
		// The cursor centre moves half a block up from the lower half or half a block down from
		// the upper, so the doubled-height box spans both blocks.
		var high = (blockData.Data & 8) == 8 ? -0.5f : 0.5f;

		return GetCenterOffset(blockData) + new Vector3(0,high,0);
	}

	public override CardinalDirections GetDirection( int direction )
	{
		// Only the low two bits hold the facing, so bits 4, 8 and 16 never change the direction.
		switch ( direction &  3)
		{
			case 3:
				return CardinalDirections.South;
			case 1:
				return CardinalDirections.North;
			case 0:
				return CardinalDirections.West;
			case 2:
  			return CardinalDirections.East;
			default:
				return CardinalDirections.North;
		}
	}

  	
	/// <summary>
	/// hi picks the upper-half slot, and Top and Bottom ignore it.
	/// </summary>
	private void SetFace( Rect coord, CubeFace face, bool hi )
	{
		switch ( face )
		{
			case CubeFace.Front:
				_forward[ hi ? 1 : 0 ] = coord;
				break;

			case CubeFace.Back:
				_back[ hi ? 1 : 0 ] = coord;
				break;

			case CubeFace.Right:
				_right[ hi ? 1 : 0 ] = coord;
				break;

			case CubeFace.Left:
				_left[ hi ? 1 : 0 ] = coord;
				break;

			case CubeFace.Top:
				_up = coord;
				break;

			case CubeFace.Bottom:
				_down = coord;
				break;
		}
	}

	public override Rect GetFace( CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
	{
		// Bit 8 marks the upper half, whose side textures sit in slot 1.
		var hi = ( metaData & 8 ) == 8;

		switch ( face )
		{
			case CubeFace.Top:
				return _up;
			case CubeFace.Bottom:
				return _down;
			case CubeFace.Front:
				return _forward[ hi ? 1 : 0 ];
			case CubeFace.Back:
				return _back[ hi ? 1 : 0 ];
			case CubeFace.Right:
				return _right[ hi ? 1 : 0 ];
			case CubeFace.Left:
				return _left[ hi ? 1 : 0 ];
			default:
			{
				return new Rect(0,0,0,0);
			}
		}
	}

  	public override bool Build( Vector3i localPos , Vector3i worldPos , Map map , MeshData mesh , bool onlyLight , BlockData blockData , global::Block block, CubeFace? onlyFace = null )
	{
  		return DoorBuilder.BuildDoor(localPos, worldPos, map, mesh, onlyLight, blockData, onlyFace);
	}

	public override MeshData BuildTool( byte metaData = 0 )
	{
		return DoorBuilder.BuildDoorTool( this );
	}

	public override bool CanBePlaced( Map map , CardinalDirections side , Vector3i hitPosition )
	{
		// The lower half goes in the cell beside the clicked face, and the cell above it must not
		// hold a destroyable block that is not replaceable.
		var newPos = hitPosition + ( Vector3i ) side;

		var blockData = map.GetBlockData( newPos + Vector3i.Up ); // Checks if it has enough height to be placed there

		// Check if the upper block is destroyable, if not, don't let it be placed there
		if ( blockData.IsDestroyable && !blockData.Block.Material.Replaceable )
		{
			return false;
		}

		// Disables the ability of placing a door atop a snow material block
		var targetBlock = map.GetBlock( newPos );

		// A Grass material in the target cell also blocks placement.
		var IsNotSnowCover = !( targetBlock != null && ( targetBlock.Material == BlockMaterial.Snow || targetBlock.Material == BlockMaterial.Grass ) );

		var blockBelowPos = newPos + Vector3i.Down;
		var blockBelow = map.GetBlock(blockBelowPos);
		// The supporting block must exist, be opaque, not be leaves and not have id 44.
		var IncidentBlockIsRight =
			blockBelow != null &&
			!blockBelow.Transparent &&
			blockBelow.Material != BlockMaterial.Leaves &&
			blockBelow.Id != 44;
			// Isn't surrounded by air, slabs, glass, leaves, or ladders

		return IncidentBlockIsRight && IsNotSnowCover && base.CanBePlaced( map , side , hitPosition ) &&
			   side == CardinalDirections.Top; // Must be on the ground
	}

	/// <summary>
	/// Each placement direction maps to a facing value and to an offset one cell up and to the
	/// side, where an existing door is looked for, e.g. East gives 2 and checks (0, 1, −1) from the
	/// cursor.
	/// </summary>
	public override BlockMetaData GetMetaData( CardinalDirections direction , Map map , Vector3i cursorPos )
	{
		var bmd = new BlockMetaData();

		//To stop clipping, I'm using cross referencing so that East gets West, and vice versa
		Vector3i relativePos;
		switch ( direction )
		{
			case CardinalDirections.East:
				bmd.DataLo = 2;
				relativePos = new Vector3i(0, 1, -1);
        		break;
			case CardinalDirections.West:
				bmd.DataLo = 0;
				relativePos = new Vector3i(0, 1, 1);
				break;
			case CardinalDirections.South:
				bmd.DataLo = 3;
				relativePos = new Vector3i(-1, 1, 0);
				break;
			case CardinalDirections.North:
				bmd.DataLo = 1;
				relativePos = new Vector3i(1, 1, 0);
				break;
			default:
				bmd.DataLo = 2;
				relativePos = new Vector3i(-1, 1, 0);
				break;
		}

    		BlockData otherBlockData = map.GetBlockData(cursorPos + relativePos);
    		// If that cell holds a door with this id and exactly the same data, bit 16 is added,
    		// e.g. 2 becomes 18, which GetCenterOffset later uses to mirror the opened door.
    		if (otherBlockData.Block != null && otherBlockData.Block.Id == Id && otherBlockData.Data == bmd.DataLo)
    		{
            bmd.DataLo = (byte) (bmd.DataLo | 16);
   		}

		bmd.Direction = new Vector3i( 0 , 1 , 0 );

		// Register block meta data for tile line data (DataBits)
		// High for Upper block
		// Low for Lower block and frame data
		bmd.DataHi = (byte) (bmd.DataLo | 8);

		// For East the lower half gets 2 and the upper half 10 (2 | 8), or 18 and 26 with bit 16
		// set.
		return bmd;
	}

	/// <summary>
	/// The clicked half and its partner (one block down from the upper half, one block up from the
	/// lower) each get bit 4 flipped and are recomputed, which keeps both halves in step.
	/// </summary>
	public override bool OnBlockActivated( Map map , Vector3i position , byte metadata )
	{
		var blockData = map.GetBlockData( position );
    	
		var isHigh = ( blockData.Data & 8 ) == 8; // Check if the current block is the upper block

		// Play sound when block is interacted
		Audio.PlaySoundAudioClip( ( blockData.Data & 4 ) > 0 ? AudioContainer.Instance.DoorClose : AudioContainer.Instance.DoorOpen );

		// Swap states on both doors
		blockData.SetData( ( byte ) ( blockData.Data ^ 4 ) ); // To swap bit, just use XOR
		map.SetBlockAndRecompute( blockData , position );

   		var upperBlockPos = position + ( isHigh ? Vector3i.Down : Vector3i.Up );
    	var otherBlockData = map.GetBlockData( upperBlockPos );
		otherBlockData.SetData( ( byte ) ( otherBlockData.Data ^ 4 ) );
    	map.SetBlockAndRecompute( otherBlockData , upperBlockPos );

		// Whichever half was clicked, the use event names the lower half's position.
		map.OnUseBlock( ( isHigh ) ? upperBlockPos : position );

		// Returns true for every click.
		return true;
	}

	public override void OnNeighborBlockChange( Map map , Vector3i position )
	{
		// Only a null block below triggers breaking. HarvestBlock runs before BreakBlock.
		var blockBelow = map.GetBlock( position + Vector3i.Down );
	
		if ( blockBelow == null )
		{
			HarvestBlock( map , position );
			BreakBlock( map , position );
		}
	}

	public override bool BreakBlock( Map map , Vector3i position, float? particlesLight = null, bool sendEvent = true )
	{
		// Removes this half, then removes the other half one block down or up if that cell also
		// holds a door, and when sendEvent is true reports the changes to the map with new id 0.
		var blockData = map.GetBlockData( position );

		// Make sure the block is a doorblock
		if ( blockData.Block is DoorBlock )
		{
			// Break the current block
			map.RemoveBlock( position );
			
			// Send notification so Server knows that the block is destroyed
			if ( sendEvent)
				map.OnSetBlock( position , 0 , blockData.Block == null?(byte)0:blockData.Id , 0 , blockData.Data );
			
			// Check if there's another door above or below the current block destroyed then later destroy it as well
			var isHigh = ( blockData.Data & 8 ) == 8;
			var otherBlockPos = ( isHigh ? position + Vector3i.Down : position + Vector3i.Up );
			var affectedBlockData = map.GetBlockData( otherBlockPos );

			// The partner is removed only if it is a door. The second event is still sent when
			// sendEvent is true, and it always names the lower half's position and data, with the
			// id read from the other cell.
			if ( affectedBlockData.Block is DoorBlock )
			{
				map.RemoveBlock( otherBlockPos );
			}

			// Send destroyed block event to Server
			if ( sendEvent)
				map.OnSetBlock( ( isHigh ? otherBlockPos : position ) , 0 , affectedBlockData.Block == null?(byte)0:affectedBlockData.Id , 0 , ( isHigh ? affectedBlockData.Data : blockData.Data ) );

            // Crush particles appear only at this half's position, and only when a light value is
            // passed in.
            if (particlesLight.HasValue)
              BlockCrushParticles.Instance.ShowCrashParticles(position, blockData, particlesLight.Value);

			return true;
		}

		// If the data at position is not a door, the map is left unchanged and false is returned.
		return false;
	}

	/// <summary>
	/// Bits 0 to 3 start set, so the four side faces always draw. Only bits 4 and 5, tested against
	/// Vector3i.Directions[4] and [5], depend on neighbours, and onlyFace is not consulted.
	/// </summary>
	public override byte GetVisibleFaces( BlockData blockData , Vector3i worldPos , Map map, CubeFace? onlyFace = null )
	{
		byte visibleFaces = 15;

		var realWorldPos = Chunk.ToLocalPosition( worldPos );
		var chunkPos = Chunk.ToChunkPosition( worldPos );
		var chunk = map.GetChunk( chunkPos );

		for ( int i = 4; i < 6; i++ )
		{
			var neighbourPos = realWorldPos + Vector3i.Directions[ i ];
			BlockData neighbourBlock;

			// Check top, down, left & right blocks to make some faces visible
			if ( neighbourPos.x >= 0 && neighbourPos.x < 16 &&
				 neighbourPos.y >= 0 && neighbourPos.y < 256 &&
				 neighbourPos.z >= 0 && neighbourPos.z < 16 )
			{
				neighbourBlock = chunk.GetBlock( neighbourPos );
			}
			else
			{
				neighbourBlock = map.GetBlockData( worldPos + Vector3i.Directions[ i ] );
			}

			if ( neighbourBlock.Id == 255 )
				continue;

			// Unlike DirectionalBlock, a transparent neighbour hides the face only when it has the
			// same id, whatever its data, so the two halves of one door hide the faces they share.
			if ( neighbourBlock.Id == 0 ||
				 ( neighbourBlock.IsTransparent && neighbourBlock.Id != blockData.Id ) )
			{
				visibleFaces |= ( byte )( 1 << i );
			}
		}

		return visibleFaces;
	}

	public bool IsDoorOpen( Map map , int x , int y , int z )
	{
		// Reads bit 4 of the data at (x, y, z) and returns true when it is set. The block there is
		// not checked to be a door.
		return !( ( map.GetBlockData( x , y , z ).Data & 4 ) == 0 );
	}


}
