/*
 * Shows the ThreadProcessor's queued task counts on an NGUI label, refreshed once a second. It
 * shows the total first, then the counts for RunAlways, High, Normal and BelowNormal priority, in
 * that order.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class ThreadsDebug : MonoBehaviour
{
    private UILabel _label;
    ThreadProcessor _threads;

    private void Awake()
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        _label = GetComponent<UILabel>();
    }

    private void Start()
    {
        // Taken in Start, after every Awake has run, so ThreadProcessor.Instance has had the
        // chance to be set.
        _threads = ThreadProcessor.Instance;
        if (!Debug.isDebugBuild)
        {
            return;
        }

        StartCoroutine(UpdateLabel());
    }

    private IEnumerator UpdateLabel()
    {
        while (true)
        {
            _label.text = string.Format("Tasks: {0}, {1}, {2}, {3}, {4}",
                _threads.QueuedTasksCount,
                _threads.QueuedTasksCountByPriority(ThreadProcessor.Priority.RunAlways),
                _threads.QueuedTasksCountByPriority(ThreadProcessor.Priority.High),
                _threads.QueuedTasksCountByPriority(ThreadProcessor.Priority.Normal),
                _threads.QueuedTasksCountByPriority(ThreadProcessor.Priority.BelowNormal));
            yield return new WaitForSeconds(1f);
        }
    }
}
