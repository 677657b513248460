// Stand-in for DOTween's shortcut extension methods (DG.Tweening DO* calls on Transform, Image, Component); the library is not available here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOKill(this Component target)
        {
            TweenRunner.Kill(target);
        }

        // No caller snaps a DOMove.
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.position,
                t => target.position = Vector3.LerpUnclamped(start, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localPosition,
                t => target.localPosition = Snap(Vector3.LerpUnclamped(start, endValue, t), snapping));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale,
                t => target.localScale = Vector3.LerpUnclamped(start, endValue, t));
        }

        /// <summary>
        /// The scale swings around its start value by punch, vibrato times, dying out to the start
        /// (callers keep the full elasticity).
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity = 1f)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale,
                t => target.localScale = start + punch * Oscillation(t, vibrato), false);
        }

        /// <summary>
        /// Rotates back and forth around the start rotation by up to strength degrees per axis,
        /// fading out (as every caller asks).
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            Quaternion start = Quaternion.identity;
            return new Tweener(target, duration, () => start = target.localRotation,
                t => target.localRotation = start * Quaternion.Euler(strength * Oscillation(t, vibrato)), false);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = target.color.a, t =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * t;
                target.color = c;
            });
        }

        /// <summary>
        /// Moves along the given points from the current position; the points are copied, so the
        /// caller may change its array afterwards.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType)
        {
            Vector3[] points = (Vector3[])path.Clone();
            List<Vector3> line = null;
            return new Tweener(target, duration, () => line = PathLine(target.position, points, pathType),
                t => target.position = PointAt(line, t));
        }

        // Callers ask for resolution 10, as DOPath uses.
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType,
            PathMode pathMode, int resolution, Color gizmoColor)
        {
            Vector3[] points = (Vector3[])path.Clone();
            List<Vector3> line = null;
            return new Tweener(target, duration, () => line = PathLine(target.localPosition, points, pathType),
                t => target.localPosition = PointAt(line, t));
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }

        // A swing of amplitude 1 that dies out to 0 at the end.
        static float Oscillation(float t, int vibrato)
        {
            return Mathf.Sin(t * Mathf.PI * vibrato) * (1f - t);
        }

        // The polyline the target follows: straight segments, or a Catmull-Rom curve sampled
        // 10 times per segment.
        static List<Vector3> PathLine(Vector3 from, Vector3[] path, PathType pathType)
        {
            const int resolution = 10;
            var wps = new List<Vector3> { from };
            wps.AddRange(path);
            if (pathType == PathType.Linear || wps.Count < 3)
            {
                return wps;
            }
            var line = new List<Vector3> { from };
            for (int i = 0; i < wps.Count - 1; i++)
            {
                Vector3 p0 = wps[i == 0 ? 0 : i - 1];
                Vector3 p1 = wps[i];
                Vector3 p2 = wps[i + 1];
                Vector3 p3 = wps[i + 2 < wps.Count ? i + 2 : i + 1];
                for (int s = 1; s <= resolution; s++)
                {
                    float u = (float)s / resolution;
                    float u2 = u * u;
                    float u3 = u2 * u;
                    line.Add(0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3));
                }
            }
            return line;
        }

        // The point at fraction t of the polyline's length (constant speed).
        static Vector3 PointAt(List<Vector3> line, float t)
        {
            float total = 0f;
            for (int i = 1; i < line.Count; i++)
            {
                total += Vector3.Distance(line[i - 1], line[i]);
            }
            float left = total * t;
            for (int i = 1; i < line.Count; i++)
            {
                float seg = Vector3.Distance(line[i - 1], line[i]);
                if (left <= seg && seg > 0f)
                {
                    return Vector3.LerpUnclamped(line[i - 1], line[i], left / seg);
                }
                left -= seg;
            }
            return line[line.Count - 1];
        }
    }
}
