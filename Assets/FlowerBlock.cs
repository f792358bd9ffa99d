/*
 * Flower-type plant on the Plants material with one fixed hitbox for every metadata value,
 * implementing IPlantable by classing ids 59, 104 and 105 as crops and all others as plains.
 */
using Assets.Scripts.Enums;
using UnityEngine;

public class FlowerBlock : PlantBlock, IPlantable
{
    private readonly Vector3 _size = new Vector3(0.19f, 0.6f, 0.19f);
    private readonly Vector3 _centerOffset = new Vector3(0, -0.22f, 0);

    public FlowerBlock(byte id) : base(id, BlockMaterial.Plants)
    {
    }

    public override Vector3 GetSize(BlockData blockData)
    {
        return _size;
    }

    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        return _centerOffset;
    }

    #region IPlantable

    /// <summary>
    /// Map and coordinates are ignored; the answer depends only on this block's own Id.
    /// </summary>
    public EnumPlantType GetPlantType(Map map, int x, int y, int z)
    {
        if (Id == 59) return EnumPlantType.Crop;
        if (Id == 105) return EnumPlantType.Crop;
        if (Id == 104) return EnumPlantType.Crop;
        return EnumPlantType.Plains;
    }

    public int GetPlantId(Map map, int x, int y, int z)
    {
        return Id;
    }

    /// <summary>
    /// Accepts soil ids 2, 3 and 60 only; virtual so subclasses can supply another list.
    /// </summary>
    public virtual bool CanThisPlantGrowOnThisBlockId(byte id)
    {
        return id == 2 || id == 3 || id == 60;
    }

    #endregion

}
