/*
 * Logs a block-use failure that the server reports.
 */
using protocol;

internal class UseBlockFailed : ProtoEvent
{
    private pUseBlockFailedEvent _event;

    public UseBlockFailed() {}

    public override pMessage.Type GetType() { return pMessage.Type.USE_BLOCK_FAILED_EVENT; }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.use_block_failed_event != null)
        {
            _event = message.use_block_failed_event;
        }
    }

    public override void ProcessEvent()
    {
        // Only UNUSABLE_BLOCK_USED is logged, directly on the calling thread; any other error code
        // is ignored, and nothing is shown to the player.
        switch (_event.error_code)
        {
            case ActionError.UNUSABLE_BLOCK_USED:
                Logger.LogError(Logger.LogComponents.World, "UseBlockFailed receive: UNUSABLE_BLOCK_USED");
                break;
        }
    }

    public override ProtoEvent Clone() { return new UseBlockFailed(); }
}
