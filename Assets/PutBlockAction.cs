/*
 * Builds a put-block message for one block in one chunk, sent under PUT_BLOCK_ACTION.
 */
using protocol;

internal class PutBlockAction : ProtoAction
{
	public PutBlockAction(Vector3i blockPosition, Vector2i chunkPosition, byte blockType, byte blockData)
	{
		// TDLBlockParser packs the block position into block_id and the type and data into
		// block_tdl, beside the chunk's x and z.
		Msg.put_block_action = new pPutBlockAction
		{
			chunk_position = new pChunkPosition { x = chunkPosition.X, z = chunkPosition.Z },
			block_id = TDLBlockParser.PackPos(blockPosition),
			block_tdl = TDLBlockParser.PackTDL(blockType, blockData)
		};
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.PUT_BLOCK_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.put_block_action;
	}
}
