// Stand-in for the DOTween plug-in (DG.Tweening): tweens run on the engine's frame loop, interpolate
// their value over the duration (time scaled) and call OnComplete at the end. DOTweenAnimation plays
// the inspector tweens by id, raising its onStart and onComplete events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG { public static class Marker { } }
namespace DG.Tweening.Core { public static class Marker { } }

namespace DG.Tweening
{
    public delegate T DOGetter<T>();
    public delegate void DOSetter<T>(T value);
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, OutBack, InBack, OutBounce }

    public class Tween
    {
        internal float duration, elapsed;
        internal Action<float> apply;
        internal object target;
        internal Ease ease = Ease.OutQuad;
        internal bool done, paused;
        internal TweenCallback onComplete;

        internal void Tick(float dt)
        {
            if (paused || done) return;
            if (target is UnityEngine.Object o && o == null) { done = true; return; }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(Eval(t));
            if (t >= 1f)
            {
                done = true;
                if (onComplete != null)
                {
                    try { onComplete(); } catch (Exception e) { Engine.LogException(e); }
                }
            }
        }

        float Eval(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                // OutBack, InBack and OutBounce fall to this OutQuad curve in this stub, with none
                // of the overshoot or bounce that DOTween gives them.
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        /// <summary>
        /// Kill(true) here sets the end value but never calls OnComplete, while DOTween completes
        /// the tween and fires its OnComplete.
        /// </summary>
        public void Kill(bool complete = false) { if (complete && !done) apply(1f); done = true; }
        public void Pause() { paused = true; }
        public void Play() { paused = false; }
        public bool IsActive() { return !done; }
    }

    public class Tweener : Tween { }
    public class Sequence : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static Tweener Add(float duration, Action<float> apply, object target)
        {
            if (!hooked) { hooked = true; Engine.Tickers += Tick; }
            var t = new Tweener { duration = duration, apply = apply, target = target };
            tweens.Add(t);
            return t;
        }

        static void Tick(float dt, float unscaled)
        {
            foreach (var t in tweens.ToList()) t.Tick(dt);
            tweens.RemoveAll(t => t.done);
        }

        /// <summary>Forgets every tween, for a new run of the engine.</summary>
        public static void Clear() { tweens.Clear(); hooked = false; }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = float.NaN;
            return Add(duration, k => { if (float.IsNaN(from)) from = getter(); setter(from + (endValue - from) * k); }, null);
        }
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int? from = null;
            return Add(duration, k => { if (from == null) from = getter(); setter((int)Math.Round(from.Value + (endValue - from.Value) * k)); }, null);
        }
        public static int Kill(object target) { int n = 0; foreach (var t in tweens.Where(x => x.target == target)) { t.done = true; n++; } return n; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Vector(Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, object target)
        {
            Vector3? from = null;
            return DOTween.Add(duration, k => { if (from == null) from = get(); set(Vector3.LerpUnclamped(from.Value, end, k)); }, target);
        }
        static Tweener Float(Func<float> get, Action<float> set, float end, float duration, object target)
        {
            float? from = null;
            return DOTween.Add(duration, k => { if (from == null) from = get(); set(from.Value + (end - from.Value) * k); }, target);
        }

        /// <summary>
        /// The snapping argument is ignored in this stub, as it is in DOAnchorPosY; in DOTween,
        /// true rounds the values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false)
        {
            return Vector(() => t.position, v => t.position = v, end, duration, t);
        }
        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
        {
            return Vector(() => t.localScale, v => t.localScale = v, end, duration, t);
        }
        public static Tweener DOScale(this Transform t, float end, float duration) { return t.DOScale(Vector3.one * end, duration); }
        public static Tweener DOAnchorPosY(this RectTransform t, float end, float duration, bool snapping = false)
        {
            return Float(() => t.anchoredPosition.y, y => t.anchoredPosition = new Vector2(t.anchoredPosition.x, y), end, duration, t);
        }
        public static Tweener DOJumpAnchorPos(this RectTransform t, Vector2 end, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector2? from = null;
            return DOTween.Add(duration, k =>
            {
                if (from == null) from = t.anchoredPosition;
                float jump = jumpPower * Mathf.Abs(Mathf.Sin(k * Mathf.PI * numJumps));
                t.anchoredPosition = Vector2.Lerp(from.Value, end, k) + new Vector2(0, jump);
            }, t);
        }
        public static Tweener DOFade(this CanvasGroup g, float end, float duration)
        {
            return Float(() => g.alpha, a => g.alpha = a, end, duration, g);
        }
        public static Tweener DOFade(this Graphic g, float end, float duration)
        {
            return Float(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration, g);
        }
        public static Tweener DOFade(this AudioSource s, float end, float duration)
        {
            return Float(() => s.volume, v => s.volume = v, end, duration, s);
        }
    }

    /// <summary>
    /// A tween set up in the inspector; the scene gives its id, duration, events and the turn it adds
    /// to its object's local rotation (endValueV3, in degrees).
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public float duration = 0.5f;
        public Vector3 endValueV3;
        public UnityEvent onStart = new UnityEvent();
        public UnityEvent onComplete = new UnityEvent();
        Tweener running;

        public void DOPlay()
        {
            if (running != null && running.IsActive()) { running.Play(); return; }
            onStart.Invoke();
            Quaternion? from = null;
            running = DOTween.Add(duration, k =>
            {
                if (from == null) from = transform.localRotation;
                transform.localRotation = from.Value * Quaternion.Euler(endValueV3 * k);
            }, this);
            running.onComplete = () => onComplete.Invoke();
        }
        public void DOPause() { if (running != null) running.Pause(); }
        public void DOPlayById(string id)
        {
            foreach (var a in GetComponents<DOTweenAnimation>()) if (a.id == id) { a.running = null; a.DOPlay(); }
        }
    }
}
