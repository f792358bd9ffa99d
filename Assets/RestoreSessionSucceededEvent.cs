/*
 * Logs the restored user's id when the server confirms a session restore; no other client state is
 * changed here.
 */
using protocol;

internal class RestoreSessionSucceededEvent : ProtoEvent
{
    private pRestoreUserSessionSucceededEvent _event;

    public RestoreSessionSucceededEvent() {}

    public override pMessage.Type GetType()
    {
        return pMessage.Type.RESTORE_USER_SESSION_SUCCEEDED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.restore_user_session_succeeded_event != null)
        {
            _event = message.restore_user_session_succeeded_event;
        }
    }

    public override void ProcessEvent()
    {
        // Reads _event.user_account_info directly, so SetProtoEvent must first have stored a
        // payload that carries account info.
        Logger.Log(Logger.LogComponents.Multiplayer, "Connection restored user_id: " + _event.user_account_info.user_id);
    }

    public override ProtoEvent Clone() { return new RestoreSessionSucceededEvent(); }
}
