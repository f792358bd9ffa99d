/*
 * Builds the login request sent as LOGIN_ACTION, carrying the credentials type and guest
 * credentials.
 */
using protocol;

internal class LoginAction : ProtoAction
{
	public LoginAction(pCredentialsType type, long authId, string authKey, string deviceId)
	{
		// Guest credentials are filled whatever credentials type is passed.
		Msg.login_action = new pLoginAction
		{
			type = type,
			guest_login_credentials = new pGuestLoginCredentials { id = authId, auth_key = authKey, device_id = deviceId }
		};
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.LOGIN_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.login_action;
	}
}
