// Stand-in for the Unity engine's Android bridge: AndroidJNI, AndroidJavaClass, AndroidJavaObject
// (UnityEngine); not the engine. There is no Java: objects are blank, the static int fields read 0,
// and the display metrics read as the stand-in phone (1280x720 at 320 dpi).
using System;

namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static IntPtr FindClass(string name) { return IntPtr.Zero; }
        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return IntPtr.Zero; }
        public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return 0; }
    }

    public class AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Blank<ReturnType>(methodName); }

        public FieldType Get<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(int))
            {
                int v = fieldName == "densityDpi" ? 320 : fieldName == "widthPixels" ? Screen.width : fieldName == "heightPixels" ? Screen.height : 0;
                return (FieldType)(object)v;
            }
            return Blank<FieldType>(fieldName);
        }

        public FieldType GetStatic<FieldType>(string fieldName) { return Blank<FieldType>(fieldName); }

        private static T Blank<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
