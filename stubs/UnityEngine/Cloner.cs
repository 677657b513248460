// Stand-in for Unity's Object.Instantiate copying (engine not available here): serialized fields copied, references into the copied tree remapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        /// <summary>
        /// Fields declared on these four base classes are never copied, because the walk up the
        /// class chain stops when it reaches one of them.
        /// </summary>
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        // Callers copy prefabs (GameObjects or their components): under a parent keeping local
        // placement, or at a world position.
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CopyTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.isAsset = true;   // no lifecycle until placed
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);

            Transform t = clone.transform;
            if (parent != null) t.SetParent(parent, false);
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation; }
            clone.isAsset = false;
            clone.dontDestroyOnLoad = false;
            Lifecycle.Refresh(clone);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name);
            dst.isAsset = true;
            dst.activeFlag = src.activeFlag;
            dst.tag = src.tag;
            map[src] = dst;
            Transform st = src.transform;
            if (st is RectTransform srt)
            {
                dst.AddComponent<RectTransform>();
                var drt = (RectTransform)dst.transform;
                drt.anchorMin = srt.anchorMin; drt.anchorMax = srt.anchorMax; drt.pivot = srt.pivot; drt.sizeDelta = srt.sizeDelta;
            }
            Transform dt = dst.transform;
            dt.localPos = st.localPos; dt.localRot = st.localRot; dt.localScl = st.localScl;
            map[st] = dt;
            foreach (Component c in src.components.Skip(1))
            {
                if (c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = dst;
                dst.components.Add(copy);
                if (copy is MonoBehaviour mb) EngineHost.Register(mb);
                map[c] = copy;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.isAsset = false;
                cc.transform.parentT = dt;
                dt.children.Add(cc.transform);
            }
            return dst;
        }

        // Game scripts: Unity's serialized fields (public or [SerializeField], not [NonSerialized]).
        // Engine stand-in components (this assembly): all their own fields.
        static bool Copied(FieldInfo f, bool engineType)
        {
            if (f.IsNotSerialized) return false;
            return engineType || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Copied(f, engineType)) f.SetValue(to, Map(f.GetValue(from), map));
            }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        /// <summary>
        /// Delegate fields are carried over here, rebound onto the copied target where there is
        /// one. [Serializable] containers are copied too. Unity serializes neither delegates nor
        /// dictionaries, so its clones keep whatever the constructor gives those fields.
        /// </summary>
        static object Map(object v, Dictionary<object, object> map)
        {
            // A null field of a plain [Serializable] class stays null in the copy, whereas Unity's
            // serializer fills such a field with a new default instance.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            Type type = v.GetType();
            if (v is Object) return v;
            if (v is Delegate d)
            {
                if (d.Target != null && map.TryGetValue(d.Target, out object target) && d.GetInvocationList().Length == 1)
                    return Delegate.CreateDelegate(type, target, d.Method);
                return v;
            }
            if (type.IsValueType) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(type.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(Map(a.GetValue(i), map), i);
                return na;
            }
            // Lists and dictionaries too: their arrays are copied element by element.
            if (type.IsSerializable || type.Assembly == typeof(Object).Assembly) return CopyObject(v, map);
            return v;
        }

        // A plain [Serializable] object or an engine helper object: field by field.
        static object CopyObject(object v, Dictionary<object, object> map)
        {
            // The map makes one plain object referenced from two fields stay shared in the copy.
            // Unity's serializer without [SerializeReference] gives each field its own separate
            // copy.
            object n = RuntimeHelpers.GetUninitializedObject(v.GetType());
            map[v] = n;
            for (Type t = v.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    f.SetValue(n, Map(f.GetValue(v), map));
            return n;
        }
    }
}
