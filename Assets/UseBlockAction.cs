/*
 * Builds a use-block protocol message naming the chunk and the block inside it, packed into one id
 * by TDLBlockParser.PackPos, and stores it in Msg as a USE_BLOCK_ACTION.
 */
using UnityEngine;
using protocol;

internal class UseBlockAction : ProtoAction
{
	public UseBlockAction(Vector3i blockPosition, Vector2i chunkPositon)
	{
		var useBlock = new pUseBlockAction
		{
			chunk_position = new pChunkPosition { x = chunkPositon.X, z = chunkPositon.Z },
			block_id = TDLBlockParser.PackPos(blockPosition)
		};

		Msg.use_block_action = useBlock;
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.USE_BLOCK_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.use_block_action;
	}
}
