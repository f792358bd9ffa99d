/*
 * Registers a newly visible player. ProcessEvent builds a MultiplayerPosition and PlayerInfo from
 * the message, adds the info to MultiplayerClient.EnemiesInfo when its id is new, and announces it
 * through DoEnemyJoinedRoom.
 */
using protocol;
using UnityEngine;

internal class NeighbourAddedEvent : ProtoEvent
{
    private pNeighbourAddedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.NEIGHBOUR_ADDED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.neighbour_added_event != null)
            _event = message.neighbour_added_event;
    }

    public override void ProcessEvent()
    {
        // Only yaw is used for rotation. It goes on the Y axis as the raw protocol value, without
        // the radian-to-degree scaling that JoinMapSucceeded applies.
        var playerPosition = new MultiplayerPosition
        {
            Position = Chunk.ToWorldPosition(_event.player_position),
            PlayerId = (int)_event.player_id,
            Rotation =
                new Vector3(0, _event.player_position.yaw, 0)
        };

        var playerInfo = new PlayerInfo
        {
            Id = (int)_event.player_id,
            Name = _event.player_nickname,
            SkinId = _event.player_skin,
            WeaponId = _event.player_weapon,
            MpPosition = playerPosition
        };

        // A repeated id keeps the existing entry, yet DoEnemyJoinedRoom still receives the new
        // PlayerInfo.
        if (!MultiplayerClient.Instance.EnemiesInfo.ContainsKey(playerInfo.Id))
            MultiplayerClient.Instance.EnemiesInfo.Add(playerInfo.Id, playerInfo);

        MultiplayerClient.Instance.DoEnemyJoinedRoom(playerInfo);
    }

    public override ProtoEvent Clone()
    {
        return new NeighbourAddedEvent();
    }
}
