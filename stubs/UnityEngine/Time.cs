// Stand-in for the Unity engine's Time (UnityEngine); not the engine. Follows the wall clock:
// each frame's deltaTime is the real time since the last frame (at most maximumDeltaTime),
// scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const float maximumDeltaTime = 0.3333333f;
        private static float s_time;
        private static float s_deltaTime;
        private static float s_unscaledDeltaTime;
        private static int s_frameCount;
        private static float s_timeScale = 1f;

        internal static void BeginFrame(float unscaledDelta)
        {
            s_unscaledDeltaTime = unscaledDelta;
            s_deltaTime = unscaledDelta * s_timeScale;
            s_time += s_deltaTime;
            s_frameCount++;
        }

        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        internal static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        public static int frameCount { get { return s_frameCount; } }
        public static float realtimeSinceStartup { get { return (float)Engine.Clock.Elapsed.TotalSeconds; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }
    }
}
