/*
 * Plant block that must stand on a Ground-material block and breaks itself once the block beneath
 * is gone.
 */
using UnityEngine;

public class PlantBlock : CrossBlock
{
    public PlantBlock(byte id, BlockMaterial material) : base(id, material)
    {
    }

    public override bool CanBePlaced(Map map, CardinalDirections side, Vector3i hitPosition)
    {
        // Is only placeble on ground type
        Block block = map.GetBlock(hitPosition + side + Vector3i.Down);

        // The block checked sits below the target cell hitPosition + side, and the material match
        // is by reference to BlockMaterial.Ground.
        return !(block == null || block.Material != BlockMaterial.Ground) && base.CanBePlaced(map, side, hitPosition);
    }

    public override void OnNeighborBlockChange(Map map, Vector3i position)
    {
        Block block = map.GetBlock(position + Vector3i.Down);

        // Only a null block below triggers removal; its material is not rechecked.
        if (block == null)
        {
            HarvestBlock(map, position);
            BreakBlock(map, position);
        }
    }
}
