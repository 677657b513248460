// Stand-in for DOTween's tween core (DG.Tweening Tweener, callbacks, loop/path enums and its update loop); the library is not available here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    // Only held by an inspector field (ColoringActivityManager.FlashEaseType); every tween here
    // eases with DOTween's default, OutQuad.
    public enum Ease { }

    public enum PathType { Linear, CatmullRom }

    // Only affects orientation when a look-at is set, which no caller does.
    public enum PathMode { Sidescroller2D }

    /// <summary>
    /// One running tween: after its delay it captures the start value (onStart), then feeds
    /// apply() a progress 0..1 each frame; loops -1 runs forever.
    /// </summary>
    public class Tweener
    {
        internal readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action onStart;
        readonly Action<float> apply;
        readonly bool eased;
        float delay;
        int loops = 1;
        LoopType loopType = LoopType.Restart;
        TweenCallback onComplete;
        float elapsed;
        int completedLoops;
        bool started;
        internal bool killed;

        internal Tweener(UnityEngine.Object target, float duration, Action onStart, Action<float> apply, bool eased = true)
        {
            this.target = target;
            this.duration = duration;
            this.onStart = onStart;
            this.apply = apply;
            this.eased = eased;
            TweenRunner.Add(this);
        }

        public Tweener SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // Advances by dt; returns false once the tween is over.
        internal bool Advance(float dt)
        {
            if (killed)
            {
                return false;
            }
            if (target == null)
            {
                // The target was destroyed: the tween stops without completing.
                killed = true;
                return false;
            }
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f)
                {
                    return true;
                }
                dt = -delay;
            }
            if (!started)
            {
                started = true;
                onStart();
            }
            elapsed += dt;
            while (duration <= 0f || elapsed >= duration)
            {
                completedLoops++;
                if (duration <= 0f || (loops >= 0 && completedLoops >= loops))
                {
                    killed = true;
                    Finish();
                    return false;
                }
                elapsed -= duration;
            }
            apply(Progress(completedLoops, elapsed / duration));
            return true;
        }

        float Progress(int loop, float t)
        {
            if (eased)
            {
                // DOTween's default ease, OutQuad.
                t = 1f - (1f - t) * (1f - t);
            }
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t;
        }

        void Finish()
        {
            apply(1f);
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    /// <summary>
    /// The hidden object whose Update advances every tween by Time.deltaTime.
    /// </summary>
    public class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                // None yet, or destroyed with the world: tweens of the old world go with it.
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideInHierarchy;
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        internal static void Kill(UnityEngine.Object target)
        {
            foreach (var tween in tweens)
            {
                if (ReferenceEquals(tween.target, target))
                {
                    tween.killed = true;
                }
            }
            tweens.RemoveAll(t => t.killed);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
