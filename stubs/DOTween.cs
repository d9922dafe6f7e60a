// Stand-in for DOTween (DG.Tweening): the tweens and sequences the game's scripts start. Tweens move
// their targets with the engine stand-in's frame loop, evenly over their duration; a tween whose
// target was destroyed stops without calling OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        private bool begun;

        /// <summary>Advances the tween; true once it has ended (completed or killed).</summary>
        internal virtual bool Step(ref float dt)
        {
            if (target == null) return true;
            if (!begun) { begun = true; begin?.Invoke(); }
            float used = Math.Min(dt, duration - elapsed);
            elapsed += used;
            dt -= used;
            // Progress here is linear; DOTween's default ease is OutQuad, so its tweens start fast
            // and slow toward the end.
            apply?.Invoke(duration <= 0f ? 1f : elapsed / duration);
            if (elapsed < duration) return false;
            EngineHost.Call(() => onComplete?.Invoke());
            return true;
        }
    }

    public sealed class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            items.Add(t);
            return this;
        }

        public Sequence Play() => this;

        internal override bool Step(ref float dt)
        {
            while (items.Count > 0)
            {
                if (!items[0].Step(ref dt)) return false;
                items.RemoveAt(0);
            }
            EngineHost.Call(() => onComplete?.Invoke());
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween
        {
            active.Add(tween);
            return tween;
        }

        internal static Tweener To(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
            => Add(new Tweener { target = target, duration = duration, begin = begin, apply = apply });

        internal static void Tick(float dt)
        {
            foreach (Tween t in active.ToArray())
            {
                float left = dt;
                if (t.Step(ref left)) active.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here, as in DOJump and DOAnchorPos; DOTween rounds the tweened
        /// values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return DOTween.To(target, duration, () => start = target.position, t => target.position = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = default;
            var end = new Vector3(endValue, endValue, endValue);
            return DOTween.To(target, duration, () => start = target.localScale, t => target.localScale = Vector3.Lerp(start, end, t));
        }

        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return DOTween.To(target, duration, () => start = target.position, t =>
            {
                float hop = t * numJumps % 1f;
                target.position = Vector3.Lerp(start, endValue, t) + new Vector3(0f, jumpPower * 4f * hop * (1f - hop), 0f);
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default;
            return DOTween.To(target, duration, () => start = target.anchoredPosition,
                t => target.anchoredPosition = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.To(target, duration, () => start = target.color.a, t =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * t;
                target.color = c;
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
