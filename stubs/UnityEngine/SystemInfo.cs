// Stand-in for the Unity engine's SystemInfo, Screen, SleepTimeout, ScreenOrientation, LayerMask
// and Profiler (UnityEngine); not the engine. The device is this machine seen as an Android phone
// with a 1280x720 screen; its unique identifier is a GUID kept in Application.persistentDataPath.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        private static string s_deviceId;

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceId != null) return s_deviceId;
                var path = Path.Combine(Application.persistentDataPath, "DeviceId.txt");
                try
                {
                    if (File.Exists(path)) s_deviceId = File.ReadAllText(path).Trim();
                    if (string.IsNullOrEmpty(s_deviceId))
                    {
                        s_deviceId = Guid.NewGuid().ToString("N");
                        File.WriteAllText(path, s_deviceId);
                    }
                }
                catch (IOException e)
                {
                    Debug.LogWarning("SystemInfo: could not keep the device id in " + path + ": " + e.Message);
                    s_deviceId = s_deviceId ?? Guid.NewGuid().ToString("N");
                }
                return s_deviceId;
            }
        }

        /// <summary>
        /// A fixed name here, whereas Unity reports the device's model.
        /// </summary>
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }

        // Megabytes.
        public static int systemMemorySize
        {
            get { return (int)Math.Min(int.MaxValue, GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        /// <summary>
        /// These four graphics values are fixed here, not read from the graphics hardware as Unity
        /// does.
        /// </summary>
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Stand-in graphics"; } }
        public static int graphicsMemorySize { get { return 256; } }
        public static int graphicsShaderLevel { get { return 30; } }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3,
        AutoRotation = 5,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool showCursor { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public struct LayerMask
    {
        // The engine's built-in layers; -1 for any other name.
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }
    }

    public static class Profiler
    {
        public static uint GetMonoHeapSize() { return Clamp(GC.GetGCMemoryInfo().HeapSizeBytes); }
        public static uint GetMonoUsedSize() { return Clamp(GC.GetTotalMemory(false)); }
        public static int GetRuntimeMemorySize(Object o) { return 0; }
        public static uint GetTotalAllocatedMemory() { return Clamp(GC.GetTotalMemory(false)); }
        public static uint GetTotalReservedMemory() { return Clamp(GC.GetGCMemoryInfo().TotalCommittedBytes); }
        public static uint GetTotalUnusedReservedMemory() { return Clamp(GC.GetGCMemoryInfo().TotalCommittedBytes - GC.GetTotalMemory(false)); }
        private static uint Clamp(long v) { return (uint)Math.Max(0, Math.Min(uint.MaxValue, v)); }
    }
}
