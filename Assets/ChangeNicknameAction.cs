/*
 * Stores a nickname-change message on the inherited Msg when constructed; GetProtoMessage returns
 * that same object, tagged CHANGE_NICKNAME_ACTION.
 */
using protocol;

internal class ChangeNicknameAction : ProtoAction
{
	public ChangeNicknameAction(string nickname)
	{
		Msg.change_nickname_action = new pChangeNicknameAction { nickname = nickname };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.CHANGE_NICKNAME_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.change_nickname_action;
	}
}
