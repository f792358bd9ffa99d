/*
 * Builds the empty leave-map request sent as LEAVE_MAP_ACTION.
 */
using protocol;

internal class LeaveMapAction : ProtoAction
{
	public LeaveMapAction()
	{
		Msg.leave_map_action = new pLeaveMapAction();
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.LEAVE_MAP_ACTION;
	}

	/// <summary>
	/// Returns the message the constructor stored in Msg.
	/// </summary>
	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.leave_map_action;
	}
}
