/*
 * Wraps one chat text in a chat message. GetActionType tags it CHAT_ACTION and GetProtoMessage
 * returns it.
 */
using protocol;

internal class ProtoChatAction : ProtoAction
{
	public ProtoChatAction(string message)
	{
		Msg.chat_action = new pChatAction { message = message };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.CHAT_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.chat_action;
	}
}
