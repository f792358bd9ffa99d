/*
 * Builds a ping message. The constructor fills Msg's ping field, and GetProtoMessage hands it on
 * under the PING_ACTION type.
 */
using protocol;

internal class PingAction : ProtoAction
{
	public PingAction()
	{
		Msg.ping_action = new pPingAction();
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.PING_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.ping_action;
	}
}
