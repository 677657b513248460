// Stand-in for Unity's coroutine machinery: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> resumeWhen;     // null: next frame
        internal bool atEndOfFrame, done;
        internal int lastFrame = -1;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Callers only hold it: none waits on one.
    public class AsyncOperation : YieldInstruction { }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.gameObject != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            running.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running.Where(c => c.owner == (object)owner).ToList()) Finish(c);
        }

        static void Finish(Coroutine c) { c.done = true; running.Remove(c); }

        // Runs the coroutine until its next wait.
        static void Advance(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.resumeWhen = null; c.atEndOfFrame = false;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) Finish(c);
                    continue;
                }
                object y = top.Current;
                switch (y)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case WaitForSeconds w:
                        float until = Time.time + w.seconds - 1e-4f;
                        c.resumeWhen = () => Time.time >= until;
                        return;
                    case WaitForEndOfFrame _: c.atEndOfFrame = true; return;
                    case Coroutine other: c.resumeWhen = () => other.done; return;
                    default: return;
                }
            }
        }

        /// <summary>
        /// Deactivation is noticed only when the coroutine next comes up for resuming. An object
        /// switched off and back on within the same frame therefore keeps its coroutines here,
        /// while Unity stops them as soon as SetActive(false) runs.
        /// </summary>
        static bool OwnerAlive(Coroutine c)
        {
            return c.owner.gameObject == null || !c.owner.destroyed && c.owner.gameObject.activeInHierarchy;
        }

        // Frame phases: after Update, and at the end of the frame for WaitForEndOfFrame.
        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToList())
            {
                if (c.done || c.atEndOfFrame != endOfFrame) continue;
                if (!OwnerAlive(c)) { Finish(c); continue; }
                if (!endOfFrame && c.lastFrame == Time.frameCount) continue;
                if (c.resumeWhen != null && !c.resumeWhen()) continue;
                Advance(c);
            }
        }

        internal static void Clear() { running.Clear(); }
    }

    internal static class Invokes
    {
        sealed class Pending { public MonoBehaviour owner; public string method; public float due, rate; }
        static readonly List<Pending> pending = new List<Pending>();

        internal static void Add(MonoBehaviour owner, string method, float time, float rate)
        {
            pending.Add(new Pending { owner = owner, method = method, due = Time.time + time, rate = rate });
        }
        internal static void Cancel(MonoBehaviour owner)
        {
            pending.RemoveAll(p => p.owner == (object)owner);
        }
        internal static void RunDue()
        {
            foreach (Pending p in pending.ToList())
            {
                if (!pending.Contains(p) || Time.time < p.due - 1e-4f) continue;
                if (p.owner.destroyed) { pending.Remove(p); continue; }
                if (p.rate > 0f) p.due += p.rate; else pending.Remove(p);
                MethodInfo m = Lifecycle.FindMethod(p.owner.GetType(), p.method, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
                else Lifecycle.Call(p.owner, m, null);
            }
        }
        internal static void Clear() { pending.Clear(); }
    }
}
