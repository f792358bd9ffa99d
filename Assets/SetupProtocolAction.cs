/*
 * Wraps a protocol version in a setup action; the constructor fills Msg's setup field, which
 * GetProtoMessage returns under SETUP_PROTOCOL_ACTION.
 */
using protocol;

internal class SetupProtocolAction : ProtoAction
{
	public SetupProtocolAction(int protocolVersion)
	{
		Msg.setup_protocol_action = new pSetupProtocolAction { protocol_version = protocolVersion };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.SETUP_PROTOCOL_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.setup_protocol_action;
	}
}
