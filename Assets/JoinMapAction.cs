/*
 * Builds the join-map request sent as JOIN_MAP_ACTION.
 */
using protocol;

internal class JoinMapAction : ProtoAction
{
	public JoinMapAction(bool spawnInSpawnZone)
	{
		// Inverted: spawning in the spawn zone means not restoring the last position.
		Msg.join_map_action = new pJoinMapAction { should_restore_last_position = !spawnInSpawnZone };
	}

	public override pMessage.Type GetActionType()
	{
		return pMessage.Type.JOIN_MAP_ACTION;
	}

	protected override global::ProtoBuf.IExtensible GetProtoMessage()
	{
		return Msg.join_map_action;
	}
}
