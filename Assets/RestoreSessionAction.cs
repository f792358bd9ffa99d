/*
 * Builds a message that restores a user session from a player id and its session secret, sent
 * under RESTORE_USER_SESSION_ACTION.
 */
using protocol;

internal class RestoreSessionAction : ProtoAction
{
	public RestoreSessionAction(int playerId, long sessionSecret)
	{
		Msg.restore_user_session_action = new pRestoreUserSessionAction { user_id = playerId, session_secret = sessionSecret };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.RESTORE_USER_SESSION_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.restore_user_session_action;
	}
}
