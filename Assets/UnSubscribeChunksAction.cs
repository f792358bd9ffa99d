/*
 * Builds an unsubscribe-chunks protocol message for one or several chunk coordinates and stores it
 * in the inherited Msg, which the overrides report as UNSUBSCRIBE_CHUNKS_ACTION and return as the
 * payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using protocol;

internal class UnSubscribeChunksAction : ProtoAction
{
	public UnSubscribeChunksAction(Vector2i chunkPosition)
	{
		var chunkPos = new pChunkPosition { x = chunkPosition.X, z = chunkPosition.Z };
		var unSubscribeChunks = new pUnsubscribeChunksAction();
		unSubscribeChunks.chunk_positions.Add(chunkPos);
		Msg.unsubscribe_chunks_action = unSubscribeChunks;
	}

	public UnSubscribeChunksAction(IList<Vector2i> chunks)
	{
		// Converts each Vector2i to a protocol position in list order, then adds them all at once;
		// an empty list gives a message with no positions.
		var chunkPosArray = new pChunkPosition[chunks.Count()];
		for (var i = 0; i < chunks.Count; i++)
			chunkPosArray[i] = new pChunkPosition {x = chunks.ElementAt(i).X, z = chunks.ElementAt(i).Z};

		var unSubscribeChunks = new pUnsubscribeChunksAction();
		unSubscribeChunks.chunk_positions.AddRange(chunkPosArray);
		Msg.unsubscribe_chunks_action = unSubscribeChunks;
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.UNSUBSCRIBE_CHUNKS_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.unsubscribe_chunks_action;
	}

	public override string ToString()
	{
		// Joins x, z pairs with semicolons, so chunks (1,2) and (3,4) give "Unsubscribe chunks: 1,
		// 2;3, 4".
		var poses = ((pUnsubscribeChunksAction)GetProtoMessage()).chunk_positions;
		var str = string.Join(";", poses.Select(x => string.Format("{0}, {1}", x.x, x.z)).ToArray());
		return "Unsubscribe chunks: " + str;
	}
}
