/*
 * Applies a server-set position to the local player. ProcessEvent queues a main-thread task that
 * converts the message position to world space and passes it to Player.Instance.SetPosition.
 */
using protocol;
using UnityEngine;

internal class PositionChangedEvent : ProtoEvent
{
    private pPositionChangedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.POSITION_CHANGED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.position_changed_event != null)
            _event = message.position_changed_event;
    }

    public override void ProcessEvent()
    {
        // The lambda captures this, so _event is read when the task runs rather than when it is
        // queued.
        ThreadProcessor.AddTask(() => Player.Instance.SetPosition(Chunk.ToWorldPosition(_event.player_position)), ThreadProcessor.Priority.MainThread);
    }

    public override ProtoEvent Clone()
    {
        return new PositionChangedEvent();
    }
}
