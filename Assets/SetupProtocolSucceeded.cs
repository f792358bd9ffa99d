/*
 * Applies the limits the server sends after a successful handshake, then tells the multiplayer
 * client either that it may proceed or that an optional update is available.
 */
using System;
using protocol;

internal class SetupProtocolSucceeded : ProtoEvent
{
    private pSetupProtocolSucceededEvent _event;

    public SetupProtocolSucceeded() {}

    public override pMessage.Type GetType() { return pMessage.Type.SETUP_PROTOCOL_SUCCEEDED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.setup_protocol_succeeded_event != null)
        {
            _event = message.setup_protocol_succeeded_event;
        }
    }

    public override void ProcessEvent()
    {
        // Every setting is copied into Globals before the update check, so the limits are in place
        // even when the client is told an update is available.
        Globals.ChatMessageMaxLength = _event.protocol_settings.max_chat_message_length;
        // Seconds become ticks: 30 s times TimeSpan.TicksPerSecond (10,000,000) gives 300,000,000
        // ticks.
        Globals.PingTimeoutInTicks = _event.protocol_settings.ping_timeout_in_sec * TimeSpan.TicksPerSecond;
        Globals.MinNicknameLength = _event.protocol_settings.min_nickname_length;
        Globals.MaxNicknameLength = _event.protocol_settings.max_nickname_length;
        Globals.MaxSubscribedChunk = _event.protocol_settings.max_subscribed_chunks;
        Globals.MinTimeBetweenMoveAction = _event.protocol_settings.min_time_between_move_actions_in_millis;

        // The return skips DoSetupProtocolOk, so the update notice and the success path never both
        // fire.
        if (_event.protocol_settings.is_update_needed)
        {
            MultiplayerClient.Instance.DoSetupProtocolFail(Constants.ClientUpdateUrgency.UpdateAvailable);

            return;
        }

        MultiplayerClient.Instance.DoSetupProtocolOk();
    }

    public override ProtoEvent Clone() { return new SetupProtocolSucceeded(); }
}
