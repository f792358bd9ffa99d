/*
 * Tells the player about a failed teleport by adding a fixed line to the HUD's system messages
 * window.
 */
using protocol;

internal class TeleportFailedEvent : ProtoEvent
{
    private pTeleportFailedEvent _event;

    public TeleportFailedEvent() {}

    public override pMessage.Type GetType() { return pMessage.Type.TELEPORT_FAILED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.teleport_failed_event != null)
        {
            _event = message.teleport_failed_event;
        }
    }

    public override void ProcessEvent()
    {
        // The error details in _event are not shown; the HUD update goes through ThreadProcessor
        // rather than running directly here.
        ThreadProcessor.AddTask(() =>
        {
            HUD.Instance.SystemMessagesWnd.Add("TeleportFailedEvent received");
        });
    }

    public override ProtoEvent Clone() { return new TeleportFailedEvent(); }
}
