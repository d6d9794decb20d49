// Stand-in for the DOTween plugin (DG.Tweening): tweens that really run frame by frame in the
// player loop with their ease and call OnComplete at the end.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only five eases here, unlike DOTween's much longer Ease enum; Easing.Evaluate gives the
    /// OutQuad curve for any name it does not match, the same curve as a Tweener's default.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine, OutQuad }

    internal static class Easing
    {
        /// <summary>Eases t in 0..1 by name ("InSine" or iTween's "easeInSine").</summary>
        public static float Evaluate(string name, float t)
        {
            switch (name.Replace("ease", "").ToLowerInvariant())
            {
                case "linear": return t;
                case "insine": return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case "outsine": return Mathf.Sin(t * Mathf.PI / 2);
                case "inoutsine": return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener
    {
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply)
        {
            float elapsed = 0;
            Engine.AddTween(() =>
            {
                if (!target) return false;
                elapsed += Time.deltaTime;
                float t = Mathf.Clamp01(elapsed / duration);
                apply(Easing.Evaluate(ease.ToString(), t));
                if (t < 1) return true;
                onComplete?.Invoke();
                return false;
            });
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            float start = target.fieldOfView;
            return new Tweener(target, duration, e => target.fieldOfView = start + (endValue - start) * e);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, e => target.position = start + (endValue - start) * e);
        }
    }
}
