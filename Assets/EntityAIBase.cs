/// <summary>
/// Base for entity AI tasks: ShouldExecute decides whether to start, ContinueExecuting defaults to
/// the same test, and the other hooks do nothing unless overridden.
/// </summary>
public abstract class EntityAIBase
{
    public abstract bool ShouldExecute();

    protected Map MapInstance
    {
      get
      {
        return Entity.Map;
      }
    }

    public int MutexBits { get; set; }
    public bool IsInterruptible { get { return true; } }
    public virtual bool ContinueExecuting()
    {
      return this.ShouldExecute();
    }

    public virtual void StartExecuting()
    {
    }

    public virtual void ResetTask()
    {
    }

    public virtual void UpdateTask()
    {
    }
}
