/*
 * Builds the empty logout request sent as LOGOUT_ACTION.
 */
using protocol;

internal class LogoutAction : ProtoAction
{
	public LogoutAction()
	{
		Msg.logout_action = new pLogoutAction();
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.LOGOUT_ACTION;
	}

	/// <summary>
	/// Gives back the message built in the constructor.
	/// </summary>
	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.logout_action;
	}
}
