/// <summary>
/// Holds one AI task with its priority and owning list; EntityAITasks compares these priorities
/// when scheduling.
/// </summary>
public class EntityAITaskEntry
{
    public EntityAIBase Action;
    public int Priority;
    public readonly EntityAITasks Tasks;

    public EntityAITaskEntry(EntityAITasks entityTasks, int prority, EntityAIBase aiTask)
    {
        Tasks = entityTasks;
        Priority = prority;
        Action = aiTask;
    }
}
