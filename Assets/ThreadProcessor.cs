/*
 * The task pump. AddTask queues an action under a priority: MainThread tasks run in this
 * component's Update, on the engine's frame loop; every other priority runs on a worker thread,
 * RunAlways first, then High, Normal and BelowNormal, each queue in the order its tasks came. The
 * queues are static, so tasks added while no ThreadProcessor is in the scene (Instance is null)
 * wait for the next one. A task's completion callback, when given, runs right after it on the same
 * thread. A task that throws is logged and the pump goes on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class ThreadProcessor : MonoBehaviour
{
    public enum Priority
    {
        RunAlways,
        MainThread,
        High,
        Normal,
        BelowNormal
    }

    public enum TaskType
    {
        Default
    }

    private class Task
    {
        public Action Action;
        public Action Completed;
        public TaskType Type;
    }

    /// <summary>
    /// The order in which the worker takes its queues.
    /// </summary>
    private static readonly Priority[] WorkerPriorities =
    {
        Priority.RunAlways, Priority.High, Priority.Normal, Priority.BelowNormal
    };

    private static readonly object Sync = new object();
    private static readonly Queue<Task>[] Queues = CreateQueues();

    /// <summary>
    /// Set by the first Awake; until then no thread counts as the main one.
    /// </summary>
    private static int _mainThreadId = -1;

    private Thread _worker;
    private bool _stopped;

    public static ThreadProcessor Instance { get; private set; }

    public static bool IsMainThread
    {
        get { return Thread.CurrentThread.ManagedThreadId == _mainThreadId; }
    }

    public int QueuedTasksCount
    {
        get
        {
            lock (Sync)
            {
                var count = 0;
                foreach (var queue in Queues)
                    count += queue.Count;
                return count;
            }
        }
    }

    public int QueuedTasksCountByPriority(Priority priority)
    {
        lock (Sync)
        {
            return Queues[(int)priority].Count;
        }
    }

    public static void AddTask(Action task, Priority priority = Priority.Normal, Action completed = null,
        TaskType type = TaskType.Default)
    {
        lock (Sync)
        {
            Queues[(int)priority].Enqueue(new Task { Action = task, Completed = completed, Type = type });
            if (priority != Priority.MainThread)
                Monitor.PulseAll(Sync);
        }
    }

    private static Queue<Task>[] CreateQueues()
    {
        var queues = new Queue<Task>[Enum.GetValues(typeof(Priority)).Length];
        for (int i = 0; i < queues.Length; i++)
            queues[i] = new Queue<Task>();
        return queues;
    }

    private void Awake()
    {
        _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        Instance = this;

        _worker = new Thread(WorkerLoop) { Name = "ThreadProcessor", IsBackground = true };
        _worker.Start();
    }

    /// <summary>
    /// Runs the main-thread tasks queued before this frame; those they queue wait for the next one.
    /// </summary>
    private void Update()
    {
        int count;
        lock (Sync)
        {
            count = Queues[(int)Priority.MainThread].Count;
        }

        for (int i = 0; i < count; i++)
        {
            Task task;
            lock (Sync)
            {
                task = Queues[(int)Priority.MainThread].Dequeue();
            }
            Run(task);
        }
    }

    private void OnDestroy()
    {
        lock (Sync)
        {
            _stopped = true;
            Monitor.PulseAll(Sync);
        }

        if (Instance == this)
            Instance = null;
    }

    private void WorkerLoop()
    {
        while (true)
        {
            Task task = null;
            lock (Sync)
            {
                while (!_stopped && (task = TakeWorkerTask()) == null)
                    Monitor.Wait(Sync);
                if (_stopped)
                    return;
            }
            Run(task);
        }
    }

    /// <summary>
    /// The first task of the most urgent worker queue that has one, or null. Called under Sync.
    /// </summary>
    private static Task TakeWorkerTask()
    {
        foreach (var priority in WorkerPriorities)
        {
            var queue = Queues[(int)priority];
            if (queue.Count > 0)
                return queue.Dequeue();
        }
        return null;
    }

    private static void Run(Task task)
    {
        try
        {
            task.Action();
            if (task.Completed != null)
                task.Completed();
        }
        catch (Exception e)
        {
            Logger.LogException(e);
        }
    }
}
