// Stand-in for HOTween: To(target, duration, parms) moves the named property or field of target (a
// Color, float or Vector3) linearly to its end value after the delay, on the engine's frames, then
// calls the OnComplete callback. Written from the game's calls; not HOTween's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear
    }

    public enum CallbackType
    {
        OnComplete
    }

    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public class TweenParms
    {
        internal string property;
        internal object end_value;
        internal float delay;

        public TweenParms Prop(string name, object end)
        {
            property = name;
            end_value = end;
            return this;
        }

        public TweenParms Ease(EaseType ease)
        {
            return this;
        }

        public TweenParms Delay(float seconds)
        {
            delay = seconds;
            return this;
        }
    }

    public class Tweener
    {
        internal object target;
        internal float duration;
        internal TweenParms parms;
        internal object start_value;
        internal float elapsed;
        internal TweenDelegate.TweenCallback on_complete;

        public Tweener ApplyCallback(CallbackType type, TweenDelegate.TweenCallback callback)
        {
            on_complete = callback;
            return this;
        }

        object Get()
        {
            PropertyInfo p = target.GetType().GetProperty(parms.property);
            return p != null ? p.GetValue(target) : target.GetType().GetField(parms.property).GetValue(target);
        }

        void Set(object value)
        {
            PropertyInfo p = target.GetType().GetProperty(parms.property);
            if (p != null)
            {
                p.SetValue(target, value);
            }
            else
            {
                target.GetType().GetField(parms.property).SetValue(target, value);
            }
        }

        static object Lerp(object a, object b, float t)
        {
            if (a is Color ca)
            {
                Color cb = (Color)b;
                return new Color(ca.r + (cb.r - ca.r) * t, ca.g + (cb.g - ca.g) * t, ca.b + (cb.b - ca.b) * t, ca.a + (cb.a - ca.a) * t);
            }
            if (a is Vector3 va)
            {
                return va + ((Vector3)b - va) * t;
            }
            return (float)a + ((float)b - (float)a) * t;
        }

        /// <summary>
        /// Advances by delta_time; true once done.
        /// </summary>
        internal bool Advance(float delta_time)
        {
            if (target is UnityEngine.Object o && !o)
            {
                return true;
            }
            elapsed += delta_time;
            if (elapsed < parms.delay)
            {
                return false;
            }
            if (start_value == null)
            {
                start_value = Get();
            }
            float t = duration > 0.0f ? Mathf.Min(1.0f, (elapsed - parms.delay) / duration) : 1.0f;
            Set(Lerp(start_value, parms.end_value, t));
            if (t < 1.0f)
            {
                return false;
            }
            if (on_complete != null)
            {
                on_complete();
            }
            return true;
        }
    }

    public static class HOTween
    {
        static HOTween_Runner runner;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (!runner)
            {
                runner = new GameObject("HOTween").AddComponent<HOTween_Runner>();
            }
            var tween = new Tweener { target = target, duration = duration, parms = parms };
            runner.tweens.Add(tween);
            return tween;
        }
    }

    /// <summary>
    /// The hidden object that runs the tweens each frame.
    /// </summary>
    public class HOTween_Runner : MonoBehaviour
    {
        internal List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
