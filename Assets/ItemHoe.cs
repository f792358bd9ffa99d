using UnityEngine;

/// <summary>
///   <see cref="ItemTool" /> dig type
/// </summary>
internal class ItemHoe : ItemTool
{
    public ItemHoe(byte id, ToolMaterial toolMaterial)
        : base(id, 1, toolMaterial)
    {
    }

	/// <summary>
	/// Called when there is a right click from a player
	/// </summary>
	/// <param name = "map" > The map that the player was in </param>
	/// <param name = "itemStack" > The ItemStack that is being used </param>
	/// <param name = "ray" > The ray where the user clicked </param>
	public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
	{
		Vector3i? to, from;
		map.GetPositions(ray, out from, out to);
		if (!from.HasValue || !to.HasValue) {
			return;
		}

		CardinalDirections side = RayBoxCollision.GetBlockSide(map, ray);
		Vector3i position = from.Value;
		Vector3i lookAt = to.Value;

		Block block = map.GetBlock(lookAt);

		if (block != null && side == CardinalDirections.Top)
		{
			if (block.Id == BlockSet.DirtId || block.Id == BlockSet.DirtWithGrassId)
			{
				itemStack.DamageItem(1);
				if (map.SetBlockAndRecompute(new BlockData(BlockSet.FarmlandId, 0x01, 0x01, 0x01), lookAt))
				{
					map.NotifyBlockChange(lookAt);
				}
			}
		}
	}

	public override bool OnBlockDestroyed(Map map, ItemStack itemStack, byte id, Vector3i position)
	{
		return false;
	}
}
