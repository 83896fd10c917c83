using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A smooth Catmull-Rom curve through the children of its transform, in their order.
/// </summary>
public class SplineController : MonoBehaviour {
    /// <summary>
    /// AUTO extends the tangents past the end nodes, AUTOCLOSED closes the path back to its first node,
    /// and EXPLICIT takes the end nodes as tangent controls only.
    /// </summary>
    public eEndPointsMode eEndPointsMode = eEndPointsMode.AUTO;

    List<Vector3> points;

    /// <summary>
    /// Takes the nodes, with a control point before the first and after the last.
    /// </summary>
    public void Setup() {
        points = new List<Vector3>();
        for (int i = 0; i < transform.GetChildCount(); i++) {
            points.Add(transform.GetChild(i).position);
        }

        int last = points.Count - 1;
        if (eEndPointsMode == eEndPointsMode.AUTO) {
            points.Insert(0, points[0] * 2f - points[1]);
            points.Add(points[last + 1] * 2f - points[last]);
        }
        else if (eEndPointsMode == eEndPointsMode.AUTOCLOSED) {
            points.Insert(0, points[last]);
            points.Add(points[1]);
            points.Add(points[2]);
        }
    }

    /// <summary>
    /// The point at t, 0 at the path's start and 1 at its end.
    /// </summary>
    public Vector3 getPoint(float t) {
        int segments = points.Count - 3;
        float f = t * segments;
        int i = (int)f;
        if (i >= segments) {
            i = segments - 1;
        }
        float u = f - i;

        Vector3 p0 = points[i];
        Vector3 p1 = points[i + 1];
        Vector3 p2 = points[i + 2];
        Vector3 p3 = points[i + 3];
        return (p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u)
            + (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u)) * 0.5f;
    }
}
