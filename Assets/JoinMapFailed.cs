/*
 * Handles the server's refusal to join a map. SetProtoEvent validates the type and keeps the
 * payload, and ProcessEvent calls MultiplayerClient.DoRoomJoinFailed without reading any field of
 * it.
 */
using protocol;

internal class JoinMapFailed : ProtoEvent
{
    private pJoinMapFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.JOIN_MAP_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.join_map_failed_event != null)
            _event = message.join_map_failed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.DoRoomJoinFailed();
    }

    public override ProtoEvent Clone()
    {
        return new JoinMapFailed();
    }
}
