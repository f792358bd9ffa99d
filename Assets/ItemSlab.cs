/*
 * Places slabs from a ray-based use. It finds the clicked block and the neighbouring placement
 * cell, then either merges a matching half slab into the double slab block or places a new half
 * slab whose data comes from the stack's durability value. Before writing, it rejects placements
 * that overlap the player or any living entity. A successful placement updates the map, consumes
 * one item and fires the block hooks.
 */
using System.Collections.Generic;
using Assets.Scripts.Localizations;
using protocol;
using UnityEngine;

public class ItemSlab : ItemBlock
{
    private readonly byte _halfSlabBlock, _doubleSlabBlock;

    public ItemSlab(byte id, byte doubleSlabBlockId) : base(id)
    {
        _halfSlabBlock = id;
        _doubleSlabBlock = doubleSlabBlockId;
    }

    public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
    {
        Vector3i? hitSide;
        Vector3i? blockSideHit;
        map.GetPositions(ray, out hitSide, out blockSideHit);
        if (!hitSide.HasValue || !blockSideHit.HasValue)
        {
            return;
        }
        CardinalDirections currentHit = RayBoxCollision.GetBlockSide(map, ray);
        Vector3i finalNewPosition = hitSide.Value;
        Vector3i clickedPosition = (Vector3i)blockSideHit;
        if (itemStack.StackSize == 0)
        {
            return;
        }
        var clickedBlockType = map.GetBlock(clickedPosition);
        // Clicking a replaceable block places into that cell instead. The block below then acts as
        // the clicked block, hit from the top, so a half slab beneath can still merge.
        if (clickedBlockType != null && clickedBlockType.Material.Replaceable)
        {
            finalNewPosition = (Vector3i)clickedPosition;
            clickedPosition = clickedPosition + Vector3i.Down;
            currentHit = CardinalDirections.Top;
        }
        var selectedBlockData = map.GetBlockData(clickedPosition.x, clickedPosition.y, clickedPosition.z);
        var selectedBlock = selectedBlockData.Id;
        var selectedData = selectedBlockData.Data;
        var stairBlockOrientationData = (byte) (selectedData & 7);
        var newBlockData = new BlockData(BlockSet.StubBlock, 0);
        var placeBlockPosition = clickedPosition;
        // Merge case: the clicked block is this half slab, its top face was hit, and its low three
        // data bits equal the stack's ItemDurability. For example, stack durability 2 on a slab
        // with data 10 (10 & 7 = 2) becomes the double slab at the clicked position with data 2.
        if (selectedBlock == _halfSlabBlock && currentHit == CardinalDirections.Top && stairBlockOrientationData == itemStack.ItemDurability)
        {
            newBlockData = new BlockData(_doubleSlabBlock, 0, 1, 1);
        }
        else if (BlockSet.Instance[_halfSlabBlock].CanBePlaced(map, currentHit, clickedPosition))
        {
            newBlockData = new BlockData(_halfSlabBlock, 0, 1, 1);
            stairBlockOrientationData = (byte) itemStack.ItemDurability;
            placeBlockPosition = finalNewPosition;
        }
        else
        {
            // Neither a merge nor a placement is possible, so newBlockData keeps the stub block.
            // Inside a spawn chunk, a localized notice is queued to the main thread for the HUD.
            var spawnChunk = map.GetChunk(Chunk.ToChunkPosition(finalNewPosition)).IsSpawnChunk;
            if (spawnChunk)
            {
                var message = Language.Get(string.Format("ActionError.{0}", ActionError.SPAWN_ZONE_RESTRICTION));
                ThreadProcessor.AddTask(
                    () =>
                        HUD.Instance.SystemMessagesWnd.Add(message, Color.yellow, UIWidget.Pivot.Right),
                    ThreadProcessor.Priority.MainThread,
                    null);
            }
        }
        if (Player.Instance.BoundingBox.IntersectWith(newBlockData.Block.GetCollisionBoundingBox(newBlockData, placeBlockPosition.x, placeBlockPosition.y, placeBlockPosition.z)))
        {
            return;
        }
        AABB blockAABB = newBlockData.Block.GetCollisionBoundingBox(newBlockData, placeBlockPosition.x, placeBlockPosition.y, placeBlockPosition.z);
        List<Entity> entitiesWithinAABB = map.GetEntitiesWithinAABB(typeof(LivingEntity), blockAABB);
        if (entitiesWithinAABB.Count != 0)
        {
            return;
        }
        // The old data is read before SetBlockAndRecompute so that OnSetBlock can report both old
        // and new ids and data. A missing old block is reported as id 0.
        if (newBlockData.Id != 255)
        {
            newBlockData.SetData(stairBlockOrientationData);
            var oldBlockData = map.GetBlockData(placeBlockPosition.x, placeBlockPosition.y, placeBlockPosition.z);
            map.SetBlockAndRecompute(newBlockData, placeBlockPosition, true);
            map.OnSetBlock(placeBlockPosition, newBlockData.Id, oldBlockData.Block == null ? (byte)0 : oldBlockData.Id, newBlockData.Data, oldBlockData.Data);
            itemStack.DecreaseItemCount();
            Player.Instance.Inventory.CheckInventoryItems();
            map.NotifyBlockChange(placeBlockPosition);
            newBlockData.Block.OnBlockAdded(map, placeBlockPosition.x, placeBlockPosition.y, placeBlockPosition.z);
        }
    }
}
