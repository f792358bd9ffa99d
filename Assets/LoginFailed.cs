/*
 * Turns a login failure into a MultiplayerClient.DoLoginFailed call carrying the error code and an
 * optional message. Invalid device, double login and ban get localized text, with the ban text
 * formatted using the remaining hours and minutes. The other four listed codes send null, and
 * codes not listed produce no call at all.
 */
using protocol;

internal class LoginFailed : ProtoEvent
{
    private pLoginFailedEvent _event;

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.login_failed_event != null)
            _event = message.login_failed_event;
    }

    public override void ProcessEvent()
    {
        switch (_event.error_code)
        {
            case ActionError.INVALID_DEVICE_ID:
                MultiplayerClient.Instance.DoLoginFailed(ActionError.INVALID_DEVICE_ID, Assets.Scripts.Localizations.Language.Get("ActionError.INVALID_DEVICE_ID"));
                break;

            case ActionError.DOUBLE_LOGIN:
                MultiplayerClient.Instance.DoLoginFailed(ActionError.DOUBLE_LOGIN, Assets.Scripts.Localizations.Language.Get("ActionError.DOUBLE_LOGIN"));
                break;

            case ActionError.BANNED_USER:
                {
                    // The ban time is divided by 1000 into whole seconds, then by 60 into minutes,
                    // and DivRem splits those into hours and leftover minutes. For example,
                    // 5,430,000 gives 5430 seconds, which is 90 minutes, or 1 hour and 30 minutes.
                    var banRemainsSeconds = _event.ban_time_left / 1000;
                    long banRemainsMinutes;
                    var banRemainsHours = System.Math.DivRem(banRemainsSeconds / 60, 60, out banRemainsMinutes);

                    // Hours fill the first format placeholder and minutes fill the second.
                    MultiplayerClient.Instance.DoLoginFailed(ActionError.BANNED_USER, string.Format(Assets.Scripts.Localizations.Language.Get("ActionError.BANNED_USER"),
                        banRemainsHours, banRemainsMinutes));
                }
                break;
            case ActionError.INTERNAL_SERVER:
                // These codes carry no text, so DoLoginFailed receives null as the message.
                MultiplayerClient.Instance.DoLoginFailed(ActionError.INTERNAL_SERVER, null);
                break;
            case ActionError.BAD_CREDENTIALS:
                MultiplayerClient.Instance.DoLoginFailed(ActionError.BAD_CREDENTIALS, null);
                break;
            case ActionError.UNKNOWN_USER:
                MultiplayerClient.Instance.DoLoginFailed(ActionError.UNKNOWN_USER, null);
                break;
            case ActionError.USER_NOT_FOUND:
                MultiplayerClient.Instance.DoLoginFailed(ActionError.USER_NOT_FOUND, null);
                break;
        }
    }

    public override pMessage.Type GetType()
    {
        return pMessage.Type.LOGIN_FAILED_EVENT;
    }

    public override ProtoEvent Clone()
    {
        return new LoginFailed();
    }
}
