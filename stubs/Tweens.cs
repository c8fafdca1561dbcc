// The stand-in's tween runner, shared by its DOTween and PrimeTween stand-ins: not either package. A tween
// runs over the frames in scaled time, eased, and calls back when done; a tween whose target object is
// destroyed dies quietly, as DOTween's safe mode does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
    public class TweenCore
    {
        internal object target;
        internal float duration, elapsed;
        internal Func<float, float> ease = Tweens.OutQuad;
        internal Action begin, onComplete;
        internal Action<float> apply;
        internal bool begun, completed, killed, relative;

        internal virtual void Goto(float time)
        {
            if (!begun) { begun = true; begin?.Invoke(); }
            float t = duration <= 0 ? 1 : Math.Min(1, Math.Max(0, time / duration));
            apply?.Invoke(t >= 1 ? 1 : ease(t));
        }

        // One frame: true once it has run to its end.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            Goto(elapsed);
            if (elapsed < duration) return false;
            Complete();
            return true;
        }

        internal void Complete()
        {
            if (completed) return;
            completed = killed = true;
            onComplete?.Invoke();
        }

        internal void Kill() => killed = true;

        internal bool TargetGone => target is UnityEngine.Object o && o == null;
    }

    public static class Tweens
    {
        internal sealed class Runner : TweenCore
        {
            internal Runner(object target, float duration, Func<float, float> ease, Action begin, Action<float> apply)
            {
                this.target = target; this.duration = duration; this.ease = ease; this.begin = begin; this.apply = apply;
            }
        }

        static List<TweenCore> running = new List<TweenCore>();

        internal static void Add(TweenCore t) => running.Add(t);
        internal static void Remove(TweenCore t) => running.Remove(t);
        internal static void Reset() => running = new List<TweenCore>();

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in running.Where(t => !t.killed && Equals(t.target, target)).ToList())
            {
                n++;
                if (complete) { t.Goto(t.duration); t.Complete(); }
                t.Kill();
            }
            running.RemoveAll(t => t.killed);
            return n;
        }

        internal static void Update()
        {
            float dt = UnityEngine.Time.deltaTime;
            foreach (var t in running.ToList())
            {
                if (t.killed) continue;
                if (t.TargetGone) { t.Kill(); continue; }
                try { t.Advance(dt); }
                catch (Exception ex) { Exceptions.Report(ex); t.Kill(); }
            }
            running.RemoveAll(t => t.killed);
        }

        // Eases, as their names give them (t from 0 to 1).
        internal static float Linear(float t) => t;
        internal static float InQuad(float t) => t * t;
        internal static float OutQuad(float t) => t * (2 - t);
        internal static float InOutQuad(float t) => t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
        internal static float InCubic(float t) => t * t * t;
        internal static float OutCubic(float t) => 1 - (float)Math.Pow(1 - t, 3);
        internal static float InOutCubic(float t) => t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
        internal static float OutQuart(float t) => 1 - (float)Math.Pow(1 - t, 4);
        internal static float InSine(float t) => 1 - (float)Math.Cos(t * Math.PI / 2);
        internal static float OutSine(float t) => (float)Math.Sin(t * Math.PI / 2);
        internal static float InOutSine(float t) => -((float)Math.Cos(Math.PI * t) - 1) / 2;
        internal static float OutCirc(float t) => (float)Math.Sqrt(1 - Math.Pow(t - 1, 2));
        internal static float OutBack(float t)
        {
            const float c1 = 1.70158f, c3 = c1 + 1;
            return 1 + c3 * (float)Math.Pow(t - 1, 3) + c1 * (float)Math.Pow(t - 1, 2);
        }
    }
}
