/*
 * Decodes a run-length-encoded chunk from the server into a ChunkContent and hands it to
 * MultiplayerClient. ProcessEvent walks block_tdls as alternating counts and packed block values,
 * unpacks each value with TDLBlockParser, and fills both the block array and a per-column height
 * map before reporting the finished chunk. An empty block list only updates the chunk's spawn
 * flag. An out-of-range position or an exception while decoding calls DoRemovePendingChunk
 * instead. Events of this type run at High priority.
 */
using Assets.Scripts.Map;
using protocol;
using UnityEngine;
using Debug = UnityEngine.Debug;

internal class ChunkDataEvent : ProtoEvent
{
    private const int ChunkletXvalueShift = 12;
    private const int ChunkletYYsize = 4096;
    private const int ChunkletZYsize = 4096;
    private pChunkDataEvent _event;

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("set message is not {0} of type", GetType()));

        if (message.chunk_data_event != null)
            _event = message.chunk_data_event;
    }

    public Vector2i ChunkPosition
    {
        get { return new Vector2i(_event.chunk_position.x, _event.chunk_position.z); }
    }

    public long TTL
    {
        get { return _event.changes_ttl; }
    }

    public override void ProcessEvent()
    {
        // No payload was stored, so there is nothing to decode.
        if (_event == null)
            return;

        var chunkPosition = ChunkPosition;
        // An empty block list carries only the spawn flag, and it is handled before the position
        // check.
        if (_event.block_tdls.Count == 0)
        {
            MultiplayerClient.Instance.DoSetChunkProperty(chunkPosition, _event.is_spawn);
            return;
        }

        if (!Chunk.Map.IsCorrectChunkPosition(chunkPosition))
        {
            MultiplayerClient.Instance.DoRemovePendingChunk(chunkPosition);
            return;
        }

        var chunkContent = Assets.Scripts.Map.Map.ChunkContent.Create();
        try
        {
            int prevSize;
            var idx = 0;
            Block block = null;
            var skipNullableBlocks = 0;
            chunkContent.TTL = _event.changes_ttl;
            // Each run starts with a count. A negative -n means the next n values are one block
            // each, and a positive n means the single next value repeats n times. For [3, a, -2,
            // b, c], a fills indices 0 to 2, then b and c fill 3 and 4.
            for (var i = 0; i < _event.block_tdls.Count; i++)
            {
                if (skipNullableBlocks == 0)
                {
                    skipNullableBlocks = _event.block_tdls[i];
                    i += 1; // next tdl is uint tdl
                }

                if (skipNullableBlocks < 0)
                {
                    // idx is the running block index, and this run covers prevSize up to idx - 1.
                    prevSize = idx;
                    idx += -skipNullableBlocks;
                    var tCurCount = i;
                    for (var j = prevSize; j < idx; j++)
                    {
                        // The stream index j orders x outermost, then z, then y: x = j / 4096, z =
                        // (j % 4096) / 256, y = j % 256. For example, j = 4383 gives x 1, z 1, y
                        // 31, stored at Blocks[1 + 31 * 16 + 4096] = 4593.
                        var y = j % 256;
                        var blockId = _event.block_tdls[tCurCount];
                        var type = TDLBlockParser.ExtractType(blockId);
                        var data = TDLBlockParser.ExtractData(blockId);
                        var light = TDLBlockParser.ExtractLight(blockId);

                        var xBlock = j >> ChunkletXvalueShift;
                        var zBlock = ((j % 4096) >> 8);

                        block = BlockSet.Instance[type];
                        if (block != null && !block.Transparent)
                        {
                            // y rises within each column in stream order, so the last opaque block
                            // written sets the column to its own height plus one.
                            chunkContent.HeightMap[xBlock][zBlock] = (short)(y + 1);
                        }
                        var blockData = new BlockData(block, data, light);
                        chunkContent.Blocks[
                            zBlock + (y << 4) +
                            (xBlock << ChunkletXvalueShift)] = blockData;
                        tCurCount++;
                    }
                    // Moves i past the literal values; the loop's i++ then lands on the next
                    // count.
                    i = i + (-skipNullableBlocks) - 1;
                    skipNullableBlocks = 0;
                }
                else
                {
                    prevSize = idx;
                    idx += skipNullableBlocks;
                    skipNullableBlocks = 0;
                    var blockId = _event.block_tdls[i];
                    var type = TDLBlockParser.ExtractType(blockId);
                    var data = TDLBlockParser.ExtractData(blockId);
                    var light = TDLBlockParser.ExtractLight(blockId);
                    // A repeated run whose value has type 0 and light 0 writes nothing, leaving
                    // those slots as ChunkContent.Create made them. Literal runs always write.
                    if (type == 0 && light == 0)
                        continue;
                    block = BlockSet.Instance[type];

                    for (var j = prevSize; j < idx; j++)
                    {
                        var xBlock = j >> (ChunkletXvalueShift);
                        var zBlock = ((j % 4096) >> 8);
                        var y = j % 256;

                        if (block != null && !block.Transparent)
                        {
                            chunkContent.HeightMap[xBlock][zBlock] = (short)(y + 1);
                        }

                        var blockData = new BlockData(block, data, light);
                        chunkContent.Blocks[
                            zBlock + (y << 4) +
                            (xBlock << ChunkletXvalueShift)] = blockData;
                    }
                }
            }
            
            if (_event.is_spawn)
            {
                Logger.Log("Spawn chunk: " + _event.chunk_position.x + ", " + _event.chunk_position.z);
            }
            MultiplayerClient.Instance.DoSetDownloadedChunk(chunkPosition, chunkContent, _event.is_spawn);
        }
        catch (System.Exception ex)
        {
            // Any decoding failure discards the partial content rather than storing it.
            MultiplayerClient.Instance.DoRemovePendingChunk(chunkPosition);
            Debug.LogWarning("failed to parse chunk data " + ex);
        }
    }

    public override ProtoEvent Clone()
    {
        return new ChunkDataEvent();
    }

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHUNK_DATA_EVENT;
    }

    public override ThreadProcessor.Priority EventPriority
    {
        get { return ThreadProcessor.Priority.High; }
    }

    public override string ToString()
    {
        return "ChunkDataEvent. Position: " + ChunkPosition;
    }
}
