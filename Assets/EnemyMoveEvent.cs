/*
 * Forwards another player's movement from a PLAYER_MOVE_EVENT message to
 * MultiplayerClient.DoEnemyMoved. The player id is cast to int and the protocol position is passed
 * unchanged.
 */
using protocol;

internal class EnemyMoveEvent : ProtoEvent
{
    private pPlayerMoveEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.PLAYER_MOVE_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.player_move_event != null)
            _event = message.player_move_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.DoEnemyMoved((int)_event.player_id, _event.player_position);
    }

    /// <summary>
    /// Gives an empty handler that needs SetProtoEvent before use.
    /// </summary>
    public override ProtoEvent Clone()
    {
        return new EnemyMoveEvent();
    }
}
