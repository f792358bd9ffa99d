// Stand-in for the Unity engine's Input and KeyCode (UnityEngine); not the engine.
// Keys and axes are set by the start through EngineHost; a key pressed between two frames reads
// as GetKeyDown during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Tab = 9,
        Escape = 27,
    }

    public static class Input
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> DownThisFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> UpThisFrame = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<KeyCode, bool>> Queued = new List<KeyValuePair<KeyCode, bool>>();
        private static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        internal static void QueueKey(KeyCode key, bool down)
        {
            lock (Sync) Queued.Add(new KeyValuePair<KeyCode, bool>(key, down));
        }

        internal static void SetAxis(string name, float value)
        {
            lock (Sync) Axes[name] = value;
        }

        // Applies the key changes queued since the last frame (one change per key and frame).
        internal static void BeginFrame()
        {
            lock (Sync)
            {
                DownThisFrame.Clear();
                UpThisFrame.Clear();
                for (int i = 0; i < Queued.Count; i++)
                {
                    var k = Queued[i];
                    if (DownThisFrame.Contains(k.Key) || UpThisFrame.Contains(k.Key)) continue;
                    if (k.Value && Held.Add(k.Key)) DownThisFrame.Add(k.Key);
                    else if (!k.Value && Held.Remove(k.Key)) UpThisFrame.Add(k.Key);
                    Queued.RemoveAt(i);
                    i--;
                }
            }
        }

        public static bool GetKey(KeyCode key) { lock (Sync) return Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { lock (Sync) return DownThisFrame.Contains(key); }

        public static float GetAxis(string axisName)
        {
            lock (Sync) return Axes.TryGetValue(axisName, out var v) ? v : 0f;
        }
    }
}
