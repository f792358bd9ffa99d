/*
 * Edible seed that also plants a crop: eating uses the food rules from ItemFood, while
 * right-clicking places the crop block given at construction, with the same cell choice and entity
 * checks as block items but writing a single cell with the lower metadata half. As a plantable it
 * reports the crop type and that block id.
 */
using UnityEngine;

internal class ItemSeedFood : ItemFood, IPlantable
{
    private byte _blockId;

    /// <summary>
    /// Never marked as wolves' favorite meat; blockId is the crop block placed on use.
    /// </summary>
    public ItemSeedFood(byte id, byte blockId, short healAmount, float saturationModifier)
        : base(id, healAmount, saturationModifier, false)
    {
        _blockId = blockId;
    }

	/// <summary>
	/// Called when there is a right click from a player
	/// </summary>
	/// <param name="map">The map that the player was in</param>
	/// <param name="itemStack">The ItemStack that is being used</param>
	/// <param name="ray">The ray where the user clicked</param>
    public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
	{
		Vector3i? to, from;

		map.GetPositions(ray, out from, out to);
		if (!from.HasValue || !to.HasValue) {
			return;
		}
		var side = RayBoxCollision.GetBlockSide(map, ray);
		Vector3i position = from.Value;
		Vector3i lookAt = to.Value;

		Block block = BlockSet.Instance[GetBlockId(itemStack.Item)];
		Block currentBlock = map.GetBlock(lookAt);

		var currentBlockData = map.GetBlockData(position);

        if (currentBlock == null) {
            return;
        }

		// A replaceable target is taken over, with the cell below as support and the top side as
		// the clicked face.
		if (currentBlock.Material.Replaceable) {
			position = lookAt;
			currentBlockData = map.GetBlockData(position);
			lookAt = lookAt + Vector3i.Down;
			side = CardinalDirections.Top;
        }

        // No placement from an empty stack or at height 255 and above.
        if (itemStack.StackSize <= 0 || position.y >= 255) {
            return;
		}

		if (block.CanBePlaced(map, side, lookAt)) {
            BlockMetaData blockMetaData = block.GetMetaData(block.IsPlacedRelativePlayer() ? Player.Instance.GetPlayerDirection() : side, map, lookAt);
            
			var blockData = new BlockData(block, 0x00);
			blockData.SetData(blockMetaData.DataLo);

			AABB placedBlockBox = block.GetCollisionBoundingBox(blockData, position.x, position.y, position.z);
			System.Collections.Generic.List<Entity> intersectingEntities = map.GetEntitiesWithinAABB(typeof(LivingEntity), placedBlockBox);

            // Placement is abandoned if any living entity or the player overlaps the new block's
            // box.
            if (intersectingEntities.Count != 0) {
                return;
            }
            if (Player.Instance.BoundingBox.IntersectWith(placedBlockBox)) {
                return;
            }

			map.SetBlockAndRecompute(blockData, position);
			// The previous id is sent as 0 when the cell was empty.
			map.OnSetBlock(position, block.Id, currentBlockData.Block == null ? (byte)0 : currentBlockData.Id, blockData.Data, currentBlockData.Data);

			itemStack.DecreaseItemCount(1);

			Player.Instance.Inventory.CheckInventoryItems();

			block.OnBlockAdded(map, position.x, position.y, position.z);
			map.NotifyBlockChange(position);
		}
	}

	public EnumPlantType GetPlantType(Map map, int x, int y, int z)
	{
		return EnumPlantType.Crop;
	}

	public int GetPlantId(Map map, int x, int y, int z)
	{
		return _blockId;
	}

	/// <summary>
	/// Ignores the passed item, so OnItemUse always places the crop block.
	/// </summary>
	protected override int GetBlockId(Item item)
	{
		return _blockId;
	}
}
