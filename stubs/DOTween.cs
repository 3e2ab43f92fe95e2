// Stand-in for DOTween: Transform tweens that move their value linearly over game time, and the
// Play/Pause of tweens by id. Those tweens live in the scenes, which are not written here, so the
// stand-in only records for each id whether it was last played (true) or paused (false).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode { Fast }

    public static class DOTween
    {
        public static readonly Dictionary<string, bool> Playing = new Dictionary<string, bool>();
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static void Play(object id) { Playing[id.ToString()] = true; }
        public static void Pause(object id) { Playing[id.ToString()] = false; }

        internal static Tweener Add(Tweener tween)
        {
            tweens.Add(tween);
            return tween;
        }

        // A tween made during a frame first moves in the next one.
        internal static void Step(float seconds)
        {
            foreach (var tween in tweens.ToList())
                if (tween.Step(seconds)) tweens.Remove(tween);
        }

        internal static void Reset()
        {
            Playing.Clear();
            tweens.Clear();
        }
    }

    public class Tweener
    {
        internal Transform target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 to;
        internal float duration;
        float delay, elapsed;
        bool started;
        Vector3 from;
        TweenCallback complete;

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        // Returns true once the tween has ended or its target is gone.
        internal bool Step(float seconds)
        {
            if (target == null) return true;
            elapsed += seconds;
            if (elapsed < delay) return false;
            if (!started)
            {
                started = true;
                from = get();
            }
            float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            set(new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t)));
            if (t < 1) return false;
            complete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Tween(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            return DOTween.Add(new Tweener { target = target, get = get, set = set, to = to, duration = duration });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        /// <summary>
        /// The snapping argument is ignored here; in DOTween, true rounds the tweened values to
        /// whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tween(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tween(target, () => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tween(target, () => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0, endValue, 0), duration);
        }

        /// <summary>
        /// The mode is ignored and each Euler angle is lerped separately. DOTween's RotateMode.Fast
        /// instead takes the shortest rotation.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Tween(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }
    }
}
