/*
 * Builds a player-move message from the player's chunk, position inside that chunk, byte-packed
 * yaw and pitch, and the movedAt time, sent under PLAYER_MOVE_ACTION.
 */
using UnityEngine;
using protocol;

internal class PlayerMoveAction : ProtoAction
{
	public PlayerMoveAction(Vector2i chunkPosition, Vector3 localPosition, byte yaw, byte pitch, long movedAt)
	{
		// The chunk's X and Z become the chunk position, and the local x, y and z sit beside it in
		// the same player position.
		Msg.player_move_action = new pPlayerMoveAction
		{
			player_position = new pPlayerPosition
			{
				chunk_position = new pChunkPosition { x = chunkPosition.X, z = chunkPosition.Z },
				x = localPosition.x,
				y = localPosition.y,
				z = localPosition.z,
				yaw = yaw,
				pitch = pitch
			},
			moved_at = movedAt
		};
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.PLAYER_MOVE_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.player_move_action;
	}
}
