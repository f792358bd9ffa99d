/*
 * Records a reply to a ping. ProcessEvent sets MultiplayerClient.PingResponseReceived to true and
 * reads nothing from the payload; nothing here clears the flag.
 */
using protocol;

internal class PingEvent : ProtoEvent
{
    private pPingEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.PING_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.ping_event != null)
            _event = message.ping_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.PingResponseReceived = true;
    }

    public override ProtoEvent Clone()
    {
        // Fresh, empty handler.
        return new PingEvent();
    }
}
