/*
 * Completes a registration. ProcessEvent uses the guest credentials for a GUEST registration and
 * the Facebook credentials for any other type, then passes their id and auth key to
 * MultiplayerClient.DoRegisterOk.
 */
using protocol;

internal class RegisterSucceeded : ProtoEvent
{
    private pRegisterSucceededEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.REGISTER_SUCCEEDED_EVENT;
    }

    public override void ProcessEvent()
    {
        // These defaults, id -1 and an empty key, are sent when the chosen credentials are
        // missing, because DoRegisterOk is called either way.
        var id = (long) -1;
        var auth = string.Empty;
        if (_event.type == pCredentialsType.GUEST)
        {
            if (_event.guest_login_credentials != null)
            {
                id = _event.guest_login_credentials.id;
                auth = _event.guest_login_credentials.auth_key;
            }
        }
        else
        {
            if (_event.facebook_login_credentials != null)
            {
                id = _event.facebook_login_credentials.id;
                auth = _event.facebook_login_credentials.auth_key;
            }
        }

        MultiplayerClient.Instance.DoRegisterOk(id, auth);
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.register_succeeded_event != null)
            _event = message.register_succeeded_event;
    }

    public override ProtoEvent Clone()
    {
        return new RegisterSucceeded();
    }
}
