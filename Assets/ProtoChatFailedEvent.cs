/*
 * Reports a rejected chat message. SetProtoEvent checks the type and keeps the payload, and
 * ProcessEvent passes its error code unchanged to MultiplayerClient.OnChatFailed.
 */
using protocol;

internal class ProtoChatFailedEvent : ProtoEvent
{
    private pChatFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHAT_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("set message is not of {0} type", GetType()));

        if (message.chat_failed_event != null)
            _event = message.chat_failed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.OnChatFailed(_event.error_code);
    }

    public override ProtoEvent Clone()
    {
        return new ProtoChatFailedEvent();
    }
}
