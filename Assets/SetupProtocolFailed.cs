/*
 * Reports a failed protocol handshake to the multiplayer client as needing a critical update.
 */
using protocol;

internal class SetupProtocolFailed : ProtoEvent
{
    private pSetupProtocolFailedEvent _event;

    public SetupProtocolFailed() {}

    public override void ProcessEvent()
    {
        // Urgency is fixed at CriticalUpdateAvailable whatever the payload holds;
        // SetupProtocolSucceeded, by contrast, reports only UpdateAvailable when the server flags
        // an update.
        MultiplayerClient.Instance.DoSetupProtocolFail(Constants.ClientUpdateUrgency.CriticalUpdateAvailable);
    }

    public override pMessage.Type GetType() { return pMessage.Type.SETUP_PROTOCOL_FAILED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.setup_protocol_failed_event != null)
        {
            _event = message.setup_protocol_failed_event;
        }
    }

    public override ProtoEvent Clone() { return new SetupProtocolFailed(); }
}
