/*
 * Applies a single block change from the server. ProcessEvent unpacks the block's local position
 * from block_id and its type and data from block_tdl. It combines these with the chunk coordinates
 * into a BlockInfo, passes it to MultiplayerClient.DoModifiedBlock, and runs at High priority.
 */
using Assets.Scripts.Map;
using UnityEngine;

internal class PutBlockEvent : ProtoEvent
{
    private protocol.pPutBlockEvent _event;

    public override protocol.pMessage.Type GetType()
    {
        return protocol.pMessage.Type.PUT_BLOCK_EVENT;
    }

    public override void SetProtoEvent(protocol.pMessage message)
    {
        if(message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));
            
        if(message.put_block_event != null)
            _event = message.put_block_event;
    }

    public override void ProcessEvent()
    {
        // block_id uses the layout PackPos builds; for example, 4383 gives x 1, z 1, y 31.
        Vector3i position = TDLBlockParser.ExtractPosition((int)_event.block_id);
        byte blockType = TDLBlockParser.ExtractType((int)_event.block_tdl);
        // The light byte in block_tdl is not extracted.
        byte blockData = TDLBlockParser.ExtractData((int)_event.block_tdl);
        BlockInfo modifiedBlock = new BlockInfo
        {
            x = (short) position.x,
            y=(short) position.y,
            z= (short) position.z,
            chunkX = (short) _event.chunk_position.x,
            chunkZ = (short) _event.chunk_position.z,
            BlockData = blockData,
            blockType = blockType
        };
        MultiplayerClient.Instance.DoModifiedBlock(modifiedBlock);
    }

    public override ProtoEvent Clone()
    {
        return new PutBlockEvent();
    }

    public override ThreadProcessor.Priority EventPriority
    {
        get
        {
            return ThreadProcessor.Priority.High;
        }
    }
}
