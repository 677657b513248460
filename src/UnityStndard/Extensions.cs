using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStndard
{
    /// <summary>
    /// Small helpers for lists and the hierarchy.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Shuffles the list in place (Fisher-Yates) and returns that same list.
        /// </summary>
        public static List<T> Shuffle<T>(this List<T> list)
        {
            for (int i = 0; i < list.Count - 1; i++)
            {
                int randomIndex = UnityEngine.Random.Range(i, list.Count);
                T tmp = list[i];
                list[i] = list[randomIndex];
                list[randomIndex] = tmp;
            }
            return list;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Destroys every child of the object; like any Destroy, they go at the end of the frame.
        /// </summary>
        public static void DestroyChildren(this GameObject gameObject)
        {
            Transform parent = gameObject.transform;
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(parent.GetChild(i).gameObject);
            }
        }
    }
}
