// Stand-in for the Unity engine's Application, RuntimePlatform and Debug (UnityEngine); not the engine.
// Levels are the scene builders the start registers (EngineHost.RegisterScene); a load happens at
// the start of the next frame. Quit ends the frame loop after OnApplicationQuit. The log goes to
// standard output; Debug.isDebugBuild is true, as in the editor.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXDashboardPlayer = 5,
        Android = 11,
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback logCallback;
        private static string s_persistentDataPath;
        private static int s_targetFrameRate = -1;

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

        public static bool isPlaying { get { return true; } }

        // The stand-in device is an Android phone.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static int targetFrameRate
        {
            get { return s_targetFrameRate; }
            set { s_targetFrameRate = value; }
        }

        // ./PersistentData under the working directory unless the start set another folder.
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null) s_persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
        }

        internal static void SetPersistentDataPath(string path) { s_persistentDataPath = Path.GetFullPath(path); }

        public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
        public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoad(levelName, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Engine.RequestLoad(levelName, true); }

        /// <summary>
        /// Only writes the address to the log here; Unity hands it to the system, which opens it in
        /// a browser or matching app.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Debug
    {
        private static readonly object Sync = new object();
        [ThreadStatic] private static bool t_inCallback;

        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, Text(message), ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message), ""); }
        public static void LogError(object message) { Write(LogType.Error, Text(message), ""); }

        public static void LogException(Exception exception)
        {
            if (exception == null) return;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        /// <summary>
        /// These two do nothing here; Unity draws the line or ray in the editor's Scene view for
        /// the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }

        private static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        private static void Write(LogType type, string text, string stackTrace)
        {
            lock (Sync)
            {
                string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type == LogType.Error ? "Error: " : "Exception: ";
                Console.Out.WriteLine(prefix + text);
                if (type == LogType.Exception && stackTrace.Length > 0) Console.Out.WriteLine(stackTrace);
                Console.Out.Flush();
            }
            var callback = Application.logCallback;
            if (callback == null || t_inCallback) return;
            t_inCallback = true;
            try
            {
                callback(text, stackTrace, type);
            }
            catch (Exception e)
            {
                lock (Sync) Console.Out.WriteLine("Exception in log callback: " + e);
            }
            finally
            {
                t_inCallback = false;
            }
        }
    }
}
