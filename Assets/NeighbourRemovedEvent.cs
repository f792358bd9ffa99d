/*
 * Drops a player who left view. ProcessEvent removes the id (cast to int) from
 * MultiplayerClient.EnemiesInfo and then calls DoPlayerLeftRoom, so the entry is already gone when
 * that handler runs.
 */
using protocol;

internal class NeighbourRemovedEvent : ProtoEvent
{
    private pNeighbourRemovedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.NEIGHBOUR_REMOVED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.neighbour_removed_event != null)
            _event = message.neighbour_removed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.EnemiesInfo.Remove((int)_event.player_id);
        MultiplayerClient.Instance.DoPlayerLeftRoom((int)_event.player_id);
    }

    public override ProtoEvent Clone()
    {
        return new NeighbourRemovedEvent();
    }
}
