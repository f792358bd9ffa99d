/*
 * Right-clicking spawns an egg entity at the ray origin, in the chunk holding that point,
 * initialized with this item, the player and the ray, then removes one item from the held stack.
 */
using UnityEngine;

public class ItemEgg : Item
{
    public ItemEgg(byte id)
        : base(id)
    {
        MaxStackSize = 16;
    }

    public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
    {
        var chunkPos = Chunk.ToChunkPosition((Vector3i)ray.origin);

        var egg = (EggEntity)EntityList.Instance.Instantiate("Egg", ray.origin, map.GetChunk(chunkPos));

        egg.Initialize(itemStack.Item, Player.Instance, ray);

        Player.Instance.Inventory.CurrentItem.DecreaseItemCount(1);
        Player.Instance.Inventory.CheckInventoryItems();
    }
}
