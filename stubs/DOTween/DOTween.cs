// Small replacement for DOTween, written for this project: tweens, sequences and the updater that drives
// them on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vector4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum Ease { Linear, OutQuad, OutQuint, OutCirc }
    public enum LogBehaviour { ErrorsOnly }
    public enum AutoPlay { None, All }
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public static class DOTween
    {
        /// <summary>All: a new tween plays at once; None: it waits for Play.</summary>
        public static AutoPlay defaultAutoPlay = AutoPlay.All;
        /// <summary>Whether a completed tween is dropped, or kept to be played again.</summary>
        public static bool defaultAutoKill = true;
        static DOTweenUpdater updater;

        /// <summary>
        /// All three arguments are ignored and only the updater object is made; DOTween's Init
        /// applies the recycling, safe-mode and logging settings they carry.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { Updater(); }

        static DOTweenUpdater Updater()
        {
            if (updater == null)
            {
                var go = new GameObject("[DOTween]");
                updater = go.AddComponent<DOTweenUpdater>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            return updater;
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Register(new Tweener(() => Tweener.V(getter()), v => setter(Tweener.V3(v)), Tweener.V(endValue), duration));
        }

        public static Sequence Sequence() { return Register(new Sequence()); }

        internal static T Register<T>(T tween) where T : Tween
        {
            tween.updater = Updater();
            tween.updater.tweens.Add(tween);
            tween.autoKill = defaultAutoKill;
            tween.playing = defaultAutoPlay == AutoPlay.All;
            return tween;
        }
    }

    /// <summary>The one behaviour that advances every playing tween once a frame.</summary>
    class DOTweenUpdater : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (var t in tweens.ToList())
            {
                if (t.target is not null && t.target == null) t.killed = true;
                if (!t.killed) t.Update(Time.deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public abstract class Tween
    {
        internal DOTweenUpdater updater;
        internal UnityEngine.Object target;
        internal float delay, elapsedDelay, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative, autoKill, playing, backwards, started, complete, killed, delayDone, playFired;
        internal TweenCallback onStart, onPlay, onStepComplete, onComplete;

        /// <summary>The length of one loop.</summary>
        internal abstract float Length { get; }
        internal abstract void Startup();
        internal abstract void Apply(float t, int loop);

        public float Duration() { return Length * Math.Max(loops, 1); }
        internal float FullLength { get { return delay + Duration(); } }

        internal void Update(float dt)
        {
            if (!playing) return;
            if (!delayDone)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                delayDone = true;
            }
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            if (!playFired) { playFired = true; onPlay?.Invoke(); }
            Goto(position + (backwards ? -dt : dt));
        }

        void Goto(float p)
        {
            float total = loops < 0 ? float.PositiveInfinity : Length * loops;
            int oldLoop = Length > 0 ? (int)(position / Length) : 0;
            if (p >= total)
            {
                position = total;
                Evaluate(loops - 1, Length);
                playing = false;
                complete = true;
                for (int i = oldLoop; i < loops; i++) onStepComplete?.Invoke();
                onComplete?.Invoke();
                if (autoKill) killed = true;
                return;
            }
            if (p <= 0)
            {
                position = 0;
                Evaluate(0, 0);
                playing = false;
                return;
            }
            position = p;
            int loop = (int)(p / Length);
            Evaluate(loop, p - loop * Length);
            for (int i = oldLoop; i < loop; i++) onStepComplete?.Invoke();
        }

        void Evaluate(int loop, float local)
        {
            float t = Length > 0 ? local / Length : 1;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            Apply(t, loop);
        }

        /// <summary>Inside a sequence: shows the state at time x of this tween (delay included).</summary>
        internal void Seek(float x)
        {
            // A nested tween only has its value set here, and onStart is the only one of its
            // callbacks that fires; in DOTween a nested tween's step and complete callbacks fire
            // as the sequence passes them.
            x -= delay;
            if (x <= 0 && !started) return;
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            int count = Math.Max(loops, 1);
            x = Math.Clamp(x, 0, Length * count);
            int loop = Length > 0 ? Math.Min((int)(x / Length), count - 1) : count - 1;
            Evaluate(loop, x - loop * Length);
        }

        internal void Rewind()
        {
            position = 0;
            elapsedDelay = 0;
            delayDone = false;
            complete = false;
            if (started) Evaluate(0, 0);
        }

        internal static float Eval(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuint: return 1 - (float)Math.Pow(1 - t, 5);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector4> getter;
        readonly Action<Vector4> setter;
        readonly float duration;
        Vector4 startValue, endValue, changeValue;
        bool startGiven;
        /// <summary>Replaces the ease: maps time 0..1 to the share of the change (for punches).</summary>
        internal Func<float, float> curve;

        internal Tweener(Func<Vector4> getter, Action<Vector4> setter, Vector4 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal static Vector4 V(Vector3 v) { return new Vector4(v.x, v.y, v.z, 0); }
        internal static Vector3 V3(Vector4 v) { return new Vector3(v.X, v.Y, v.Z); }

        internal override float Length { get { return duration; } }

        internal override void Startup()
        {
            if (!startGiven) startValue = getter();
            changeValue = isRelative ? endValue : endValue - startValue;
        }

        internal override void Apply(float t, int loop)
        {
            float f = curve != null ? curve(t) : Eval(ease, t);
            setter(startValue + changeValue * ((loopType == LoopType.Incremental ? loop : 0) + f));
        }

        /// <summary>Sets the start value and rewinds, without pausing.</summary>
        public Tweener ChangeStartValue(Vector3 newStartValue)
        {
            startValue = V(newStartValue);
            startGiven = true;
            if (started) Startup();
            Rewind();
            return this;
        }

        /// <summary>Sets the end value and rewinds, without pausing; snapStartValue re-reads the start.</summary>
        public Tweener ChangeEndValue(Vector3 newEndValue, bool snapStartValue)
        {
            endValue = V(newEndValue);
            if (snapStartValue) { startValue = getter(); startGiven = true; }
            if (started) Startup();
            Rewind();
            return this;
        }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastAppend;

        internal override float Length { get { return items.Count == 0 ? 0 : items.Max(i => i.Key + i.Value.FullLength); } }
        internal override void Startup() { }

        internal override void Apply(float t, int loop)
        {
            float s = t * Length;
            foreach (var i in items) i.Value.Seek(s - i.Key);
        }

        public Sequence Append(Tween t)
        {
            lastAppend = Length;
            return Insert(lastAppend, t);
        }

        public Sequence Join(Tween t) { return Insert(lastAppend, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.updater.tweens.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            return this;
        }
    }

    public static class TweenExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween { t.isRelative = true; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>Does nothing on a completed tween.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (!t.complete)
            {
                if (!t.playing) t.playFired = false;
                t.playing = true;
            }
            return t;
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            t.Rewind();
            t.delayDone = !includeDelay;
            t.backwards = false;
            t.playing = true;
            t.playFired = false;
        }

        public static void PlayForward(this Tween t)
        {
            t.backwards = false;
            t.Play();
        }

        public static void PlayBackwards(this Tween t)
        {
            t.backwards = true;
            t.complete = false;
            t.Play();
        }
    }
}
