// Stand-in for DOTween (DG.Tweening), which no registry here serves: the tweens the scripts start. The engine
// stand-in's player loop moves them each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these two eases exist here, while DOTween has many more; OutQuad is the default in
    /// both.
    /// </summary>
    public enum Ease { Linear, OutQuad }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        internal float duration, elapsed;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        bool begun;

        internal Tween(float duration)
        {
            this.duration = duration;
            running.Add(this);
        }

        /// <summary>Unscaled tweens go on while the time scale is 0; a finished one is dropped.</summary>
        internal static void StepAll(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.elapsed += tween.ignoreTimeScale ? unscaledDeltaTime : deltaTime;
                bool complete = tween.loops >= 0 && tween.elapsed >= tween.duration * tween.loops;
                tween.Goto(complete || tween.duration <= 0 ? 1 : tween.elapsed % tween.duration / tween.duration);
                if (complete)
                {
                    running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }

        /// <summary>Sets the tween at a share of its duration, its start values taken the first time.</summary>
        internal virtual void Goto(float position)
        {
            if (!begun)
            {
                begun = true;
                begin?.Invoke();
            }
            apply?.Invoke(Eased(position));
        }

        internal float Eased(float position) => ease == Ease.Linear ? position : position * (2 - position);
    }

    /// <summary>Plays its tweens one after another.</summary>
    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();

        internal Sequence() : base(0)
        {
        }

        public Sequence Append(Tween tween)
        {
            running.Remove(tween);
            tweens.Add(tween);
            duration += tween.duration;
            return this;
        }

        internal override void Goto(float position)
        {
            float time = Eased(position) * duration, start = 0;
            foreach (Tween tween in tweens)
            {
                if (time >= start)
                {
                    tween.Goto(tween.duration <= 0 ? 1 : Math.Min(1, (time - start) / tween.duration));
                }
                start += tween.duration;
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            new Tween(delay) { onComplete = callback, ignoreTimeScale = ignoreTimeScale };
    }

    public static class TweenExtensions
    {
        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static Tween DOColor(this Material material, Color endValue, float duration)
        {
            Color start = default;
            return new Tween(duration) { begin = () => start = material.color, apply = t => material.color = Color.Lerp(start, endValue, t) };
        }

        public static Tween DOFade(this Text text, float endValue, float duration)
        {
            float start = 0;
            return new Tween(duration) { begin = () => start = text.color.a, apply = t => text.color = new Color(text.color.r, text.color.g, text.color.b, Mathf.Lerp(start, endValue, t)) };
        }
    }
}
