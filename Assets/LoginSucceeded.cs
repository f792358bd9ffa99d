/*
 * Completes a login. ProcessEvent logs the success and stores the account's user id (cast to int)
 * and session secret on MultiplayerClient. It then reports DoLoginOk, checks the account skin and
 * saves the nickname as the local player name.
 */
using Assets.Scripts.Localizations;
using protocol;

internal class LoginSucceeded : ProtoEvent
{
    private pLoginSucceededEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.LOGIN_SUCCEEDED_EVENT;
    }

    public override void ProcessEvent()
    {
        Logger.Log(Logger.LogComponents.Multiplayer, "LoginSucceededEvent - Login Ok");
        // PlayerId and SessionSecret are set before DoLoginOk, so any code it triggers can already
        // read them.
        MultiplayerClient.Instance.PlayerId = (int)_event.user_account_info.user_id;
        MultiplayerClient.Instance.SessionSecret = _event.session_secret;
        MultiplayerClient.Instance.DoLoginOk((int)_event.user_account_info.user_id);
        MultiplayerClient.Instance.CheckPlayerSkin(_event.user_account_info.skin);
        OptionsStorage.PlayerName = _event.user_account_info.nickname;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.login_succeeded_event != null)
            _event = message.login_succeeded_event;
    }

    public override ProtoEvent Clone()
    {
        return new LoginSucceeded();
    }
}
