// Stand-in for the DOTween package (DG.Tweening): not DOTween itself, only the members the game's scripts
// use. Tweens run over the frames on the stand-in's tween runner, eased as named, with sequences,
// relative moves, shakes, jumps, Kill/DOKill and OnComplete.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Linear = 1, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        OutQuart = 13, OutBack = 27
    }

    public enum ShakeRandomnessMode { Full }

    public abstract class Tween : TweenCore { }

    public class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        readonly List<(float start, TweenCore tween)> items = new List<(float, TweenCore)>();
        float lastStart;

        internal Sequence() { ease = Tweens.Linear; }

        internal void Insert(TweenCore t, bool join)
        {
            Tweens.Remove(t);
            float start = join ? lastStart : duration;
            lastStart = start;
            items.Add((start, t));
            duration = Math.Max(duration, start + t.duration);
        }

        internal override void Goto(float time)
        {
            begun = true;
            float t = duration <= 0 ? duration : duration * ease(Math.Min(1, time / duration));
            foreach (var (start, tween) in items)
            {
                if (t < start || tween.killed && !tween.completed) continue;
                tween.Goto(Math.Min(t - start, tween.duration));
                if (t - start >= tween.duration) tween.Complete();
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            Tweens.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make(null, () => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Make(null, () => getter(), v => setter(v), endValue, duration, LerpColor,
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));

        public static int Kill(object targetOrId, bool complete = false) => Tweens.Kill(targetOrId, complete);
        /// <summary>
        /// Both capacity arguments are ignored here; DOTween itself uses them to size its pools of
        /// tweeners and sequences.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        internal static Color LerpColor(Color a, Color b, float t) =>
            new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);

        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var tw = new Tweener { target = target, duration = duration };
            T from = default, to = end;
            tw.begin = () => { from = get(); to = tw.relative ? add(from, end) : end; };
            tw.apply = e => set(lerp(from, to, e));
            Tweens.Add(tw);
            return tw;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        static Vector3 Add(Vector3 a, Vector3 b) => a + b;
        static float LerpF(float a, float b, float t) => a + (b - a) * t;
        static float AddF(float a, float b) => a + b;

        /// <summary>
        /// The snapping flag is ignored in these movement shortcuts, DOJump included, unlike
        /// DOTween, which rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.position, v => target.position = v, endValue, duration, Lerp, Add);
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp, Add);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.position.x, v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration, LerpF, AddF);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.position.y, v => { var p = target.position; p.y = v; target.position = p; }, endValue, duration, LerpF, AddF);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.localPosition.x, v => { var p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration, LerpF, AddF);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Make(target, () => target.localPosition.y, v => { var p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration, LerpF, AddF);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp, Add);
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, () => target.localScale.x, v => { var s = target.localScale; s.x = v; target.localScale = s; }, endValue, duration, LerpF, AddF);

        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = default;
            var jump = new Tweener { target = target, duration = duration, ease = Tweens.Linear };
            jump.begin = () => from = target.position;
            jump.apply = t =>
            {
                float u = numJumps <= 0 ? 0 : t * numJumps % 1f;
                if (t >= 1) u = 0;
                target.position = Lerp(from, endValue, t) + new Vector3(0, jumpPower * 4 * u * (1 - u), 0);
            };
            var s = DOTween.Sequence();
            s.target = target;
            s.Insert(jump, false);
            return s;
        }

        // Shakes: a random offset each frame around the start value, shrinking to nothing when fadeOut.
        static Tweener Shake(object target, Func<Vector3> get, Action<Vector3> set, float duration, float strength, bool fadeOut)
        {
            Vector3 origin = default;
            var tw = new Tweener { target = target, duration = duration, ease = Tweens.Linear };
            tw.begin = () => origin = get();
            tw.apply = t =>
            {
                if (t >= 1) { set(origin); return; }
                float k = strength * (fadeOut ? 1 - t : 1);
                set(origin + new Vector3(UnityEngine.Random.Range(-k, k), UnityEngine.Random.Range(-k, k), 0));
            };
            Tweens.Add(tw);
            return tw;
        }

        /// <summary>
        /// Vibrato, randomness and the randomness mode are ignored here: the offset is redrawn
        /// every frame within plus or minus strength on x and y only, unlike DOTween, where vibrato
        /// sets how many shakes happen over the duration.
        /// </summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3, int vibrato = 10,
            float randomness = 90, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full) =>
            Shake(target, () => target.transform.localPosition, v => target.transform.localPosition = v, duration, strength, fadeOut);

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full) =>
            Shake(target, () => target.localScale, v => target.localScale = v, duration, strength, fadeOut);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }

    public static class DOTweenModuleSprite
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            DOTween.Make(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; },
                endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease switch
            {
                Ease.Linear => Tweens.Linear, Ease.InSine => Tweens.InSine, Ease.OutSine => Tweens.OutSine,
                Ease.InOutSine => Tweens.InOutSine, Ease.InQuad => Tweens.InQuad, Ease.OutQuad => Tweens.OutQuad,
                Ease.InOutQuad => Tweens.InOutQuad, Ease.InCubic => Tweens.InCubic, Ease.OutCubic => Tweens.OutCubic,
                Ease.InOutCubic => Tweens.InOutCubic, Ease.OutQuart => Tweens.OutQuart, Ease.OutBack => Tweens.OutBack,
                _ => Tweens.OutQuad
            };
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action == null ? null : new Action(action);
            return t;
        }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Insert(t, false); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.Insert(t, true); return s; }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// Play does nothing here, so a tween runs from when it is made; in DOTween, Play also
        /// starts or resumes a paused tween.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween => t;
        public static bool IsActive(this Tween t) => t != null && !t.killed;
        public static bool IsPlaying(this Tween t) => t.IsActive() && !t.completed;
    }
}
