// Stand-in for the HOTween tweening library (namespace Holoville.HOTween): HOTween, TweenParms,
// Tweener, EaseType, UpdateType and TweenDelegate; not the library.
// A tween moves the named properties or fields of its target from their values at the start to
// the end values over its duration on the engine's frame loop, then calls its callbacks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutQuad = 5,
    }

    public enum UpdateType
    {
        TimeScaleIndependentUpdate = 3,
    }

    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal Holoville.HOTween.UpdateType updateType;
        internal readonly List<Action> onComplete = new List<Action>();

        public TweenParms Prop(string propName, object endVal)
        {
            props.Add(new KeyValuePair<string, object>(propName, endVal));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms UpdateType(Holoville.HOTween.UpdateType updateType)
        {
            this.updateType = updateType;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback function)
        {
            if (function != null) onComplete.Add(() => function());
            return this;
        }

        // Sends the message to the object's scripts at the end.
        public TweenParms OnComplete(GameObject sendMessageTarget, string methodName)
        {
            onComplete.Add(() =>
            {
                if (sendMessageTarget != null) Engine.SendToObject(sendMessageTarget, methodName);
            });
            return this;
        }
    }

    public class Tweener
    {
        private sealed class Channel
        {
            internal Func<object> get;
            internal Action<object> set;
            internal object from;
            internal object to;
        }

        internal readonly object target;
        private readonly float m_duration;
        private readonly TweenParms m_parms;
        private readonly List<Channel> m_channels = new List<Channel>();
        private float m_elapsed;
        internal bool finished;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            m_duration = duration;
            m_parms = parms ?? new TweenParms();
            foreach (var p in m_parms.props)
            {
                var channel = MakeChannel(target, p.Key, p.Value);
                if (channel != null) m_channels.Add(channel);
            }
        }

        private static Channel MakeChannel(object target, string name, object end)
        {
            var type = target.GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type valueType;
            Func<object> get;
            Action<object> set;
            var prop = type.GetProperty(name, flags);
            if (prop != null && prop.CanRead && prop.CanWrite)
            {
                valueType = prop.PropertyType;
                get = () => prop.GetValue(target);
                set = v => prop.SetValue(target, v);
            }
            else
            {
                var field = type.GetField(name, flags);
                if (field == null)
                {
                    Debug.LogWarning("HOTween: " + type.Name + " has no property or field '" + name + "'");
                    return null;
                }
                valueType = field.FieldType;
                get = () => field.GetValue(target);
                set = v => field.SetValue(target, v);
            }
            object to;
            if (valueType == typeof(Quaternion) && end is Vector3 euler) to = Quaternion.Euler(euler);
            else if (valueType == typeof(float)) to = Convert.ToSingle(end);
            else if (valueType == typeof(int)) to = Convert.ToInt32(end);
            else to = end;
            return new Channel { get = get, set = set, from = get(), to = to };
        }

        private static object Interpolate(object from, object to, float t)
        {
            switch (from)
            {
                case float f: return f + ((float)to - f) * t;
                case int i: return (int)Math.Round(i + ((int)to - i) * t);
                case Vector3 v: var tv = (Vector3)to; return v + (tv - v) * t;
                case Vector2 v2: var tv2 = (Vector2)to; return v2 + (tv2 - v2) * t;
                case Quaternion q: return Quaternion.Slerp(q, (Quaternion)to, t);
                case Color c: return Color.Lerp(c, (Color)to, t);
                default: return t >= 1f ? to : from;
            }
        }

        private float Ease(float t)
        {
            switch (m_parms.ease)
            {
                case EaseType.EaseOutQuad: return -t * (t - 2f);
                default: return t;
            }
        }

        internal void Update()
        {
            if (finished) return;
            if (target is UnityEngine.Object uo && uo == null)
            {
                finished = true;
                return;
            }
            m_elapsed += m_parms.updateType == Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = m_duration > 0f ? Mathf.Clamp01(m_elapsed / m_duration) : 1f;
            float eased = Ease(t);
            foreach (var c in m_channels)
            {
                try { c.set(Interpolate(c.from, c.to, eased)); }
                catch (Exception e) { Debug.LogException(e); }
            }
            if (t < 1f) return;
            finished = true;
            foreach (var callback in m_parms.onComplete)
            {
                try { callback(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    public static class HOTween
    {
        private static readonly List<Tweener> Tweens = new List<Tweener>();
        private static bool s_hooked;

        /// <summary>
        /// The permanentInstance argument is ignored here, and tweens are driven by a frame hook
        /// rather than by an object; the real HOTween.Init creates its own tween-driving object
        /// and, with permanentInstance true, keeps it across scene loads.
        /// </summary>
        public static void Init(bool permanentInstance) { Hook(); }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (target == null) return null;
            Hook();
            var tweener = new Tweener(target, duration, parms);
            Tweens.Add(tweener);
            return tweener;
        }

        // Stops the target's tweens without completing them.
        public static void Kill(object target)
        {
            foreach (var t in Tweens)
                if (ReferenceEquals(t.target, target)) t.finished = true;
        }

        private static void Hook()
        {
            if (s_hooked) return;
            s_hooked = true;
            Engine.AddFrameHook(UpdateAll);
        }

        private static void UpdateAll()
        {
            foreach (var t in Tweens.ToArray()) t.Update();
            Tweens.RemoveAll(t => t.finished);
        }
    }
}
