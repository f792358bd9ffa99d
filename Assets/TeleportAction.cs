/*
 * Wraps one chunk position in a teleport action; its X and Z become the message's pChunkPosition,
 * returned by GetProtoMessage.
 */
using protocol;

internal class TeleportAction : ProtoAction
{
	public TeleportAction(Vector2i chunkPosition)
	{
		Msg.teleport_action = new pTeleportAction { chunk_position = new pChunkPosition { x = chunkPosition.X, z = chunkPosition.Z } };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.TELEPORT_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.teleport_action;
	}
}
