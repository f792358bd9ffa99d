/*
 * Handles a rejected player move. For step exceeded, invalid move time, invalid position and speed
 * exceeded, ProcessEvent logs the code and rollback position, then queues a main-thread task that
 * moves the player to that position in world space. Any other code throws ArgumentException.
 */
using Assets.Scripts.Localizations;
using protocol;

internal class PlayerMoveFailedEvent : ProtoEvent
{
    private pPlayerMoveFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.PLAYER_MOVE_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.player_move_failed_event != null)
            _event = message.player_move_failed_event;
    }

    public override void ProcessEvent()
    {
        if (_event.error_code == ActionError.MOVE_STEP_EXCEEDED || _event.error_code == ActionError.INVALID_MOVE_TIME
            || _event.error_code == ActionError.INVALID_PLAYER_POSITION || _event.error_code == ActionError.MOVE_SPEED_EXCEEDED)
        {
            Logger.Log(Logger.LogComponents.All, new[] { "Received " + _event.error_code + "; Position: " + Chunk.ToWorldPosition(_event.rollback_position) });
            // The task converts the rollback position from _event again when it runs on the main
            // thread.
            ThreadProcessor.AddTask(() => Player.Instance.SetPosition(Chunk.ToWorldPosition(_event.rollback_position)), ThreadProcessor.Priority.MainThread);
        }
        else
        {
            // Unknown codes trigger no rollback.
            throw new System.ArgumentException("Unknown Error code " + _event.error_code);
        }
    }

    public override ProtoEvent Clone()
    {
        return new PlayerMoveFailedEvent();
    }
}
