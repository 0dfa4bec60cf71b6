// Stand-in for HOTween: To(target, duration, parms) moves the named Color property of target
// linearly to its end value after the delay, on the engine's frames, then calls the OnComplete
// callback. Written from the game's calls; not HOTween's code.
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

        /// <summary>
        /// The ease type is ignored in this stub, so every tween runs linearly, unlike HOTween,
        /// which applies the chosen easing curve.
        /// </summary>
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
        internal PropertyInfo property;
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
                start_value = property.GetValue(target);
            }
            float t = duration > 0.0f ? Mathf.Min(1.0f, (elapsed - parms.delay) / duration) : 1.0f;
            // This stub can tween only Color properties, since both ends are cast to Color;
            // HOTween also tweens other value types.
            property.SetValue(target, Color.Lerp((Color)start_value, (Color)parms.end_value, t));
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
            var tween = new Tweener { target = target, property = target.GetType().GetProperty(parms.property), duration = duration, parms = parms };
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
