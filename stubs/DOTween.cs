// Plain stand-in for DOTween (DG.Tweening), written for these scripts: only the tweens that src/ starts. Each moves
// its value from where it is to the end value as the stand-in engine's frames pass, eased by a curve when one is set.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal AnimationCurve ease;

        public void Kill() => running.Remove(this);

        internal static Tweener Run(UnityEngine.Object target, float duration, Action<float> apply)
        {
            var tween = new Tweener { target = target, duration = duration, apply = apply };
            running.Add(tween);
            return tween;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToList())
            {
                tween.elapsed += deltaTime;
                float t = Mathf.Clamp01(tween.elapsed / tween.duration);
                if (tween.target)
                    tween.apply(t >= 1 ? 1 : tween.ease?.Evaluate(t) ?? t);
                if (t >= 1 || !tween.target)
                    running.Remove(tween);
            }
        }
    }

    public class Tweener : Tween
    {
        public Tweener SetEase(AnimationCurve curve)
        {
            ease = curve;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform transform, float endValue, float duration)
        {
            Vector3 from = transform.localScale;
            return Tween.Run(transform, duration, t => transform.localScale = from + (Vector3.one * endValue - from) * t);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform transform, Quaternion endValue, float duration)
        {
            Quaternion from = transform.localRotation;
            return Tween.Run(transform, duration, t => transform.localRotation = Quaternion.Blend(from, endValue, t));
        }

        // Random offsets within the strength, shrinking as the tween runs, back where it started at the end.
        public static Tweener DOShakePosition(this Transform transform, float duration, float strength)
        {
            Vector3 from = transform.position;
            return Tween.Run(transform, duration, t => transform.position =
                from + new Vector3(UnityEngine.Random.Range(-strength, strength), UnityEngine.Random.Range(-strength, strength), 0) * (1 - t));
        }

        public static Tweener DOFade(this SpriteRenderer renderer, float endValue, float duration)
        {
            float from = renderer.color.a;
            return Tween.Run(renderer, duration, t => renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, from + (endValue - from) * t));
        }
    }
}
