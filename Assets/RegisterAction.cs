/*
 * Builds a register message of the given credentials type. It always carries guest credentials
 * made of the device id and nickname, and goes under REGISTER_ACTION.
 */
using protocol;

internal class RegisterAction : ProtoAction
{
	public RegisterAction(pCredentialsType type, string deviceId, string nickname)
	{
		Msg.register_action = new pRegisterAction
		{
			type = type,
			guest_register_credentials = new pGuestRegisterCredentials { device_id = deviceId, nickname = nickname }
		};
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.REGISTER_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.register_action;
	}
}
