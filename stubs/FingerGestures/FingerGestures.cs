// Stand-in for the FingerGestures touch-input library's FingerGestures class (global namespace);
// not the library. Its static events are raised by the start's touch commands through
// EngineHost.Touch and EngineHost.Drag; nothing reads a real touch screen.
using UnityEngine;

/// <summary>
/// Keeps each finger event as a static event that fires only when its matching Raise method is
/// called, passing the finger index and position, plus the held or elapsed time or the drag vector.
/// With no handler attached nothing happens, and a handler that throws is written to the log with
/// Debug.LogException, not passed on.
/// </summary>
public static class FingerGestures
{
    public delegate void FingerHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerTimeHandler(int fingerIndex, Vector2 fingerPos, float time);
    public delegate void FingerVectorHandler(int fingerIndex, Vector2 fingerPos, Vector2 vector);

    public static event FingerHandler OnFingerDown;
    public static event FingerHandler OnFingerMove;
    public static event FingerHandler OnFingerStationaryBegin;
    public static event FingerHandler OnFingerDragEnd;
    public static event FingerHandler OnFingerTap;
    // time held down
    public static event FingerTimeHandler OnFingerUp;
    // elapsed time while stationary
    public static event FingerTimeHandler OnFingerStationary;
    public static event FingerTimeHandler OnFingerStationaryEnd;
    // start position
    public static event FingerVectorHandler OnFingerDragBegin;
    // delta since the last move
    public static event FingerVectorHandler OnFingerDragMove;

    internal static void RaiseDown(int finger, Vector2 pos) { Raise(OnFingerDown, finger, pos); }
    internal static void RaiseMove(int finger, Vector2 pos) { Raise(OnFingerMove, finger, pos); }
    internal static void RaiseStationaryBegin(int finger, Vector2 pos) { Raise(OnFingerStationaryBegin, finger, pos); }
    internal static void RaiseDragEnd(int finger, Vector2 pos) { Raise(OnFingerDragEnd, finger, pos); }
    internal static void RaiseTap(int finger, Vector2 pos) { Raise(OnFingerTap, finger, pos); }
    internal static void RaiseUp(int finger, Vector2 pos, float held) { Raise(OnFingerUp, finger, pos, held); }
    internal static void RaiseStationary(int finger, Vector2 pos, float elapsed) { Raise(OnFingerStationary, finger, pos, elapsed); }
    internal static void RaiseStationaryEnd(int finger, Vector2 pos, float elapsed) { Raise(OnFingerStationaryEnd, finger, pos, elapsed); }
    internal static void RaiseDragBegin(int finger, Vector2 pos, Vector2 start) { Raise(OnFingerDragBegin, finger, pos, start); }
    internal static void RaiseDragMove(int finger, Vector2 pos, Vector2 delta) { Raise(OnFingerDragMove, finger, pos, delta); }

    private static void Raise(FingerHandler handler, int finger, Vector2 pos)
    {
        if (handler == null) return;
        try { handler(finger, pos); }
        catch (System.Exception e) { Debug.LogException(e); }
    }

    private static void Raise(FingerTimeHandler handler, int finger, Vector2 pos, float time)
    {
        if (handler == null) return;
        try { handler(finger, pos, time); }
        catch (System.Exception e) { Debug.LogException(e); }
    }

    private static void Raise(FingerVectorHandler handler, int finger, Vector2 pos, Vector2 vector)
    {
        if (handler == null) return;
        try { handler(finger, pos, vector); }
        catch (System.Exception e) { Debug.LogException(e); }
    }
}
