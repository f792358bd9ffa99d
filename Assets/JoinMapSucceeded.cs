/*
 * Applies a successful map join. The spawn position is converted to world space and its pitch and
 * yaw become the player rotation. Only then is DoRoomJoined called, so both values are already set
 * when it runs.
 */
using UnityEngine;
using protocol;
using Quaternion = UnityEngine.Quaternion;

internal class JoinMapSucceeded : ProtoEvent
{
    private pJoinMapSucceededEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.JOIN_MAP_SUCCEEDED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.join_map_succeeded_event != null)
            _event = message.join_map_succeeded_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.PlayerPosition = Chunk.ToWorldPosition(_event.player_position);
        // Angles arrive in steps of 6.28 / 256 radians, so each is scaled to radians and then to
        // degrees. For example, a pitch of 64 gives about 1.57 radians, roughly 90 degrees.
        MultiplayerClient.Instance.PlayerRotation = Quaternion.Euler(
            Mathf.Rad2Deg * (_event.player_position.pitch * (6.28f / 256.0f)), Mathf.Rad2Deg * (_event.player_position.yaw * (6.28f / 256.0f)),
            0f);
        MultiplayerClient.Instance.DoRoomJoined();
    }

    public override ProtoEvent Clone()
    {
        return new JoinMapSucceeded();
    }
}
