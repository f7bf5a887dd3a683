// Stand-in for the iTween animation library: the point at a fraction of a smooth curve through a path.
using UnityEngine;

public class iTween
{
    // A Catmull-Rom curve through the path's positions: 0 is the first, 1 the last.
    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        int n = path.Length - 1;
        float t = Mathf.Clamp(percent, 0, 1) * n;
        int i = Mathf.FloorToInt(Mathf.Clamp(t, 0, n - 1));
        t -= i;
        Vector3 p0 = path[i > 0 ? i - 1 : i].position, p1 = path[i].position, p2 = path[i + 1].position;
        Vector3 p3 = path[i + 2 <= n ? i + 2 : i + 1].position;
        return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t));
    }

    // An editor gizmo: nothing draws here.
    public static void DrawPath(Transform[] path) { }
}
