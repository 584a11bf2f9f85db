// A small working replacement of the DOTween library (DG.Tweening), which is not served: tweens
// that advance with the stand-in engine's frames, with only the members that the scripts call
// (DOTween.To on an int, DOColor on UI graphics, SetEase, OnComplete).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Out-quad is the library's default ease.</summary>
    public enum Ease { OutQuad, Linear }

    public class Tween
    {
        internal float elapsed, duration;
        internal Action<float> apply;
        internal Ease ease;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>Tweens the value from what the getter gives now to endValue.</summary>
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = getter();
            return Add(duration, p => setter((int)Math.Round(start + (endValue - start) * p)));
        }

        internal static Tweener Add(float duration, Action<float> apply)
        {
            var t = new Tweener { duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        /// <summary>Advances every tween; a finished one takes its end value, then calls OnComplete.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                t.elapsed += deltaTime;
                float p = t.elapsed >= t.duration - 1e-4f ? 1 : t.elapsed / t.duration;
                t.apply(t.ease == Ease.Linear ? p : p * (2 - p));
                if (p < 1) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        internal static void Clear() { tweens.Clear(); }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Tweens an Image's or a Text's color.</summary>
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = target.color;
            return DOTween.Add(duration, p => target.color = Color.Lerp(start, endValue, p));
        }
    }
}
