/*
 * Schedules an entity's AI tasks. Every third OnUpdateTasks call re-evaluates all entries,
 * stopping blocked or finished tasks and starting those whose ShouldExecute succeeds; other calls
 * only stop tasks whose ContinueExecuting fails. Every running task then gets UpdateTask on every
 * call.
 */
using System.Collections.Generic;

public class EntityAITasks
{
    private const int UpdateTickPeriod = 3;
    private int _tickCount;

    public List<EntityAITaskEntry> TaskEntries = new List<EntityAITaskEntry>();
    private readonly List<EntityAITaskEntry> _executingTaskEntries = new List<EntityAITaskEntry>();

    public void AddTask(int prority, EntityAIBase aiTask)
    {
        TaskEntries.Add(new EntityAITaskEntry(this, prority, aiTask));
    }

    public void RemoveTask(EntityAIBase aiTask)
    {
        for (var i = 0; i < TaskEntries.Count; i++)
        {
            var taskEntry = TaskEntries[i];
            if (taskEntry == null)
                continue;

            var entityAiBase = taskEntry.Action;
            if (entityAiBase != aiTask)
                continue;

            // Only the first matching entry is removed, resetting it first if running.
            if (_executingTaskEntries.Contains(taskEntry))
            {
                entityAiBase.ResetTask();
                _executingTaskEntries.Remove(taskEntry);
            }

            TaskEntries.Remove(taskEntry);
            return;
        }
    }

    public void OnUpdateTasks()
    {
        var list1 = new List<EntityAITaskEntry>();
        EntityAITaskEntry taskEntry;

        // Post-increment makes calls 0, 3, 6 and so on full passes.
        if (_tickCount++ % UpdateTickPeriod == 0)
        {
            for (var i = 0; i < TaskEntries.Count; i++)
            {
                taskEntry = TaskEntries[i];
                var executing = _executingTaskEntries.Contains(taskEntry);

                if (taskEntry == null)
                {
                    continue;
                }

                if (executing)
                {
                    // A running task stays only if nothing blocks it and it still wants to
                    // continue; otherwise it is reset and may restart below.
                    if (CanUse(taskEntry) && CanContinue(taskEntry))
                    {
                        continue;
                    }

                    taskEntry.Action.ResetTask();
                    _executingTaskEntries.Remove(taskEntry);
                }

                if (CanUse(taskEntry) && taskEntry.Action.ShouldExecute())
                {
                    list1.Add(taskEntry);
                    _executingTaskEntries.Add(taskEntry);
                }
            }
        }
        else
        {
            for (var i = 0; i < _executingTaskEntries.Count; i++)
            {
                taskEntry = _executingTaskEntries[i];
                if (taskEntry == null) continue;

                if (!taskEntry.Action.ContinueExecuting())
                {
                    taskEntry.Action.ResetTask();
                    // RemoveAt with i-- keeps the loop from skipping the entry that slides into
                    // slot i.
                    _executingTaskEntries.RemoveAt(i);
                    i--;
                }
            }
        }

        for (var i = 0; i < list1.Count; i++)
        {
            taskEntry = list1[i];

            if (taskEntry == null) continue;

            taskEntry.Action.StartExecuting();
        }

        // Follows StartExecuting, so newly started tasks also update on this call.
        for (var i = 0; i < _executingTaskEntries.Count; i++)
        {
            taskEntry = _executingTaskEntries[i];
            if (taskEntry == null) continue;

            taskEntry.Action.UpdateTask();
        }
    }

    private bool CanContinue(EntityAITaskEntry aiTask)
    {
        return aiTask.Action.ContinueExecuting();
    }

    private bool CanUse(EntityAITaskEntry aiTask)
    {
        for (var i = 0; i < TaskEntries.Count; i++)
        {
            var taskEntry = TaskEntries[i];

            if (taskEntry == null || taskEntry == aiTask)
                continue;

            // Lower Priority wins: against a running task with equal or lower number the candidate
            // is blocked by overlapping MutexBits, against one with a higher number only if that
            // task is not interruptible.
            if (aiTask.Priority >= taskEntry.Priority)
            {
                if (_executingTaskEntries.Contains(taskEntry) && !AreTasksCompatible(aiTask, taskEntry))
                {
                    return false;
                }
            }
            else if (_executingTaskEntries.Contains(taskEntry) && !taskEntry.Action.IsInterruptible)
            {
                return false;
            }
        }

        return true;
    }

    private bool AreTasksCompatible(EntityAITaskEntry firstTask, EntityAITaskEntry secondTask)
    {
        // Among these files, wander and panic use 1, watch-closest 2, tempt 3 and swimming 4: 1&2
        // = 0 lets wander and watching run together, tempt conflicts with all three of those, and
        // swimming with none.
        return (firstTask.Action.MutexBits & secondTask.Action.MutexBits) == 0;
    }
}
