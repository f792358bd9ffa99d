/*
 * A thin vine panel attaches to a vertical side of a block and uses the asymmetric block machinery
 * to turn one texture. GetDirection decodes the data byte, and the size, center offset and
 * rotation follow from it to give a slab 0.125 thick against one face of the cell. Top and bottom
 * faces get an empty rect, the side faces use the front texture, and IdDropped returns 0 for any
 * metadata.
 */
using UnityEngine;

/// <summary>
/// Лиановые блоки ( Почти как Асимметричные, но умеют цепляться к поверхностям ).
/// </summary>
internal class VinesBlock : AsymmetricBlock
{
    #region Constructors and Destructors

    public VinesBlock(byte id) : base(id, BlockMaterial.Grass)
    {
        IsCube = false;
        Transparent = true;
    }

    #endregion

    #region Public Methods

    public override Rect GetPreviewFace(CubeFace face, byte metaData = 0)
    {
        return base.GetPreviewFace(CubeFace.Front);
    }

    /// <summary>
    /// The 0.125 thickness lies along x for East and West and along z for every other direction, so
    /// the size turns with the texture.
    /// </summary>
    public override Vector3 GetSize(BlockData blockData)
    {
        switch (GetDirection(blockData.Data))
        {
            // поворачиваем размер вместе с поворотом текстуры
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

    /// <summary>
    /// 0.4375 is 0.5 minus half of 0.125, which puts the outer face of the slab on the cell
    /// boundary; for example, East shifts it to -x.
    /// </summary>
    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        switch (GetDirection(blockData.Data))
        {
            case CardinalDirections.East:
                return new Vector3(-0.4375f, 0, 0);
            case CardinalDirections.West:
                return new Vector3(0.4375f, 0, 0);
            case CardinalDirections.South:
                return new Vector3(0, 0, -0.4375f);
            case CardinalDirections.North:
                return new Vector3(0, 0, 0.4375f);
            default:
                return base.GetCenterOffset(blockData);
        }
    }

    /// <summary>
    /// Yaw follows the direction: East is -90, West is 90, South is 180, and anything else is 0.
    /// </summary>
    public override Quaternion DirectionToRotation(CardinalDirections direction)
    {
        switch (direction)
        {
            case CardinalDirections.East:
                return Quaternion.Euler(0, -90, 0);
            case CardinalDirections.West:
                return Quaternion.Euler(0, 90, 0);
            case CardinalDirections.South:
                return Quaternion.Euler(0, 180, 0);
            default:
                return Quaternion.Euler(0, 0, 0);
        }
    }

    /// <summary>
    /// The data is matched as exact values 0, 2, 4 and 8; any other value, including a combination
    /// such as 6, is read as North.
    /// </summary>
    public override CardinalDirections GetDirection(int direction)
    {
        switch (direction)
        {
            case 4:
                return CardinalDirections.South;
            case 0:
                return CardinalDirections.North;
            case 2:
                return CardinalDirections.East;
            case 8:
                return CardinalDirections.West;
            default:
                return CardinalDirections.North;
        }
    }

    public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        // Only side faces are accepted. The target must not be transparent, leaves or block id 60,
        // and the base rules must also pass.
        var canBePlaced = side != CardinalDirections.Bottom && !(side == CardinalDirections.Top);
        var block = map.GetBlock(hitPosition);
        var againstValidBlocks = !(block.Transparent || block.Material == BlockMaterial.Leaves || block.Id == 60);
        return canBePlaced && againstValidBlocks && base.CanBePlaced(map, side, hitPosition);
    }

    public override bool IsPlacedRelativePlayer()
    {
        return false;
    }

    public override Rect GetFace(CubeFace face, CardinalDirections dir = CardinalDirections.North, byte metaData = 0)
    {
        if (face == CubeFace.Top || face == CubeFace.Bottom)
        {
            return new Rect(0, 0, 0, 0);
        }

        return base.GetFace(CubeFace.Front);
    }

    /// <summary>
    /// Bit 0 of the face mask is forced on, so the face it stands for is built even when the base
    /// culling clears it.
    /// </summary>
    public override byte GetVisibleFaces(
        BlockData blockData, Vector3i worldPos, Map map, CubeFace? onlyFace = null)
    {
        var visibleFaces = base.GetVisibleFaces(blockData, worldPos, map, onlyFace);
        visibleFaces |= 1;
        return visibleFaces;
    }

    public override Vector3i GetAlphaCoords(CubeFace face)
    {
        return Vector3i.Zero;
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return 0;
    }

    #endregion
}
