// Replacement for DOTween (DG.Tweening), with only what the scripts call: tweens and sequences that really play,
// driven by the engine stand-in's clock and dropped with their scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBounce }

    public class Tween
    {
        internal double Duration;
        readonly double startedAt = Engine.Now;
        readonly Func<Action<float>> begin;   // reads the start value
        Action<float> apply;
        /// <summary>
        /// Left unset, this is Linear, so a tween without SetEase plays evenly, unlike DOTween,
        /// whose default ease is OutQuad.
        /// </summary>
        Ease ease;
        bool done;
        Action onComplete;

        internal Tween(double duration, Func<Action<float>> begin)
        {
            Duration = duration;
            this.begin = begin;
            Engine.Tweens.Add(Tick);
        }

        internal static Tween Make<T>(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp) =>
            new Tween(duration, () =>
            {
                T start = get();
                return p => set(p >= 1 ? end : lerp(start, end, p));
            });

        public Tween SetEase(Ease value) { ease = value; return this; }
        public Tween OnComplete(Action action) { onComplete = action; return this; }

        internal bool Tick() => Step(Engine.Now - startedAt);

        // Plays this tween at time t after its own start; true once it has ended.
        internal bool Step(double t)
        {
            bool end = t >= Duration - Engine.Epsilon;
            if (done) return true;
            Play(t, end);
            if (end) { done = true; onComplete?.Invoke(); }
            return end;
        }

        internal virtual void Play(double t, bool end)
        {
            apply ??= begin();
            float p = (float)Math.Clamp(t / Duration, 0, 1);
            apply(end ? 1 : ease == Ease.OutBounce ? Bounce(p) : p);
        }

        static float Bounce(float p)
        {
            const float n = 7.5625f, d = 2.75f;
            if (p < 1 / d) return n * p * p;
            if (p < 2 / d) return n * (p -= 1.5f / d) * p + 0.75f;
            if (p < 2.5f / d) return n * (p -= 2.25f / d) * p + 0.9375f;
            return n * (p -= 2.625f / d) * p + 0.984375f;
        }
    }

    // Parts on one timeline, each started when the timeline reaches it.
    public class Sequence : Tween
    {
        readonly List<(double at, Tween part)> parts = new List<(double, Tween)>();
        double lastAt;

        internal Sequence() : base(0, null) { }

        public Sequence AppendInterval(float interval) { Duration += interval; return this; }
        public Sequence Append(Tween t) { lastAt = Duration; return Insert(Duration, t); }
        public Sequence Join(Tween t) => Insert(lastAt, t);
        public Sequence AppendCallback(Action callback) => Insert(Duration, new Tween(0, () => _ => { }).OnComplete(callback));

        Sequence Insert(double at, Tween t)
        {
            Engine.Tweens.Remove(t.Tick);
            parts.Add((at, t));
            Duration = Math.Max(Duration, at + t.Duration);
            return this;
        }

        internal override void Play(double t, bool end)
        {
            foreach (var (at, part) in parts) if (t >= at - Engine.Epsilon) part.Step(t - at);
        }
    }

    public static class DOTween
    {
        public static Tween To(Func<int> getter, Action<int> setter, int endValue, float duration) =>
            Tween.Make(getter, setter, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * p));

        public static Sequence Sequence() => new Sequence();
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform t, Vector2 to, float duration) =>
            Tween.Make(() => t.localPosition, v => t.localPosition = v, to, duration, (a, b, p) => a + (b - a) * p);

        public static Tween DOMove(this Transform t, Vector2 to, float duration) =>
            Tween.Make(() => t.position, v => t.position = v, to, duration, (a, b, p) => a + (b - a) * p);

        public static Tween DOFade(this CanvasGroup g, float to, float duration) =>
            Tween.Make(() => g.alpha, a => g.alpha = a, to, duration, (a, b, p) => a + (b - a) * p);
    }
}
