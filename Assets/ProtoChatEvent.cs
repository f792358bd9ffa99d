/*
 * Delivers a chat line from another player. After SetProtoEvent checks the type and stores the
 * payload, ProcessEvent passes the sender id (cast to int) and the message text to
 * MultiplayerClient.OnChatMsgReceived.
 */
using protocol;

internal class ProtoChatEvent : ProtoEvent
{
    private pChatEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHAT_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.chat_event != null)
            _event = message.chat_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.OnChatMsgReceived((int)_event.player_id, _event.message);
    }

    public override ProtoEvent Clone()
    {
        return new ProtoChatEvent();
    }
}
