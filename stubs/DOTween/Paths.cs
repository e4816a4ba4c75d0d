// Stand-in for DOTween's path tweens (DOPath with PathType and PathMode, Tween.ForceInit and
// PathGetPoint): the path runs from the target's position through the waypoints, as a Catmull-Rom
// curve (or straight lines), measured by its length.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public static class PathExtensions
    {
        class PathData { public Vector3[] points; public PathType type; }
        static readonly ConditionalWeakTable<Tween, PathData> paths = new ConditionalWeakTable<Tween, PathData>();

        public static TweenerCore<float> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            var data = new PathData { type = pathType };
            float k = 0f;
            var t = DOTween.To(() => k, v => { k = v; target.position = Point(data, k); }, 1f, duration).SetTarget(target);
            var pts = new List<Vector3> { target.position };
            pts.AddRange(path);
            data.points = pts.ToArray();
            paths.Add(t, data);
            return t;
        }

        /// <summary>Sets the tween up now rather than on its first update.</summary>
        public static void ForceInit(this Tween t)
        {
            if (!t.started) { t.started = true; t.Startup(); }
        }

        /// <summary>The point at perc (0..1) of the path of a path tween.</summary>
        public static Vector3 PathGetPoint(this Tween t, float perc)
        {
            PathData data;
            return paths.TryGetValue(t, out data) ? Point(data, perc) : Vector3.zero;
        }

        static Vector3 Point(PathData d, float perc)
        {
            var p = d.points;
            if (p.Length == 1) return p[0];
            float total = 0f;
            for (int i = 1; i < p.Length; i++) total += Vector3.Distance(p[i - 1], p[i]);
            float left = Mathf.Clamp01(perc) * total;
            for (int i = 1; i < p.Length; i++)
            {
                float seg = Vector3.Distance(p[i - 1], p[i]);
                if (left <= seg || i == p.Length - 1)
                {
                    float u = seg > 0f ? Mathf.Clamp01(left / seg) : 1f;
                    if (d.type == PathType.Linear) return Vector3.Lerp(p[i - 1], p[i], u);
                    Vector3 a = p[Mathf.Max(i - 2, 0)], b = p[i - 1], c = p[i], e = p[Mathf.Min(i + 1, p.Length - 1)];
                    float u2 = u * u, u3 = u2 * u;
                    return 0.5f * ((2f * b) + (c - a) * u + (2f * a - 5f * b + 4f * c - e) * u2 + (3f * b - a - 3f * c + e) * u3);
                }
                left -= seg;
            }
            return p[p.Length - 1];
        }
    }
}
