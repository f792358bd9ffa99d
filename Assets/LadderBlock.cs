/*
 * Thin, transparent, non-cube block hung on the side of another block. Metadata 2 to 5 encode its
 * direction (2 North, 3 South, 4 East, 5 West, anything else North), which drives both its
 * 0.125-thick size and the offset that pushes it against one face of the cell. GetMetaData stores
 * the direction opposite to the placement direction, and OnNeighborBlockChange breaks the ladder
 * when the block in its stored direction is gone.
 */
using UnityEngine;

public class LadderBlock : AsymmetricBlock
{
    public LadderBlock(byte id) : base(id, BlockMaterial.Ladder)
    {
        IsCube = false;
        Transparent = true;
    }

    public override Rect GetPreviewFace(CubeFace face, byte metaData = 0)
    {
        return base.GetPreviewFace(CubeFace.Front, 0);
    }

    public override Vector3 GetSize(BlockData blockData)
    {
        // The 0.125 thickness lies along the axis of the stored direction: x for East and West, z
        // otherwise.
        switch (GetDirection(blockData.Data))
        {
            case CardinalDirections.East:
            case CardinalDirections.West:
                return new Vector3(0.125f, 1, 1);
            case CardinalDirections.North:
            case CardinalDirections.South:
                return new Vector3(1, 1, 0.125f);
            default:
                return new Vector3(1, 1, 0.125f);
        }
    }

    public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        var validSide = side != CardinalDirections.Bottom && (side != CardinalDirections.Top);

        Block block = map.GetBlock(hitPosition);
        // Refuses supports that are transparent, of Leaves material, or ids 60 or 44; the base
        // check runs last.
        var hasBlock = !(block.Transparent || block.Material == BlockMaterial.Leaves || block.Id == 60 || block.Id == 44);

        return validSide && hasBlock && base.CanBePlaced(map, side, hitPosition);
    }

    public override CardinalDirections GetDirection(int direction)
    {
        switch (direction)
        {
            case 2:
                return CardinalDirections.North;
            case 3:
                return CardinalDirections.South;
            case 4:
                return CardinalDirections.East;
            case 5:
                return CardinalDirections.West;
            default:
                return CardinalDirections.North;
        }
    }

    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        // 0.4375 = 0.5 − 0.125 / 2, which puts the thin box flush against one face of the cell.
        switch (GetDirection(blockData.Data))
        {
            case CardinalDirections.East:
                return new Vector3(0.4375f, 0, 0);
            case CardinalDirections.West:
                return new Vector3(-0.4375f, 0f, 0);
            case CardinalDirections.South:
                return new Vector3(0, 0, -0.4375f);
            case CardinalDirections.North:
                return new Vector3(0f, 0, 0.4375f);
        }
        return base.GetCenterOffset(blockData);
    }

    public override bool IsPlacedRelativePlayer()
    {
        return false;
    }

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        // Top and bottom get an empty rectangle; every side reuses the base front texture.
        return face == CubeFace.Top || face == CubeFace.Bottom ? new Rect(0, 0, 0, 0) : base.GetFace(CubeFace.Front);
    }

    public override byte GetVisibleFaces(BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
    {
        byte visibleFaces = base.GetVisibleFaces(blockData, worldPos, map, onlyFace);
        // Bit 0 is always forced on, so that face is emitted whatever the neighbours are.
        visibleFaces |= 0x1;
        return visibleFaces;
    }

    public override Vector3i GetAlphaCoords(CubeFace face)
    {
        return Vector3i.Zero;
    }
    public override BlockMetaData GetMetaData(CardinalDirections direction, Map map, Vector3i cursorPos)
    {
        var data = new BlockMetaData();
        // Placing toward West stores 4 (East), East stores 5 (West), North stores 3 (South), South
        // stores 2 (North); e.g. West gives size (0.125, 1, 1), offset (0.4375, 0, 0) and support
        // checked at position + East. Other directions leave DataLo as constructed.
        switch (direction)
        {
            case CardinalDirections.West:
                data.DataLo = 4;
                break;
            case CardinalDirections.East:
                data.DataLo = 5;
                break;
            case CardinalDirections.North:
                data.DataLo = 3;
                break;
            case CardinalDirections.South:
                data.DataLo = 2;
                break;
        }
        return data;
    }

    public override void OnNeighborBlockChange(Map map, Vector3i position)
    {
        var data = map.GetBlockData(position).Data;
        var breakBlock = false;

        // Only a null block in the stored direction breaks the ladder; it is harvested first, then
        // removed.
        switch (GetDirection(data))
        {
            case CardinalDirections.East:
                breakBlock = map.GetBlock(position + CardinalDirections.East) == null;
                break;
            case CardinalDirections.West:
                breakBlock = map.GetBlock(position + CardinalDirections.West) == null;
                break;
            case CardinalDirections.North:
                breakBlock = map.GetBlock(position + CardinalDirections.North) == null;
                break;
            case CardinalDirections.South:
                breakBlock = map.GetBlock(position + CardinalDirections.South) == null;
                break;
        }

        if (breakBlock)
        {
            HarvestBlock(map, position);
            BreakBlock(map, position);
        }
    }
}
