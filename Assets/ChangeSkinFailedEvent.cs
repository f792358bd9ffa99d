/*
 * Handles the server's skin-change failure. After SetProtoEvent validates the message type and
 * stores the payload, ProcessEvent calls MultiplayerClient.OnPlayerSkinChangeFailed and passes no
 * details from the payload.
 */
using protocol;
using UnityEngine;

public class ChangeSkinFailedEvent : ProtoEvent
{
    private pChangeSkinFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.CHANGE_SKIN_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.change_skin_failed_event != null)
            _event = message.change_skin_failed_event;
    }

    public override void ProcessEvent()
    {
        MultiplayerClient.Instance.OnPlayerSkinChangeFailed();
    }

    /// <summary>
    /// Returns an empty instance, which SetProtoEvent fills.
    /// </summary>
    public override ProtoEvent Clone()
    {
        return new ChangeSkinFailedEvent();
    }
}
