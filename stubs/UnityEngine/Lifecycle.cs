// Stand-in for Unity's script lifecycle: Awake/OnEnable/Start/OnDisable/OnDestroy called by name, as the engine does (engine not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        // A method by name, private ones and those of base classes too; preferring one parameter if withArg, else none.
        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
                found = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0))
                    ?? ms.FirstOrDefault(m => m.GetParameters().Length <= 1);
            }
            cache[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                if (args == null && m.GetParameters().Length == 1) args = new object[] { null };
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        // Unity's message, e.g. Awake (no game script's returns a coroutine).
        internal static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            // A message declared as an IEnumerator is only invoked here, so its iterator body
            // never runs, whereas Unity starts such a Start as a coroutine.
            if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
        }

        // Brings every behaviour of go and its children in line with its active/enabled state.
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.destroyed) return;
            if (EngineHost.deferred != null) { EngineHost.deferred.Add(go); return; }
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (active && !mb.awoken)
                {
                    mb.awoken = true;
                    Message(mb, "Awake");
                    active = go.activeInHierarchy;
                }
                if (mb.destroyed) continue;
                bool on = active && mb.enabled;
                if (on && !mb.onEnabled) { mb.onEnabled = true; Message(mb, "OnEnable"); }
                else if (!on && mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
                if (!active) Coroutines.StopAll(mb);
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().ToList())
                    foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
                foreach (Transform t in go.transform.SelfAndDescendants().ToList()) t.gameObject.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                EngineHost.Unregister(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component comp)
            {
                DestroyComponent(comp);
                comp.gameObject?.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Message(mb, "OnDisable"); }
                if (mb.awoken) Message(mb, "OnDestroy");
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb);
                EngineHost.Unregister(mb);
            }
            c.destroyed = true;
        }

        // Start before the first Update of an enabled behaviour on an active object (also for those added during Start).
        internal static void RunStarts()
        {
            // Passes stop at 100, so behaviours still due after that wait for the next call; Unity
            // has no such limit.
            for (int pass = 0; pass < 100; pass++)
            {
                MonoBehaviour[] due = EngineHost.Behaviours().Where(mb => !mb.started && mb.onEnabled).ToArray();
                if (due.Length == 0) return;
                foreach (MonoBehaviour mb in due)
                {
                    if (mb.started || !mb.onEnabled || mb.destroyed) continue;
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
        }

        internal static void RunUpdate(string name)
        {
            foreach (MonoBehaviour mb in EngineHost.Behaviours().ToArray())
                if (mb.started && mb.onEnabled && !mb.destroyed) Message(mb, name);
        }
    }
}
