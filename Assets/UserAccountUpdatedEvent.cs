/*
 * Stores an account-update payload without acting on it, since ProcessEvent is empty. The parser
 * maps this message type to null, so Parse returns null instead of an instance of this class.
 */
using protocol;

internal class UserAccountUpdatedEvent : ProtoEvent
{
    private pUserAccountUpdatedEvent _event;

    public UserAccountUpdatedEvent() {}

    public override pMessage.Type GetType() { return pMessage.Type.USER_ACCOUNT_UPDATED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }


        if (message.user_account_updated_event != null)
        {
            _event = message.user_account_updated_event;
        }
    }

    public override void ProcessEvent()
    {
    }

    public override ProtoEvent Clone() { return new UserAccountUpdatedEvent(); }
}
