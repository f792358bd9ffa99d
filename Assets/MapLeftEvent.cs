/*
 * Reacts to removal from the map by queuing a main-thread task that hard-disconnects
 * MultiplayerClient and then raises its connection-lost handling. ProcessEvent itself only queues
 * the task and never reads the payload.
 */
using protocol;
using UnityEngine;

internal class MapLeftEvent : ProtoEvent
{
    private pMapLeftEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.MAP_LEFT_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.map_left_event != null)
            _event = message.map_left_event;
    }

    public override void ProcessEvent()
    {
        ThreadProcessor.AddTask(() =>
        {
                    // The disconnect runs before OnConnectionLost, so that handler sees the client
                    // already disconnected.
                    MultiplayerClient.Instance.HardDisconnect();
                    MultiplayerClient.Instance.OnConnectionLost();
        }, ThreadProcessor.Priority.MainThread);
    }

    public override ProtoEvent Clone()
    {
        return new MapLeftEvent();
    }
}
