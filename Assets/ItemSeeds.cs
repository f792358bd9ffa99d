/*
 * Seeds reuse ItemBlock's right-click placement, but GetBlockId returns the crop block id so that
 * crop is placed; IsBlock false keeps the item treated as a plain item elsewhere.
 */
using UnityEngine;

/// <summary>
///   Seeds block item
/// </summary>
public class ItemSeeds : ItemBlock, IPlantable
{
    private byte _blockId;
    public ItemSeeds(byte id, byte blockId) : base(id)
    {
        this._blockId = blockId;
        IsBlock = false;
    }

    protected override int GetBlockId(Item item)
    {
        return _blockId;
    }

    public EnumPlantType GetPlantType(Map map, int x, int y, int z)
    {
        return EnumPlantType.Crop;
    }

    public int GetPlantId(Map map, int x, int y, int z)
    {
        return _blockId;
    }
}
