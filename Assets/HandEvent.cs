/*
 * Relays another player's hand gesture. ProcessEvent maps the protocol gesture to an ActionType
 * and passes it, with the player id cast to int, to MultiplayerClient.OnEnemyActioned.
 */
using protocol;

internal class HandEvent : ProtoEvent
{
    private pHandEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.HAND_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.hand_event != null)
            _event = message.hand_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.OnEnemyActioned((int)_event.player_id, GetActionType(_event.gesture));
    }

    public override ProtoEvent Clone()
    {
        return new HandEvent();
    }

    /// <summary>
    /// Shake maps to Click, digging start and finish map to HoldStart and HoldFinish, and weapon
    /// change maps to ChangeWeapon.
    /// </summary>
    private ActionType GetActionType(HandGesture gesture)
    {
        switch (gesture)
        {
            case HandGesture.ONE_TIME_SHAKE:
                return ActionType.Click;
            case HandGesture.STARTED_DIGGING:
                return ActionType.HoldStart;
            case HandGesture.FINISHED_DIGGING:
                return ActionType.HoldFinish;
            case HandGesture.CHANGE_WEAPON:
                return ActionType.ChangeWeapon;
        }
        // Any gesture not listed falls back to Click rather than failing.
        return ActionType.Click;
    }
}
