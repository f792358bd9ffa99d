/*
 * Accepts the server's illegal-action message. SetProtoEvent type-checks and stores the payload,
 * while ProcessEvent takes no action, so processing it changes nothing on the client.
 */
using protocol;

internal class IllegalActionEvent : ProtoEvent
{
    private pIllegalActionEvent _event;

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.illegal_action_event != null)
            _event = message.illegal_action_event;
    }

    public override void ProcessEvent()
    {
    }

    public override pMessage.Type GetType()
    {
        return pMessage.Type.ILLEGAL_ACTION_EVENT;
    }

    /// <summary>
    /// Returns a fresh, empty handler.
    /// </summary>
    public override ProtoEvent Clone()
    {
        return new IllegalActionEvent();
    }
}
