/*
 * A two-cell bed whose metadata packs a facing in the low two bits (0 South, 1 West, 2 North, 3
 * East) and a head flag in bit 0x8. SetFaces fills per-half texture rects that GetFace picks by
 * that flag, and TransformFace lets GetVisibleFaces test the world neighbour behind each side.
 * CanBePlaced checks the clicked cell and the next cell along the player's facing, GetMetaData
 * yields the foot and head values, and BreakBlock removes both halves together.
 */
using UnityEngine;

public class BedBlock : Block {
	private Rect _forward;
	private Rect _back;
	/// <summary>
	/// Index 0 holds the rect for the half without the 0x8 flag and index 1 the rect for the half
	/// with it, as written by SetFace and read by GetFace.
	/// </summary>
	private readonly Rect[] _right;
	private readonly Rect[] _left;
	private readonly Rect[] _up;
	private readonly Rect[] _down;

	public BedBlock(byte id) : base(id, BlockMaterial.Bed) {
		_up = new Rect[2];
		_down = new Rect[2];
		_right = new Rect[2];
		_left = new Rect[2];
		IsCube = false;
	}

	/// <summary>
	/// The half with the head flag drops id 0, and the other half returns the fixed id 232.
	/// </summary>
	public override byte IdDropped(byte blockMetaData) {
		return (IsBlockHeadOfBed(blockMetaData)) ? (byte)0 : (byte)232;
	}

	public static bool IsBlockHeadOfBed(byte data){
		return ((data & 0x8) != 0);
	}

	public override Rect GetPreviewFace(CubeFace face, byte metaData = 0)
	{
		switch(face)
		{
			case CubeFace.Front: return _back;
			// The side, top and bottom previews stretch the index 0 rect to twice its width. The
			// front preview shows the back rect and the right preview shows the front rect.
			case CubeFace.Back: return new Rect(_right[0].x, _right[0].y, _right[0].width * 2, _right[0].height);
			case CubeFace.Right: return _forward;
			case CubeFace.Left: return new Rect(_left[0].x, _left[0].y, _left[0].width * 2, _left[0].height);
			case CubeFace.Top: return new Rect(_up[0].x, _up[0].y, _up[0].width * 2, _up[0].height);
			case CubeFace.Bottom: return new Rect(_down[0].x, _down[0].y, _down[0].width * 2, _down[0].height);
			default: return new Rect(0, 0, 0, 0);
		}	
	}

