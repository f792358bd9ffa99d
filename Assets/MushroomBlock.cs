/*
 * Plant block whose hitbox depends on its own Id, not metadata: RedMushroomId gets the 0.3 × 0.4 ×
 * 0.3 box, every other id the 0.5 cube.
 */
using Assets.Scripts.Enums;
using UnityEngine;

internal class MushroomBlock : PlantBlock
{
    private readonly Vector3 _redMushroomSize = new Vector3(0.3f, 0.4f, 0.3f);
    /// <summary>
    /// Each offset puts the box bottom at -0.5: -0.3 − 0.2 for red, -0.25 − 0.25 for the other.
    /// </summary>
    private readonly Vector3 _redMushroomCenterOffset = new Vector3(0, -0.3f, 0);
    private readonly Vector3 _brownMushroomSize = new Vector3(0.5f, 0.5f, 0.5f);
    private readonly Vector3 _brownMushroomCenterOffset = new Vector3(0, -0.25f, 0);

    public MushroomBlock(byte id) : base(id, BlockMaterial.Plants)
    {
    }

    public override Vector3 GetSize(BlockData blockData)
    {
        return Id == (byte) BlockSet.RedMushroomId ? _redMushroomSize : _brownMushroomSize;
    }

    public override Vector3 GetCenterOffset(BlockData blockData)
    {
        return Id == (byte) BlockSet.RedMushroomId ? _redMushroomCenterOffset : _brownMushroomCenterOffset;
    }
}
