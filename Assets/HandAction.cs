/*
 * Builds a hand message with a weapon id: the constructor turns the action type into a gesture and
 * stores the message on the inherited Msg.
 */
using protocol;

internal class HandAction : ProtoAction
{
	public HandAction(ActionType actionType, int weaponId)
	{
		Msg.hand_action = new pHandAction { gesture = GetGesture(actionType), weapon = weaponId };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.HAND_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.hand_action;
	}

	// The inverse of HandEvent.GetActionType.
	private static HandGesture GetGesture(ActionType actionType)
	{
		switch (actionType)
		{
			case ActionType.HoldStart:
				return HandGesture.STARTED_DIGGING;
			case ActionType.HoldFinish:
				return HandGesture.FINISHED_DIGGING;
			case ActionType.ChangeWeapon:
				return HandGesture.CHANGE_WEAPON;
		}
		// Any action type not listed above becomes a one-time shake.
		return HandGesture.ONE_TIME_SHAKE;
	}
}
