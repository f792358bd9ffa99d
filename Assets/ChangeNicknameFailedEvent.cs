/*
 * Handles the server's nickname-change failure. SetProtoEvent checks the message type and keeps
 * the payload, then ProcessEvent forwards its error code to
 * MultiplayerClient.DoChangeNicknameFailed.
 */
using protocol;

public class ChangeNicknameFailedEvent : ProtoEvent
{
    private pChangeNicknameFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHANGE_NICKNAME_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.change_nickname_failed_event != null)
            _event = message.change_nickname_failed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.DoChangeNicknameFailed(_event.error_code);
    }

    public override ProtoEvent Clone()
    {
        return new ChangeNicknameFailedEvent();
    }
}
