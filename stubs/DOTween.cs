// Stand-in for the DOTween plug-in (DG.Tweening): tweens that interpolate a transform on the
// engine stand-in's frame clock, with delay, ease, yoyo loops, ids and a completion callback. The
// iTween stand-in runs on the same tweens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InOutSine }

    public enum LoopType { Yoyo }

    public delegate void TweenCallback();

    public class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        internal readonly Transform target;
        internal float duration, delay, elapsed;
        internal Func<float, float> ease = Eases.Get("OutQuad");
        internal object id;
        internal string kind;
        internal bool paused, yoyo, move;
        bool begun;
        readonly Action begin;
        readonly Action<float> apply;
        TweenCallback complete;

        /// <summary>begin reads the start values when the tween starts (after its delay); apply sets the eased progress.</summary>
        internal Tween(Transform target, float duration, Action begin, Action<float> apply)
        {
            this.target = target; this.duration = duration; this.begin = begin; this.apply = apply;
            all.Add(this);
        }

        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        public Tween SetEase(Ease type) { ease = Eases.Get(type.ToString()); return this; }
        public Tween OnComplete(TweenCallback action) { complete = action; return this; }
        public Tween SetId(object value) { id = value; return this; }
        /// <summary>Back and forth without end, the one loop the scenes lay.</summary>
        public Tween SetLoops(int loops, LoopType type) { yoyo = true; return this; }
        public Tween Pause() { paused = true; return this; }

        internal static void StepAll(float dt)
        {
            foreach (var t in all.ToList())
            {
                if (!UnityEngine.Engine.objects.Contains(t.target.gameObject)) all.Remove(t);
                else if (!t.paused) t.Step(dt);
            }
        }

        void Step(float dt)
        {
            if (delay > 0 && (delay -= dt) > 0) return;
            if (!begun) { begun = true; begin(); }
            elapsed += dt;
            float cycles = duration <= 0 ? 1 : elapsed / duration;
            if (yoyo)
            {
                int n = (int)cycles;
                float f = cycles - n;
                apply(ease(n % 2 == 1 ? 1 - f : f));
                return;
            }
            apply(ease(Math.Min(1, cycles)));
            if (cycles < 1) return;
            all.Remove(this);
            if (move) UnityEngine.Engine.Log($"{target.name} arrived at {(Vector2)target.position}");
            if (complete != null) UnityEngine.Engine.Guard(() => complete());
        }
    }

    /// <summary>Ease curves by name, shared with the iTween stand-in.</summary>
    internal static class Eases
    {
        internal static Func<float, float> Get(string name)
        {
            const float c1 = 1.70158f;
            switch (name.ToLowerInvariant().Replace("ease", ""))
            {
                case "linear": return t => t;
                case "outquad": return t => 1 - (1 - t) * (1 - t);
                case "inoutsine": return t => -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case "outsine": return t => MathF.Sin(t * MathF.PI / 2);
                case "outback": return t => 1 + (c1 + 1) * MathF.Pow(t - 1, 3) + c1 * MathF.Pow(t - 1, 2);
                case "outelastic": return t => t <= 0 || t >= 1 ? t : MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * 2 * MathF.PI / 3) + 1;
                case "outbounce": return Bounce;
                default: return t => t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
            }
        }

        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }

    public static class DOTween
    {
        public static int Play(object id) => Set(id, false);
        public static int Pause(object id) => Set(id, true);

        static int Set(object id, bool paused)
        {
            var found = Tween.all.Where(t => Equals(t.id, id)).ToList();
            found.ForEach(t => t.paused = paused);
            return found.Count;
        }
    }

    public static class ShortcutExtensions
    {
        static Tween To(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, bool move = true)
        {
            Vector3 from = default, to = default;
            return new Tween(t, duration, () => { from = get(); to = end(from); }, p => set(Vector3.LerpUnclamped(from, to, p))) { move = move };
        }

        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the values to whole numbers.
        /// </summary>
        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = v, _ => endValue);

        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), s => new Vector3(endValue, s.y, s.z));

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), s => new Vector3(s.x, endValue, s.z));

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
            To(t, duration, () => t.localScale, v => t.localScale = v, _ => endValue, false);

        /// <summary>Moves to endValue in world space along numJumps arcs of jumpPower height.</summary>
        public static Tween DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.position,
                p => t.position = Vector3.LerpUnclamped(from, endValue, p) + Vector3.up * jumpPower * MathF.Abs(MathF.Sin(MathF.PI * numJumps * p))) { move = true };
        }

        /// <summary>
        /// vibrato and randomness are ignored here: each frame takes a fresh random x and y offset
        /// that fades linearly. DOTween uses these two values to shape the shake.
        /// </summary>
        public static Tween DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90) =>
            Shake(t, duration, strength, () => t.position, v => t.position = v);

        public static Tween DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90) =>
            Shake(t, duration, strength, () => t.localScale, v => t.localScale = v);

        /// <summary>Random offsets that fade with the tween and end back at the start.</summary>
        static Tween Shake(Transform t, float duration, float strength, Func<Vector3> get, Action<Vector3> set)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = get(), p => set(from + new Vector3(
                UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * strength * (1 - p))).SetEase(Ease.Linear);
        }
    }
}
