/*
 * Right-clicking creates a spawner entity at the ray origin in that point's chunk, initialized
 * with this item, the player and the ray, and then takes one item from the held stack.
 */
using UnityEngine;

/// <summary>
///   Item for placing EntityMobSpawner
/// </summary>
internal class ItemMobSpawner : Item
{
    public ItemMobSpawner(byte id)
        : base(id)
    {
        MaxStackSize = 64;
    }

	public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
	{
		var chunkPos = Chunk.ToChunkPosition((Vector3i)ray.origin);

		var spawner = (MobSpawnerEntity)EntityList.Instance.Instantiate("Spawner", ray.origin, map.GetChunk(chunkPos));

		spawner.Initialize(itemStack.Item, Player.Instance, ray);

		Player.Instance.Inventory.CurrentItem.DecreaseItemCount(1);
		Player.Instance.Inventory.CheckInventoryItems();
	}
}
