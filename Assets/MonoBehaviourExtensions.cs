/*
 * Runs an action after a delay through a coroutine on the given behaviour, so it is dropped if
 * that object is disabled or destroyed first.
 */
using System.Collections;
using UnityEngine;

public static class MonoBehaviourExtensions
{
	public static void DelayedStart(this MonoBehaviour obj, System.Action action, float delay)
    {
        obj.StartCoroutine(DelayedStartCoroutine(action, delay));
    }

	public static void DelayedStartPause(this MonoBehaviour obj, System.Action action, float delay)
	{
		obj.StartCoroutine(DelayedStartPauseCoroutine(action, delay));
	}

	public static void DelayedStart(this MonoBehaviour obj, System.Action action, YieldInstruction delay)
	{
		obj.StartCoroutine(DelayedStartCoroutine(action, delay));
	}

	private static IEnumerator DelayedStartCoroutine(System.Action action, float delay)
	{
		// Scaling by timeScale keeps the wait near delay real seconds: delay 2 at timeScale 0.5
		// waits 1 scaled second, which is 2 real ones.
		yield return new WaitForSeconds(delay * Time.timeScale);
		action();
	}

	private static IEnumerator DelayedStartPauseCoroutine(System.Action action, float delay)
	{
		// Real time ignores timeScale, so this still fires while the game is paused.
		var pauseEndTime = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < pauseEndTime)
		     yield return 0;
		
		action();
	}

	private static IEnumerator DelayedStartCoroutine(System.Action action, YieldInstruction delay)
	{
		yield return delay;
		action();
	}
}
