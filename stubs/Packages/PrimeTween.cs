// Stand-in for the PrimeTween package: not PrimeTween itself, only the members the game's scripts use.
// A material property tween runs over the frames on the stand-in's tween runner.
using System;
using StandIn;
using UnityEngine;

namespace PrimeTween
{
    public enum Ease { Default = 0, OutCirc = 15 }

    public static class PrimeTweenConfig
    {
        /// <summary>
        /// This stub ignores the capacity and does nothing, unlike PrimeTween, which sizes its
        /// tween pool ahead of time with it.
        /// </summary>
        public static void SetTweensCapacity(int capacity) { }
    }

    [Serializable]
    public struct TweenSettings
    {
        public float duration;
        public Ease ease;
    }

    [Serializable]
    public struct TweenSettings<T>
    {
        public T startValue;
        public T endValue;
        public TweenSettings settings;
    }

    public struct Tween
    {
        readonly Tweens.Runner runner;
        Tween(Tweens.Runner r) { runner = r; }

        public static Tween MaterialProperty(Material target, int propertyId, TweenSettings<float> settings)
        {
            float from = settings.startValue, to = settings.endValue;
            var r = new Tweens.Runner(target, settings.settings.duration,
                settings.settings.ease == Ease.OutCirc ? Tweens.OutCirc : Tweens.OutQuad,
                () => { }, e => target.SetFloat(propertyId, from + (to - from) * e));
            Tweens.Add(r);
            return new Tween(r);
        }

        public Tween OnComplete(Action onComplete, bool warnIfTargetDestroyed = true)
        {
            if (runner != null) runner.onComplete += onComplete;
            return this;
        }

        public void Stop() => runner?.Kill();
    }
}
