// Stand-in for what the Unity player does around the scripts (UnityEngine); not the engine.
// EngineHost is the start program's handle on the engine stand-in. The whole API:
//
//   Scenes and frames
//     RegisterScene(string name, Action builder)  builder creates the scene's root objects; it runs
//                                                 when the scene loads (Application.LoadLevel*),
//                                                 Awake/OnEnable follow once it returns.
//     LoadFirst(string name)                      loads a registered scene now.
//     bool Step()                                 one frame, unpaced; false once the game quit.
//     bool Run(float seconds)                     frames for that long, paced at
//                                                 Application.targetFrameRate (60 when unset);
//                                                 false once the game quit.
//     bool HasQuit                                Application.Quit (or Quit()) has ended the loop.
//     void Quit()                                 OnApplicationQuit to every script, then all
//                                                 objects are destroyed and PlayerPrefs saved.
//     GameObject Prefab(GameObject go)            marks a built object as a prefab: an inactive
//                                                 asset outside the scene that Instantiate copies.
//     string PersistentDataPath                   Application.persistentDataPath (PlayerPrefs.json,
//                                                 DeviceId.txt); default ./PersistentData under the
//                                                 working directory; set it before the game starts.
//   Keys and axes
//     bool PressKey(KeyCode key)                  down for one frame, then up (runs two frames).
//     void SetKey(KeyCode key, bool down)         held down or released from the next frame on.
//     void SetAxis(string axis, float value)      what Input.GetAxis reads until changed.
//   NGUI (objects are found by name: the newest active object of that name)
//     bool Click(string name)                     OnPress(true), OnPress(false), OnClick sent to the
//                                                 object's scripts: its UIButton onClick list, its
//                                                 UIEventListener's onPress/onClick, a UIToggle flips.
//     bool Press(string name, float seconds)      OnPress(true), frames for that long, OnPress(false)
//                                                 (no click).
//     bool Type(string name, string text)         a UIInput: OnSelect(true), value = text, submit
//                                                 (UIInput.current set, onSubmit run); a UIPopupList:
//                                                 value = text (onChange); a UIProgressBar/UISlider:
//                                                 value = float(text) (onChange).
//     GameObject FindActive(string name)          the object those commands would use, or null.
//   FingerGestures (screen pixels, origin bottom left, 1280x720; finger 0)
//     bool Touch(float x, float y, float seconds) down; each frame while held: stationary begin
//                                                 (once), stationary; then stationary end, up, and a
//                                                 tap when held under 0.25 s.
//     bool Drag(float x0, float y0, float x1, float y1, float seconds)
//                                                 down, drag begin, each frame move + drag move
//                                                 (delta), drag end, up.
//   The commands return false when the object is missing or the game has quit.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        private const float TapSeconds = 0.25f;

        public static void RegisterScene(string name, Action builder) { Engine.RegisterScene(name, builder); }

        public static void LoadFirst(string name) { Engine.LoadNow(name, false); }

        public static bool Step() { return Engine.Step(); }

        public static bool Run(float seconds)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                if (!PacedFrame()) return false;
            } while (watch.Elapsed.TotalSeconds < seconds);
            return true;
        }

        public static bool HasQuit { get { return Engine.hasQuit; } }

        public static GameObject Prefab(GameObject go) { go.isAsset = true; return go; }

        public static void Quit() { Engine.Quit(); }

        public static string PersistentDataPath
        {
            get { return Application.persistentDataPath; }
            set { Application.SetPersistentDataPath(value); }
        }

        private static bool PacedFrame()
        {
            var watch = Stopwatch.StartNew();
            bool alive = Engine.Step();
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            double rest = 1.0 / rate - watch.Elapsed.TotalSeconds;
            if (alive && rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            return alive;
        }

        // ------------------------------------------------------------ keys and axes

        public static bool PressKey(KeyCode key)
        {
            Input.QueueKey(key, true);
            Input.QueueKey(key, false);
            return PacedFrame() && PacedFrame();
        }

        public static void SetKey(KeyCode key, bool down) { Input.QueueKey(key, down); }

        public static void SetAxis(string axis, float value) { Input.SetAxis(axis, value); }

        // ------------------------------------------------------------ NGUI

        public static GameObject FindActive(string name) { return Engine.FindNewest(name); }

        public static bool Click(string name)
        {
            var go = Engine.FindNewest(name);
            if (go == null || Engine.hasQuit) return false;
            Engine.SendToObject(go, "OnPress", true);
            Engine.SendToObject(go, "OnPress", false);
            if (!go.destroyed) Engine.SendToObject(go, "OnClick");
            return true;
        }

        public static bool Press(string name, float seconds)
        {
            var go = Engine.FindNewest(name);
            if (go == null || Engine.hasQuit) return false;
            Engine.SendToObject(go, "OnPress", true);
            bool alive = Run(seconds);
            if (!go.destroyed) Engine.SendToObject(go, "OnPress", false);
            return alive;
        }

        public static bool Type(string name, string text)
        {
            var go = Engine.FindNewest(name);
            if (go == null || Engine.hasQuit) return false;
            var input = go.GetComponent<UIInput>();
            if (input != null)
            {
                Engine.SendToObject(go, "OnSelect", true);
                input.value = text;
                input.Submit();
                return true;
            }
            var popup = go.GetComponent<UIPopupList>();
            if (popup != null)
            {
                popup.value = text;
                return true;
            }
            var bar = go.GetComponent<UIProgressBar>();
            if (bar != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
            {
                bar.value = v;
                return true;
            }
            return false;
        }

        // ------------------------------------------------------------ FingerGestures

        public static bool Touch(float x, float y, float seconds)
        {
            if (Engine.hasQuit) return false;
            var pos = new Vector2(x, y);
            float start = Time.realtimeSinceStartup;
            FingerGestures.RaiseDown(0, pos);
            if (!PacedFrame()) return false;
            bool stationary = false;
            float held = Time.realtimeSinceStartup - start;
            while (held < seconds)
            {
                if (!stationary)
                {
                    stationary = true;
                    FingerGestures.RaiseStationaryBegin(0, pos);
                }
                FingerGestures.RaiseStationary(0, pos, held);
                if (!PacedFrame()) return false;
                held = Time.realtimeSinceStartup - start;
            }
            if (stationary) FingerGestures.RaiseStationaryEnd(0, pos, held);
            FingerGestures.RaiseUp(0, pos, held);
            if (held < TapSeconds) FingerGestures.RaiseTap(0, pos);
            return PacedFrame();
        }

        public static bool Drag(float x0, float y0, float x1, float y1, float seconds)
        {
            if (Engine.hasQuit) return false;
            var from = new Vector2(x0, y0);
            var to = new Vector2(x1, y1);
            float start = Time.realtimeSinceStartup;
            FingerGestures.RaiseDown(0, from);
            if (!PacedFrame()) return false;
            FingerGestures.RaiseDragBegin(0, from, from);
            var last = from;
            float t;
            do
            {
                t = seconds > 0f ? Mathf.Clamp01((Time.realtimeSinceStartup - start) / seconds) : 1f;
                var pos = new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
                FingerGestures.RaiseMove(0, pos);
                FingerGestures.RaiseDragMove(0, pos, pos - last);
                last = pos;
                if (!PacedFrame()) return false;
            } while (t < 1f);
            FingerGestures.RaiseDragEnd(0, to);
            FingerGestures.RaiseUp(0, to, Time.realtimeSinceStartup - start);
            return PacedFrame();
        }
    }
}
