/*
 * Handles a failed registration. SetProtoEvent validates the message type and stores the payload,
 * and ProcessEvent passes its error code to MultiplayerClient.DoRegisterFailed.
 */
using protocol;

internal class RegisterFailed : ProtoEvent
{
    private pRegisterFailedEvent _event;

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.register_failed_event != null)
            _event = message.register_failed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.DoRegisterFailed(_event.error_code);
    }

    public override pMessage.Type GetType()
    {
        return pMessage.Type.REGISTER_FAILED_EVENT;
    }

    public override ProtoEvent Clone()
    {
        // Empty copy, which SetProtoEvent fills.
        return new RegisterFailed();
    }
}
