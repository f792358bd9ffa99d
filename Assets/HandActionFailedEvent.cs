/*
 * Reports a server rejection of a hand action. ProcessEvent logs the error code to all log
 * components and then throws ArgumentException, so every such message surfaces as an exception to
 * whoever runs ProcessEvent.
 */
using protocol;

internal class HandActionFailedEvent : ProtoEvent
{
    private pHandActionFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.HAND_ACTION_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.hand_action_failed_event != null)
            _event = message.hand_action_failed_event;
    }

    public override void ProcessEvent()
    {
        Logger.LogError(Logger.LogComponents.All, new[] { "Received " + GetType() + " with error code: " + _event.error_code });
        // The log call comes first, so the error code is recorded before the throw.
        throw new System.ArgumentException("Incorrect parameters supplied to HandAction");
    }

    public override ProtoEvent Clone()
    {
        return new HandActionFailedEvent();
    }
}
