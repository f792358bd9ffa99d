/*
 * Reacts to the server refusing to restore a previous session by tearing the connection down.
 * ProcessEvent hands ThreadProcessor a task that hard-disconnects and then runs connection-lost
 * handling, and it logs the failure.
 */
using protocol;

internal class RestoreSessionFailedEvent : ProtoEvent
{
    private pRestoreUserSessionFailedEvent _event;

    public RestoreSessionFailedEvent() {}

    public override pMessage.Type GetType() { return pMessage.Type.RESTORE_USER_SESSION_FAILED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.restore_user_session_failed_event != null)
        {
            _event = message.restore_user_session_failed_event;
        }
    }

    public override void ProcessEvent()
    {
        // Both calls sit in one task, so connection-lost handling always follows the hard
        // disconnect.
        ThreadProcessor.AddTask(() =>
        {
            MultiplayerClient.Instance.HardDisconnect();
            MultiplayerClient.Instance.OnConnectionLost();
        });
        Logger.Log(Logger.LogComponents.Multiplayer, "Restore user session failed");
    }

    public override ProtoEvent Clone() { return new RestoreSessionFailedEvent(); }
}
