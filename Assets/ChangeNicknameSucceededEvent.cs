/*
 * Handles the server's confirmation of a nickname change. SetProtoEvent checks the message type
 * and keeps the payload, and ProcessEvent calls MultiplayerClient.DoChangeNicknameOk without
 * reading it.
 */
using protocol;

public class ChangeNicknameSucceededEvent : ProtoEvent
{
    private pChangeNicknameSucceededEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHANGE_NICKNAME_SUCCEEDED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        // A mismatched type throws, and a missing payload leaves _event as it was.
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.change_nickname_succeeded_event != null)
            _event = message.change_nickname_succeeded_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.DoChangeNicknameOk();
    }

    public override ProtoEvent Clone()
    {
        return new ChangeNicknameSucceededEvent();
    }
}
