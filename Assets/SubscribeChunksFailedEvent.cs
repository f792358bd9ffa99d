/*
 * Handles the server rejecting a chunk subscription. When the cause is the subscription limit, a
 * task given to ThreadProcessor shrinks the look radius and then notifies the multiplayer client.
 */
using System;
using protocol;
using UnityEngine;

internal class SubscribeChunksFailedEvent : ProtoEvent
{
    private pSubscribeChunksFailedEvent _event;

    public SubscribeChunksFailedEvent() {}

    public override pMessage.Type GetType()
    {
        return pMessage.Type.SUBSCRIBE_CHUNKS_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
        {
            throw new System.Exception(
                string.Format("setted message is not {0} type", GetType())
            );
        }

        if (message.subscribe_chunks_failed_event != null)
        {
            _event = message.subscribe_chunks_failed_event;
        }
    }

    public override void ProcessEvent()
    {
        // Only SUBSCRIBED_CHUNKS_LIMIT_REACHED is acted on; any other error code does nothing.
        switch (_event.error_code)
        {
            case ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED:
                ThreadProcessor.AddTask(() =>
                {
                    // The new radius is one less than the current one, capped so that 2r+3 does
                    // not exceed the square root of the limit, then clamped to 1..MaxChunkRadius.
                    // Example: limit 100 and radius 5 give min(4, (10-3)/2 = 3) = 3.
                    OptionsStorage.ChunkletLookRadius = Mathf.Clamp(
                        Math.Min(
                            OptionsStorage.ChunkletLookRadius - 1,
                            ((int)Math.Sqrt(Globals.MaxSubscribedChunk) - 3) / 2
                        ),
                        1,
                        OptionsStorage.MaxChunkRadius);

                    // Runs after the radius update inside the same task, so the client is notified
                    // with the reduced radius already stored.
                    MultiplayerClient.Instance.DoSubscribeChunksFailed(_event.error_code);
                });
                break;
        }
    }

    public override ProtoEvent Clone()
    {
        return new SubscribeChunksFailedEvent();
    }
}
