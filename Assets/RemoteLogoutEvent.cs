/*
 * Handles the server forcing this client to log out. SetProtoEvent stores the payload.
 * ProcessEvent clears the client's logged-in flag and, when a HUD exists, shows an error dialog
 * chosen by the logout reason, putting off the actual logout until that dialog closes.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using protocol;

internal class RemoteLogoutEvent : ProtoEvent
{
    private pRemoteLogoutEvent _event;

    public RemoteLogoutEvent() {}

    public override pMessage.Type GetType() { return pMessage.Type.REMOTE_LOGOUT_EVENT; }

    /// <summary>
    /// Throws if given a message of another type; when the payload is absent, _event keeps its old
    /// value, which is null on a fresh clone from the parser.
    /// </summary>
    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("set message is not {0} type", GetType())
            );
        }

        if (message.remote_logout_event != null)
        {
            _event = message.remote_logout_event;
        }
    }

    private void ExitToMenu()
    {
        // A fade is started only when the HUD is not already fading, so a running fade is not
        // restarted before the logout call.
        if (!HUD.Instance.Fade)
        {
            HUD.Instance.Fading(true, 0.05f, 1);
        }

        MultiplayerClient.Instance.DoRemoteLogout();
    }

    public override void ProcessEvent()
    {
        if (MultiplayerClient.Instance != null)
        {
            MultiplayerClient.Instance.IsLoggedIn = false;
        }

        // Without a HUD no dialog is shown and ExitToMenu is never reached, so only the logged-in
        // flag changes.
        if (HUD.Instance == null)
        {
            return;
        }

        // Each handled reason subscribes ExitToMenu to the dialog's Closed event, so logout runs
        // after the user dismisses the message; a reason not listed here only clears the flag.
        switch (_event.reason)
        {
            case pRemoteLogoutReason.LOGIN_FROM_ANOTHER_CLIENT:
                HUD.Instance.MessageWnd.Show(
                    LangResources.Errors.Error, Language.Get("ActionError.DOUBLE_LOGIN")
                );
                HUD.Instance.MessageWnd.Closed += (x) => ExitToMenu();
                break;

            case pRemoteLogoutReason.USER_BANNED:
                HUD.Instance.MessageWnd.Show(
                    LangResources.Errors.Error, Language.Get("pRemoteLogoutReason.USER_BANNED")
                );
                HUD.Instance.MessageWnd.Closed += (x) => ExitToMenu();
                break;

            case pRemoteLogoutReason.USER_REMOVED:
                HUD.Instance.MessageWnd.Show(
                    LangResources.Errors.Error,
                    Language.Get("ActionError.pRemoteLogoutReason.USER_REMOVED")
                );
                HUD.Instance.MessageWnd.Closed += (x) => ExitToMenu();
                break;

            case pRemoteLogoutReason.CLIENT_DISCONNECTED:
                HUD.Instance.MessageWnd.Show(
                    LangResources.Errors.Error, LangResources.Errors.ErrorLoginUnknownError
                );
                HUD.Instance.MessageWnd.Closed += (x) => ExitToMenu();
                break;
        }
    }

    public override ProtoEvent Clone() { return new RemoteLogoutEvent(); }
}
