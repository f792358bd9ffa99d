/*
 * Moves the local player to the position the server confirms after a teleport.
 */
using protocol;

internal class TeleportSuccededEvent : ProtoEvent
{
    private pTeleportSucceededEvent _event;

    public TeleportSuccededEvent() {}
    
    public override pMessage.Type GetType() { return pMessage.Type.TELEPORT_SUCCEEDED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.teleport_succeeded_event != null)
        {
            _event = message.teleport_succeeded_event;
        }
    }

    public override void ProcessEvent()
    {
        // Inside one ThreadProcessor task DoTeleportStarted runs first, then the player's position
        // is set from the payload's player_position, converted with Chunk.ToWorldPosition; _event
        // must hold the payload by then.
        ThreadProcessor.AddTask(() =>
        {
            MultiplayerClient.Instance.DoTeleportStarted();
            Player.Instance.SetPosition(Chunk.ToWorldPosition(_event.player_position));
        });
    }

    public override ProtoEvent Clone() { return new TeleportSuccededEvent(); }
}
