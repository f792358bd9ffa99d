/*
 * Turns chunk positions into a subscribe action whose message GetProtoMessage returns.
 */
using System.Collections.Generic;
using protocol;

internal class SubscribeChunksAction : ProtoAction
{
	public SubscribeChunksAction(List<Vector2i> chunks)
	{
		var subscribeChunks = new pSubscribeChunksAction();
		// Keeps the list's order and any duplicates; an empty list yields a message with no
		// positions.
		foreach (var chunk in chunks)
			subscribeChunks.chunk_positions.Add(new pChunkPosition { x = chunk.X, z = chunk.Z });
		Msg.subscribe_chunks_action = subscribeChunks;
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.SUBSCRIBE_CHUNKS_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.subscribe_chunks_action;
	}
}
