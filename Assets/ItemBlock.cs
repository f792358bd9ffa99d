/*
 * Item that places its block into the world on right-click: it finds the clicked cell and the cell
 * in front of it, picks the target cell, checks placement, writes one or two block cells and
 * consumes one item, or shows a spawn-zone refusal.
 */
using Assets.Scripts.Localizations;
using UnityEngine;

public class ItemBlock : Item
{
    public ItemBlock(byte id)
        : base(id)
    {
        IsBlock = true;

        Atlas = ItemSet.AtlasOpaque;
    }

    /// <summary>
    /// Called when there is a right click from a player
    /// </summary>
    /// <param name="map">The map that the player was in</param>
    /// <param name="itemStack">The ItemStack that is being used</param>
    /// <param name="ray">The ray where the user clicked</param>
    public override void OnItemUse(Map map, ItemStack itemStack, Ray ray)
    {
        Vector3i? to;
        Vector3i? from;

        // from is used as the placement cell and to as the clicked block; if either is missing
        // nothing happens.
        map.GetPositions(ray, out from, out to);

        if (!from.HasValue || !to.HasValue) {
            return;
        }

        var side = RayBoxCollision.GetBlockSide(map, ray);
        Vector3i position = from.Value;
        var lookAt = to.Value;
        // By default GetBlockId maps bed and door item ids to their block ids and uses every other
        // id as-is.
        var block = BlockSet.Instance[GetBlockId(itemStack.Item)];
        var currentBlock = map.GetBlock(lookAt);
        var prevBlockData = map.GetBlockData(position);

        if (currentBlock == null)
        {
            return;
        }

        // Clicking a replaceable block places into that block's own cell instead, with the cell
        // beneath as the support and the top side as the clicked face.
        if (currentBlock.Material.Replaceable)
        {
            position = lookAt;
            prevBlockData = map.GetBlockData(position);
            lookAt = lookAt + Vector3i.Down;
            side = CardinalDirections.Top;
        }

        // Nothing is placed from an empty stack or at height 255 and above.
        if (itemStack.StackSize <= 0 || position.y >= 255)
        {
            return;
        }

        if (block.CanBePlaced(map, side, lookAt))
        {
            // Blocks placed relative to the player take the player's facing; others take the
            // clicked side.
            BlockMetaData blockMetaData = block.GetMetaData(block.IsPlacedRelativePlayer()
                                                            ? Player.Instance.GetPlayerDirection()
                                                            : side, map, lookAt);

            // A non-zero direction marks a two-cell block; the collision box is extended by it so
            // both cells are checked against entities and the player.
            Vector3i offset = blockMetaData.Direction;
            var blockData = new BlockData(block, 0);

            var placedBlockBox = block.GetCollisionBoundingBox(blockData, position.x, position.y, position.z)
                                      .AddCoord(offset.x, offset.y, offset.z);

            var intersectingEntities = map.GetEntitiesWithinAABB(typeof (LivingEntity), placedBlockBox);
            if (intersectingEntities.Count != 0)
            {
                return;
            }
            if (Player.Instance.BoundingBox.IntersectWith(placedBlockBox))
            {
                return;
            }

            var prevBlock = prevBlockData.Block;

            // Items with subtypes store their durability value as block data; others use the lower
            // metadata half.
            blockData.SetData((byte)(itemStack.HasSubtypes ? itemStack.ItemDurability : blockMetaData.DataLo));
            map.SetBlockAndRecompute(blockData, position);
            // The previous id is passed as 0 when the cell held no block.
            map.OnSetBlock(position, block.Id, prevBlock == null ? (byte)0 : prevBlockData.Id, blockData.Data, prevBlockData.Data);

            if (offset != Vector3i.Zero)
            {
                var upper = position + offset;
                // The same BlockData is reused with the upper metadata half for the second cell at
                // position plus offset.
                blockData.SetData((byte)(itemStack.HasSubtypes ? itemStack.ItemDurability : blockMetaData.DataHi));
                map.SetBlockAndRecompute(blockData, upper);
            }

            itemStack.DecreaseItemCount(1);

            Player.Instance.Inventory.CheckInventoryItems();

            block.OnBlockAdded(map, position.x, position.y, position.z);
            map.NotifyBlockChange(position);
        }
        else
        {
            // A refused placement only produces a message inside a spawn chunk; the localized text
            // is queued with main-thread priority for the HUD.
            var spawnChunk = map.GetChunk(Chunk.ToChunkPosition(position)).IsSpawnChunk;
            if (spawnChunk)
            {
                string message = Language.Get(string.Format("ActionError.{0}",
                                                            protocol.ActionError.SPAWN_ZONE_RESTRICTION));
                ThreadProcessor.AddTask(() => HUD.Instance.SystemMessagesWnd.Add(message, Color.yellow, UIWidget.Pivot.Right), ThreadProcessor.Priority.MainThread);
            }
        }
    }
}
