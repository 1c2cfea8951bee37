// Stand-in for DOTween (DG.Tweening; plug-in not available here): only the members src/ calls; tweens run linearly on simulated time (Frames.Tick).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Every ease runs linearly here.</summary>
    public enum Ease { Linear, InSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InQuart, OutBack, OutElastic, InBounce, OutBounce }

    public enum RotateMode { Fast, FastBeyond360 }

    /// <summary>
    /// A tween plays from the frame it is made unless paused. Its start values are taken when it first runs.
    /// Once complete it fires OnComplete and, when not inside a sequence, is killed.
    /// </summary>
    public abstract class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        internal object target;
        internal float duration;
        internal bool nested;
        float elapsed;
        bool started, paused, complete, killed;
        internal TweenCallback onComplete;

        static Tween()
        {
            Frames.Tick += Advance;
            Frames.Resetting += () => running.Clear();
        }

        internal Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            running.Add(this);
        }

        static void Advance()
        {
            foreach (var t in running.ToArray())
                if (!t.nested && !t.paused) t.Goto(t.elapsed + Time.deltaTime);
            running.RemoveAll(t => t.killed || t.nested);
        }

        internal static int KillAll(object target, bool complete)
        {
            int count = 0;
            foreach (var t in running.ToArray())
            {
                if (t.nested || t.killed || !ReferenceEquals(t.target, target)) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        internal void Goto(float time)
        {
            if (complete || killed) return;
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed = time;
            bool end = time >= duration - 1e-4f;
            Apply(end ? duration : time);
            if (!end) return;
            complete = true;
            onComplete?.Invoke();
            if (!nested) killed = true;
        }

        protected virtual void Begin() { }
        protected abstract void Apply(float time);

        public void Pause() { paused = true; }
        public void Play() { paused = false; }
        public bool IsPlaying() { return !paused && !complete && !killed; }
        public bool IsComplete() { return complete; }
        public void Complete() { Goto(float.MaxValue); }

        public void Kill(bool complete = false)
        {
            if (complete) Complete();
            killed = true;
        }
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Action<float>> begin;
        Action<float> step;

        /// <summary>begin takes the start values and returns the step that sets the value at a fraction 0..1.</summary>
        internal Tweener(object target, float duration, Func<Action<float>> begin) : base(target, duration)
        {
            this.begin = begin;
        }

        protected override void Begin() { step = begin(); }
        protected override void Apply(float time) { step(duration <= 0f ? 1f : time / duration); }
    }

    /// <summary>Runs its tweens and callbacks at their positions on its own timeline.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() : base(null, 0f) { }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.nested = true;
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.duration);
            return this;
        }

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            return Insert(atPosition, new Tweener(null, 0f, () => p => { }) { onComplete = callback });
        }

        protected override void Apply(float time)
        {
            foreach (var item in items.ToArray())
                if (time >= item.Key - 1e-4f) item.Value.Goto(time - item.Key);
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return ShortcutExtensions.Run(null, duration, () => getter(), v => setter(v), endValue, Mathf.Lerp);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return ShortcutExtensions.Run(null, duration, () => getter(), v => setter(v), endValue, Vector3.Lerp);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        /// <summary>
        /// The flag is ignored here, whereas DOTween with recycling on reuses a killed tween's
        /// instance for a later tween.
        /// </summary>
        public static T SetRecyclable<T>(this T t, bool recyclable = true) where T : Tween { return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        internal static Tweener Run<T>(object target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp)
        {
            return new Tweener(target, duration, () =>
            {
                var from = get();
                return p => set(lerp(from, end, p));
            });
        }

        /// <summary>
        /// snapping is ignored in this stub, whereas DOTween rounds the values to whole numbers
        /// while tweening when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return Run(t, duration, () => t.position, v => t.position = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return Run(t, duration, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, Mathf.Lerp);
        }

        public static Tweener DOMoveZ(this Transform t, float endValue, float duration)
        {
            return Run(t, duration, () => t.position.z, z => t.position = new Vector3(t.position.x, t.position.y, z), endValue, Mathf.Lerp);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return Run(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Run(t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, Mathf.Lerp);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Run(t, duration, () => t.localScale, v => t.localScale = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Fast turns the short way; FastBeyond360 turns through the Euler angles as given.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.Fast) return t.DORotateQuaternion(Quaternion.Euler(endValue), duration);
            return Run(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            return t.DOLocalRotateQuaternion(Quaternion.Euler(endValue), duration);
        }

        public static Tweener DORotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            return Run(t, duration, () => t.rotation, q => t.rotation = q, endValue, Quaternion.Slerp);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            return Run(t, duration, () => t.localRotation, q => t.localRotation = q, endValue, Quaternion.Slerp);
        }

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
        {
            return Run(g, duration, () => g.alpha, a => g.alpha = a, endValue, Mathf.Lerp);
        }

        /// <summary>Kills the running tweens made on this target (not those inside sequences); complete jumps them to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return Tween.KillAll(target, complete);
        }
    }
}
