/*
 * Puts a skin-change message on the inherited Msg when built; GetProtoMessage returns that object,
 * tagged CHANGE_SKIN_ACTION.
 */
using protocol;

internal class ChangeSkinAction : ProtoAction
{
	public ChangeSkinAction(short skin)
	{
		Msg.change_skin_action = new pChangeSkinAction { skin = skin };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.CHANGE_SKIN_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.change_skin_action;
	}
}
