/*
 * Shows a rejected block placement to the player. ProcessEvent looks up a localized text for the
 * error code and queues a main-thread task that adds it to the HUD system messages in yellow with
 * a right pivot. These events run at High priority.
 */
using Assets.Scripts.Localizations;
using protocol;
using UnityEngine;

public class PutBlockFailedEvent : ProtoEvent
{
    private pPutBlockFailedEvent _event;

    public override pMessage.Type GetType()
    {
        return pMessage.Type.PUT_BLOCK_FAILED_EVENT;
    }

    public override void SetProtoEvent(pMessage message)
    {
        if (message.type != GetType())
            throw new System.Exception(string.Format("setted message is not {0} type", GetType()));

        if (message.put_block_failed_event != null)
            _event = message.put_block_failed_event;
    }

    public override void ProcessEvent()
    {
        var errorCode = "ActionError." + _event.error_code;
        // The lookup key is "ActionError." plus the code name. If no translation exists, the
        // internal-server-error text is used instead.
        if (!Language.TryGet(errorCode, out errorCode))
            errorCode = Language.Get("ActionError." + ActionError.INTERNAL_SERVER);

        ThreadProcessor.AddTask(() =>
        {
            HUD.Instance.SystemMessagesWnd.Add(errorCode, Color.yellow, UIWidget.Pivot.Right);
        }, ThreadProcessor.Priority.MainThread);
    }

    public override ProtoEvent Clone()
    {
        return new PutBlockFailedEvent();
    }

    public override ThreadProcessor.Priority EventPriority
    {
        get
        {
            return ThreadProcessor.Priority.High;
        }
    }
}
