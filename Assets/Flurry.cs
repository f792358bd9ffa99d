/*
 * Wraps the Flurry agent so its session starts only once, tracked by a static flag; logging and
 * ending the session are skipped until StartSession has run. EndSession leaves the flag set, so
 * events still reach the agent afterwards and a later StartSession does nothing.
 */
using System.Collections.Generic;
using Config;

public static class Flurry
{
    private const string FlurryKey = "FLURRY_API_KEY_PLACEHOLDER";
    private static bool _isInitialized;

    public static void StartSession()
    {
        if (_isInitialized)
            return;

        FlurryAgent.Instance.onStartSession (FlurryKey);
        _isInitialized = true;
    }

    public static void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
	{
        if (!_isInitialized)
            return;

        FlurryAgent.Instance.logEvent(eventName, parameters);
	}

	public static void LogEvent(string eventName)
	{
        if (!_isInitialized)
            return;

        FlurryAgent.Instance.logEvent(eventName);
	}

	public static void EndSession()
	{
        if (!_isInitialized)
            return;

        FlurryAgent.Instance.onEndSession();
	}
}
