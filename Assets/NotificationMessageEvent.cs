/*
 * Shows a server notification. ProcessEvent logs the text, then either calls
 * MultiplayerClient.OnPopupMessage directly on the current thread when ThreadProcessor has no
 * instance, or queues that call as a main-thread task.
 */
using Assets.Scripts.Localizations;
using protocol;

internal class NotificationMessageEvent : ProtoEvent
{
    private pNotificationMessageEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.NOTIFICATION_MESSAGE_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.notification_message_event != null)
            _event = message.notification_message_event;
    }

    public override void ProcessEvent()
    {
        Logger.Log(Logger.LogComponents.Multiplayer, "Receive NotificationMessageEvent event: " + _event.message);
        // Without a ThreadProcessor there is no queue to post to, so the popup is shown at once.
        if (ReferenceEquals(ThreadProcessor.Instance, null))
        {
            MultiplayerClient.Instance.OnPopupMessage(_event.message);
        }
        else
        {
            // The queued lambda reads _event when it runs, not when it is queued.
            ThreadProcessor.AddTask(() => MultiplayerClient.Instance.OnPopupMessage(_event.message), ThreadProcessor.Priority.MainThread);
        }

    }

    public override ProtoEvent Clone()
    {
        return new NotificationMessageEvent();
    }
}