	public override void SetFaces(params byte[] tc) {
	    // Reads 14 values as x/y pairs: 0–1 back, 2–3 sides and 4–5 top of the index 0 half, 6–7
	    // front, 8–9 sides and 10–11 top of the flagged half, and 12–13 bottom for both halves.
	    // Side faces pass an offset of (0, 0.4375) and 0.5625 where top and bottom pass 1f, the
	    // same 0.5625 that GetSize uses as height.
	    SetFace(ConvertCoords(Atlas, tc[0], tc[1], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Back, false);
		SetFace(ConvertCoords(Atlas, tc[2], tc[3], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Left, false);
		SetFace(ConvertCoords(Atlas, tc[2], tc[3], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Right, false);
		SetFace(ConvertCoords(Atlas, tc[4], tc[5], 1f, 1f), CubeFace.Top, false);
		SetFace(ConvertCoords(Atlas, tc[12], tc[13], 1f, 1f), CubeFace.Bottom, false);
		SetFace(ConvertCoords(Atlas, tc[6], tc[7], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Front, true);
		SetFace(ConvertCoords(Atlas, tc[8], tc[9], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Left, true);
		SetFace(ConvertCoords(Atlas, tc[8], tc[9], new Vector2(0, 0.4375f), 1f, 0.5625f), CubeFace.Right, true);
		SetFace(ConvertCoords(Atlas, tc[10], tc[11], 1f, 1f), CubeFace.Top, true);
		SetFace(ConvertCoords(Atlas, tc[12], tc[13], 1f, 1f), CubeFace.Bottom, true);
	}

	private void SetFace(Rect coord, CubeFace face, bool far) {
		switch (face) {
			case CubeFace.Front:
				_forward = coord;
				break;
			case CubeFace.Back:
				_back = coord;
				break;
			case CubeFace.Right:
				_right[far ? 1 : 0] = coord;
				break;
			case CubeFace.Left:
				_left[far ? 1 : 0] = coord;
				break;
			case CubeFace.Top:
				_up[far ? 1 : 0] = coord;
				break;
			case CubeFace.Bottom:
				_down[far ? 1 : 0] = coord;
				break;
			default:
				break;
		}
	}

	public override Vector3 GetSize(BlockData blockData) {
		return new Vector3(1, 0.5625f, 1);
	}

	public override Vector3 GetCursorSize(BlockData blockData) {
		//extra 0.01 to fix z-fight
		bool byZ = ((blockData.Data & 0x3) == 1) || ((blockData.Data & 0x3) == 3);

		// For directions 1 and 3 the cursor spans two cells along X, and otherwise along Z. The
		// height is 0.5625 plus the same 0.01 margin.
		return byZ ? new Vector3(2.01f, 0.5725f, 1.01f) : new Vector3(1.01f, 0.5725f, 2.01f); 
	}

	public override Vector3 GetCenterOffset(BlockData blockData) {
		// Lowers the 0.5625-high box by (1 − 0.5625) / 2 = 0.21875 so its bottom meets the cell
		// floor: −0.21875 − 0.28125 = −0.5.
		return new Vector3(0, -0.21875f, 0);
	}

	public override Vector3 GetCursorCenterOffset(BlockData blockData) {
		
		int direction = blockData.Data & 0x3;
		// Moves the two-cell cursor half a cell toward the other half. For example, the direction
		// 3 foot gets (0.5, −0.21875, 0) and the direction 3 head gets (−0.5, −0.21875, 0).
		float offset = (IsBlockHeadOfBed(blockData.Data)) ? -0.5f : 0.5f;

		switch (direction) {
			case 3: return new Vector3(offset, -0.21875f, 0);
			case 2: return new Vector3(0, -0.21875f, offset);
			case 1: return new Vector3(-offset, -0.21875f, 0);
			case 0: return new Vector3(0, -0.21875f, -offset);
		}

		return Vector3.zero;
	}

	public override CardinalDirections GetDirection(int direction) {
		switch (direction & 3) {
			case 2: return CardinalDirections.North;
			case 0: return CardinalDirections.South;
			case 3: return CardinalDirections.East;
			case 1: return CardinalDirections.West;
		}
		return CardinalDirections.North;
	}

	public static Vector3i GetDirectionV3i(int metadata) {
		switch (metadata & 3) {
			case 2: return Vector3i.Forward;
			case 0: return Vector3i.Back;			
			case 3: return Vector3i.Right;
			case 1: return Vector3i.Left;
		}
		return Vector3i.Forward;
	}

	public override Rect GetFace(CubeFace face, CardinalDirections dir, byte metaData) {
		// The head flag also selects index 1, so the head half reads its own sides, top and
		// bottom. Front and back have one rect each.
		bool far = (metaData & 0x8) == 0x8;

		switch (face) {
			case CubeFace.Front: return _forward;
			case CubeFace.Back: return _back;
			case CubeFace.Right: return _right[far ? 1 : 0];
			case CubeFace.Left: return _left[far ? 1 : 0];
			case CubeFace.Top: return _up[far ? 1 : 0];
			case CubeFace.Bottom: return _down[far ? 1 : 0];
			default: return new Rect(0, 0, 0, 0);
		}
	}

	/// <summary>
	/// Local Front, Right, Back and Left count as 0, 90, 180 and 270 degrees, and the facing adds
	/// North 0, East 90, South 180 or West 270. The sum mod 360 maps to Back, Left, Front or Right.
	/// Example: local Front facing East gives 90, which is Left.
	/// </summary>
	public override CubeFace TransformFace(CubeFace localFace, CardinalDirections dir) {
		if (localFace == CubeFace.Top || localFace == CubeFace.Bottom) {
			return localFace;
		}

		int angle = 0;
		if (localFace == CubeFace.Right) {
			angle = 90;
		} else if (localFace == CubeFace.Back) {
			angle = 180;
		} else if (localFace == CubeFace.Left) {
			angle = 270;
		}

		if (dir == CardinalDirections.West) {
			angle += 270;
		} else if (dir == CardinalDirections.South) {
			angle += 180;
		} else if (dir == CardinalDirections.East) {
			angle += 90;
		}

		angle %= 360;

		if (angle == 0) {
			return CubeFace.Back;
		}
		if (angle == 90) {
			return CubeFace.Left;
		}
		if (angle == 180) {
			return CubeFace.Front;
		}
		if (angle == 270) {
			return CubeFace.Right;
		}

		return CubeFace.Front;
	}

	public override bool Build(Vector3i localPos, Vector3i worldPos, Map map, MeshData mesh, bool onlyLight, BlockData blockData, Block block, CubeFace? onlyFace = null) {
		return BedBuilder.BuildBed(localPos, worldPos, map, mesh, onlyLight, blockData, onlyFace);
	}

	public override MeshData BuildTool(byte metaData = 0) {
		return BedBuilder.BuildBedTool(this);
	}

	public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition) {
		
		// The facing comes from the player, not from the clicked side. The foot goes in the cell
		// beside the hit face and the head one step further along that facing.
		CardinalDirections direction = Player.Instance.GetPlayerDirection();
		Vector3i normalBlock = hitPosition + side;

		BlockData blockBelowNear = map.GetBlockData(normalBlock + Vector3i.Down);
		BlockData blockNear = map.GetBlockData(normalBlock);

		BlockMetaData metaData = GetMetaData(direction, map, normalBlock);

		Vector3i additionalBlock = normalBlock + metaData.Direction;

		BlockData blockBelowFar = map.GetBlockData(additionalBlock + Vector3i.Down);
		BlockData blockFar = map.GetBlockData(additionalBlock);

		bool correctBelowBlocks = CheckBelowBlocksCorrection(blockBelowNear, blockBelowFar);
		bool correctCurBlocks = CheckCurrentBlocksCorrection(blockNear, blockFar);

		// Needs the base check, a far cell that is not destroyable or is replaceable, a
		// destroyable block under the far cell, valid supports under both cells and no snow or
		// grass in either cell.
		return base.CanBePlaced(map, side, hitPosition) && (!blockFar.IsDestroyable || blockFar.Block.Material.Replaceable) &&
			(blockBelowFar.IsDestroyable && correctBelowBlocks) && (correctCurBlocks);
	}

	private bool CheckCurrentBlocksCorrection(BlockData nearCurrentBlock, BlockData farCurrentBlock){
		if(nearCurrentBlock.Block != null){
			if((nearCurrentBlock.Block.Material == BlockMaterial.Snow) || (nearCurrentBlock.Block.Material == BlockMaterial.Grass))
				return false;
		}
		if(farCurrentBlock.Block != null){
			if((farCurrentBlock.Block.Material == BlockMaterial.Snow) || (farCurrentBlock.Block.Material == BlockMaterial.Grass))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Each cell needs a non-null block below it that is not transparent, not leaves and not id 44.
	/// </summary>
	private bool CheckBelowBlocksCorrection(BlockData nearBelowBlock, BlockData farBelowBlock){
		
		if(nearBelowBlock.Block != null){
			if((nearBelowBlock.Block.Transparent) || (nearBelowBlock.Block.Material == BlockMaterial.Leaves) || (nearBelowBlock.Id == 44)){
				return false;
			}
		}
		else{
			return false;
		}
		
		if(farBelowBlock.Block != null){
			if((farBelowBlock.Block.Material == BlockMaterial.Leaves) || (farBelowBlock.Block.Transparent) || (farBelowBlock.Id == 44)){
				return false;
			}
		}
		else {
			return false;
		}
		return true;
	}

	public override BlockMetaData GetMetaData(CardinalDirections direction, Map map, Vector3i cursorPos) {
		BlockMetaData metaData = new BlockMetaData();
		switch (direction) {
			case CardinalDirections.East:
				metaData.DataLo = 3;
				metaData.Direction = Vector3i.Right;
				break;
			case CardinalDirections.West:
				metaData.DataLo = 1;
				metaData.Direction = Vector3i.Left;
				break;
			case CardinalDirections.South:
				metaData.DataLo = 0;
				metaData.Direction = Vector3i.Back;
				break;
			case CardinalDirections.North:
				metaData.DataLo = 2;
				metaData.Direction = Vector3i.Forward;
				break;
		}

		// The head value is the facing plus 0x8, so East gives DataLo 3 and DataHi 11. Direction
		// is the step from foot to head that CanBePlaced uses.
		metaData.DataHi = (byte)(metaData.DataLo | 0x8);

		return metaData;
	}

	public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null) {
		byte faces = 0;
		Vector3i localPos = Chunk.ToLocalPosition(worldPos);
		Vector2i chunkPos = Chunk.ToChunkPosition(worldPos);

		Chunk chunk = map.GetChunk(chunkPos);

		// Bit i is set when face i of CubicBlockBuilder.Faces should be drawn, and onlyFace keeps
		// only the index equal to its enum value. Top and bottom are set without any neighbour
		// check.
		for (int i = 0; i < 6; i++) {
			if (onlyFace.HasValue && (int)onlyFace != i)
				continue;
			if (CubicBlockBuilder.Faces[i] == CubeFace.Top || CubicBlockBuilder.Faces[i] == CubeFace.Bottom) {
				faces |= (byte)(1 << i);
				continue;
			}
			CubeFace transformedFace = TransformFace(CubicBlockBuilder.Faces[i], GetDirection(blockData.Data));
			Vector3i dir = Vector3i.Directions[(int)transformedFace];
			Vector3i pos = localPos + dir;
			BlockData bd;
			// Neighbours inside the 16×256×16 chunk are read from the chunk directly, and all
			// others are read through the map by world position.
			if (pos.x >= 0 && pos.x < 16 && pos.y >= 0 && pos.y < 256 && pos.z >= 0 && pos.z < 16) {
				bd = chunk.GetBlock(pos);
			} else {
				bd = map.GetBlockData(worldPos + dir);
			}

			// An id 255 neighbour gives no face. Air or a transparent block of another id shows
			// the face, but a transparent neighbour with this block's id hides it.
			if (bd.Id == 255)
				continue;
			if (bd.Id == 0 || (bd.IsTransparent && bd.Id != blockData.Id))
				faces |= (byte)(1 << i);
		}
		return faces;
	}

	public override bool BreakBlock(Map map, Vector3i position, float? particlesLight = null, bool sendEvent = true) {
		// The data is read before removal because it holds the facing and head flag that are
		// needed to find the other half.
		BlockData bd = map.GetBlockData(position);
		if (bd.Block is BedBlock) {
			map.RemoveBlock(position);
			if (sendEvent)
				map.OnSetBlock(position, (byte)0, bd.Block == null ? (byte)0 : bd.Id, 0, bd.Data);

			bool head = IsBlockHeadOfBed(bd.Data);
			byte cDirection = (byte)(bd.Data & 0x3);
			Vector3i newPosition = Vector3i.Zero;

			// The other half lies along the facing from the foot and against it from the head. For
			// direction 2 the foot looks North and the head looks South.
			switch (cDirection) {
				case 2: newPosition = position + (head ? CardinalDirections.South : CardinalDirections.North); break;
				case 0: newPosition = position + (head ? CardinalDirections.North : CardinalDirections.South); break;
				case 3: newPosition = position + (head ? CardinalDirections.West : CardinalDirections.East); break;
				case 1: newPosition = position + (head ? CardinalDirections.East : CardinalDirections.West); break;
			}

			BlockData bdAddition = map.GetBlockData(newPosition);
			map.RemoveBlock(newPosition);
			if (sendEvent)
				map.OnSetBlock(newPosition, (byte)0, bdAddition.Block == null ? (byte)0 : bdAddition.Id, 0, bdAddition.Data);

			if (particlesLight != null && BlockCrushParticles.Instance != null) {
				BlockCrushParticles.Instance.ShowCrashParticles(position, bd, (float)particlesLight);
			}

			// If either half was the saved spawn bed, the spawn is reset to (-1, -1, -1).
			if(Player.Instance.SpawnBedPosition.Equals(position) || Player.Instance.SpawnBedPosition.Equals(newPosition)){
				Player.Instance.SpawnBedPosition = new Vector3i(-1, -1, -1);
			}
			
			return true;
		}

		// Returns false without changing anything when the cell holds no bed.
		return false;
	}

	public override bool OnBlockActivated(Map map, Vector3i position, byte metadata) {
		// Passes this block's id, position and metadata to OnBlockClicked and always reports the
		// activation as handled.
		OnBlockClicked(Id, position, metadata);
		return true;
	}
}
