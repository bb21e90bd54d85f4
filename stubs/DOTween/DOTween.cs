/*
 * Small working replacement of DOTween (namespace DG.Tweening; not DOTween's code), with the
 * shortcuts and settings the game calls. Tweens run on the engine stand-in's clock and reach
 * their end values: easing, loops (Restart, Yoyo, -1 for endless), delay, autoKill, OnComplete
 * and OnStepComplete, Sequences with Append and Insert, control by tween and by target.
 * A tween captures its start value when it first plays; completing a tween fires its OnComplete,
 * and Complete leaves an endless loop alone, as in DOTween. Tweens in a Sequence answer to the
 * Sequence alone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InOutBounce, OutBounce, Flash }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }
    public enum ScrambleMode { None, All }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object m_Target;
        internal float m_Duration;
        internal float m_Delay, m_DelayLeft;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal Ease m_Ease = Ease.OutQuad;
        internal bool m_AutoKill = true;
        internal bool m_Playing = true, m_Complete, m_Killed, m_Started, m_InSequence;
        internal float m_Position;
        internal TweenCallback m_OnComplete, m_OnStepComplete;

        internal float FullDuration { get { return m_Loops < 0 ? float.PositiveInfinity : m_Delay + m_Duration * m_Loops; } }

        /// <summary>Captures the start value: the first time the tween plays.</summary>
        internal abstract void Startup();

        /// <summary>Applies the eased position of one loop, 0 to 1.</summary>
        internal abstract void Apply(float t, bool forward);

        internal void Update(float dt)
        {
            if (m_DelayLeft > 0)
            {
                m_DelayLeft -= dt;
                if (m_DelayLeft > 0) return;
                dt = -m_DelayLeft;
            }
            Goto(m_Position + dt, true);
        }

        /// <summary>Moves to a position past the delay, firing the callbacks that it reaches.</summary>
        internal void Goto(float position, bool update)
        {
            if (!m_Started) { m_Started = true; Startup(); }
            int before = m_Duration > 0 ? (int)(m_Position / m_Duration) : 0;
            bool forward = position >= m_Position;
            m_Position = position;
            int loops = m_Duration > 0 ? (int)(position / m_Duration) : int.MaxValue;
            bool complete = m_Loops >= 0 && loops >= m_Loops;
            float t;
            if (complete)
            {
                m_Position = m_Duration * m_Loops;
                loops = m_Loops;
                t = m_LoopType == LoopType.Yoyo && m_Loops % 2 == 0 ? 0 : 1;
            }
            else
            {
                t = (position - loops * m_Duration) / m_Duration;
                if (m_LoopType == LoopType.Yoyo && loops % 2 == 1) t = 1 - t;
            }
            if (!complete) m_Complete = false;
            Apply(Evaluate(m_Ease, t), forward);
            if (update && m_OnStepComplete != null)
                for (int i = before; i < loops && i < (m_Loops < 0 ? int.MaxValue : m_Loops); i++) m_OnStepComplete();
            if (complete && !m_Complete)
            {
                m_Complete = true;
                m_Playing = false;
                if (m_OnComplete != null) m_OnComplete();
                if (m_AutoKill && !m_InSequence) this.Kill();
            }
        }

        /// <summary>Back to the start values, not yet complete.</summary>
        internal void Rewind()
        {
            if (m_Started) Goto(0, false);
            m_Position = 0;
            m_Complete = false;
            m_DelayLeft = m_Delay;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default: return t; // Linear, and Flash: a flash here is a straight fade
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> m_Setup;
        Action<float> m_Apply;

        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            m_Target = target;
            m_Duration = duration;
            m_Setup = setup;
            DOTween.Add(this);
        }

        internal override void Startup() { m_Apply = m_Setup(); }
        internal override void Apply(float t, bool forward) { m_Apply(t); }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> m_Children = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { m_Ease = Ease.Linear; DOTween.Add(this); }

        internal override void Startup() { }

        internal override void Apply(float t, bool forward)
        {
            float position = t * m_Duration;
            for (int n = 0; n < m_Children.Count; n++)
            {
                var child = m_Children[forward ? n : m_Children.Count - 1 - n];
                Tween tween = child.Value;
                float local = position - child.Key - tween.m_Delay;
                if (local >= 0) tween.Goto(Math.Min(local, tween.FullDuration - tween.m_Delay), false);
                else if (tween.m_Started && (tween.m_Position > 0 || tween.m_Complete)) tween.Rewind();
            }
        }

        internal Sequence Insert(float time, Tween tween)
        {
            DOTween.Remove(tween);
            tween.m_InSequence = true;
            m_Children.Add(new KeyValuePair<float, Tween>(time, tween));
            m_Duration = Math.Max(m_Duration, time + tween.FullDuration);
            return this;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (PlayerLoop.TweenUpdate == null) PlayerLoop.TweenUpdate = Update;
            s_Tweens.Add(tween);
        }

        internal static void Remove(Tween tween) { s_Tweens.Remove(tween); }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>Kills every tween, as a fresh start of the game does.</summary>
        public static void Clear() { s_Tweens.Clear(); }

        static void Update(float dt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Target is UnityEngine.Object o && o == null) t.Kill();
                else if (t.m_Playing && !t.m_Killed) t.Update(dt);
            }
        }

        internal static int ForTarget(object target, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in s_Tweens.ToArray())
                if (ReferenceEquals(t.m_Target, target) && !t.m_Killed) { action(t); n++; }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = ease; return t; }
        /// <summary>
        /// Loops set here take effect even after the tween has started, whereas DOTween ignores
        /// SetLoops on a tween that has already started.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.m_Loops = loops == 0 ? 1 : loops;
            t.m_LoopType = loopType;
            return t;
        }
        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween { t.m_AutoKill = autoKill; return t; }
        /// <summary>
        /// This applies at any time and resets the remaining delay at once, while DOTween ignores
        /// SetDelay once a tween has started.
        /// </summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = t.m_DelayLeft = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnStepComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { return s.Insert(s.m_Duration, t); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Insert(atPosition, t); }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.m_Playing = false; return t; }
        public static T Play<T>(this T t) where T : Tween { if (!t.m_Complete) t.m_Playing = true; return t; }
        public static void PlayForward(this Tween t) { t.Play(); }
        public static bool IsPlaying(this Tween t) { return t.m_Playing && !t.m_Killed; }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            t.Rewind();
            if (!includeDelay) t.m_DelayLeft = 0;
            t.m_Playing = true;
        }

        /// <summary>
        /// includeDelay is ignored: the delay always comes back, while DOTween skips it when
        /// includeDelay is false.
        /// </summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            t.Rewind();
            t.m_Playing = false;
        }

        public static void Complete(this Tween t)
        {
            if (t.m_Loops < 0 || t.m_Complete || t.m_Killed) return;
            t.m_DelayLeft = 0;
            t.Goto(t.m_Duration * t.m_Loops, false);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete) t.Complete();
            t.m_Killed = true;
            t.m_Playing = false;
            DOTween.Remove(t);
        }
    }

    /// <summary>The shortcuts: tweens of a component's values, and control of the tweens of a target.</summary>
    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, float duration, Func<T> get, Action<T> set, Func<T, T> end, Func<T, T, float, T> lerp)
        {
            return new Tweener(target, duration, () =>
            {
                T from = get(), to = end(from);
                return p => set(lerp(from, to, p));
            });
        }

        public static Tweener DOFade(this UnityEngine.UI.Graphic g, float endValue, float duration)
        {
            return To(g, duration, () => g.color, c => g.color = c, c => new Color(c.r, c.g, c.b, endValue), Color.LerpUnclamped);
        }

        public static Tweener DOColor(this UnityEngine.UI.Graphic g, Color endValue, float duration)
        {
            return To(g, duration, () => g.color, c => g.color = c, c => endValue, Color.LerpUnclamped);
        }

        /// <summary>Blends towards the colour; here it simply tweens to it.</summary>
        public static Tweener DOBlendableColor(this UnityEngine.UI.Graphic g, Color endValue, float duration)
        {
            return g.DOColor(endValue, duration);
        }

        /// <summary>
        /// richTextEnabled is ignored, so tags are revealed one character at a time, unlike
        /// DOTween, which keeps rich-text tags whole; ScrambleMode.All fills the part not yet
        /// revealed with random letters A to Z.
        /// </summary>
        public static Tweener DOText(this UnityEngine.UI.Text text, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            var random = new System.Random();
            return To(text, duration, () => text.text, s => text.text = s, s => endValue, (from, to, p) =>
            {
                int n = Mathf.Clamp((int)Math.Round(to.Length * p), 0, to.Length);
                if (scrambleMode == ScrambleMode.None) return to.Substring(0, n);
                var rest = new char[to.Length - n];
                for (int i = 0; i < rest.Length; i++) rest[i] = (char)('A' + random.Next(26));
                return to.Substring(0, n) + new string(rest);
            });
        }

        /// <summary>
        /// snapping is ignored here and in the other shortcuts that take it; in DOTween, true
        /// rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.anchoredPosition, v => t.anchoredPosition = v, v => endValue, Vector2.LerpUnclamped);
        }

        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.anchoredPosition, v => t.anchoredPosition = v, v => new Vector2(endValue, v.y), Vector2.LerpUnclamped);
        }

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.anchoredPosition, v => t.anchoredPosition = v, v => new Vector2(v.x, endValue), Vector2.LerpUnclamped);
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.sizeDelta, v => t.sizeDelta = v, v => endValue, Vector2.LerpUnclamped);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.position, v => t.position = v, v => endValue, Vector3.LerpUnclamped);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(v.x, endValue, v.z), Vector3.LerpUnclamped);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, v => endValue, Vector3.LerpUnclamped);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, v => new Vector3(endValue, v.y, v.z), Vector3.LerpUnclamped);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return To(t, duration, () => t.rawEuler, v => t.rawEuler = v, from =>
            {
                if (mode == RotateMode.LocalAxisAdd) return from + endValue;
                if (mode == RotateMode.FastBeyond360) return endValue;
                Vector3 d = Quaternion.Euler(endValue - from).eulerAngles;
                return from + new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
            }, Vector3.LerpUnclamped);
        }

        static float Shortest(float angle) { return angle > 180 ? angle - 360 : angle; }

        /// <summary>
        /// elasticity is ignored, unlike in DOTween; the shake here is a sine of vibrato half-waves
        /// that fades linearly, so it ends on the start value.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            return Punch(t, duration, () => t.localPosition, v => t.localPosition = v, punch, vibrato);
        }

        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            return Punch(t, duration, () => t.rawEuler, v => t.rawEuler = v, punch, vibrato);
        }

        /// <summary>Shakes around the start value and ends where it began.</summary>
        static Tweener Punch(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 punch, int vibrato)
        {
            return To(t, duration, get, set, v => v,
                (from, to, p) => from + punch * ((float)Math.Sin(p * Math.PI * Math.Max(1, vibrato)) * (1 - p))).SetEase(Ease.Linear);
        }

        /// <summary>
        /// The count includes tweens that Complete leaves alone, such as endless loops, while
        /// DOTween's DOComplete counts only the tweens it completed.
        /// </summary>
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.ForTarget(target, t => t.Complete()); }
        public static int DOKill(this Component target, bool complete = false) { return DOTween.ForTarget(target, t => t.Kill(complete)); }
        public static int DORestart(this Component target, bool includeDelay = true) { return DOTween.ForTarget(target, t => t.Restart(includeDelay)); }
        public static int DOPause(this Component target) { return DOTween.ForTarget(target, t => t.Pause()); }
        public static int DOPlay(this Component target) { return DOTween.ForTarget(target, t => t.Play()); }
        public static int DOPlayForward(this Component target) { return DOTween.ForTarget(target, t => t.PlayForward()); }
        public static int DORewind(this Component target, bool includeDelay = true) { return DOTween.ForTarget(target, t => t.Rewind(includeDelay)); }
    }
}
