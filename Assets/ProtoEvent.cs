/*
 * Base for server message handlers: each one names its message type, takes the payload, acts on
 * it, and clones empty copies.
 */
using protocol;

public abstract class ProtoEvent
{
    public virtual ThreadProcessor.Priority EventPriority
    {
        get
        {
            return ThreadProcessor.Priority.Normal;
        }
    }

    public abstract pMessage.Type GetType();
    public abstract void ProcessEvent();
    public abstract ProtoEvent Clone();
    public abstract void SetProtoEvent(pMessage message);


}
