// Stand-in for the spline path library behind SplineAnimator: a Spline of control nodes
// (ControlNodeMode.UseArray: the node transforms given in splineNodesTransform) and the position
// along it for a parameter 0..1, measured by length over the straight segments between the nodes.
using UnityEngine;

public class Spline : MonoBehaviour
{
    public enum ControlNodeMode { UseChildren, UseArray }

    public ControlNodeMode nodeMode;
    public Transform[] splineNodesTransform;

    /// <summary>The length along the nodes.</summary>
    public float Length
    {
        get
        {
            float length = 0f;
            for (int i = 1; i < splineNodesTransform.Length; i++) length += Vector3.Distance(splineNodesTransform[i - 1].position, splineNodesTransform[i].position);
            return length;
        }
    }

    /// <summary>The world position at param (0 the first node, 1 the last).</summary>
    public Vector3 GetPositionOnSpline(float param, SplineAnimator animator)
    {
        var nodes = splineNodesTransform;
        if (nodes == null || nodes.Length == 0) return Vector3.zero;
        float length = 0f;
        for (int i = 1; i < nodes.Length; i++) length += Vector3.Distance(nodes[i - 1].position, nodes[i].position);
        float left = Mathf.Clamp01(param) * length;
        for (int i = 1; i < nodes.Length; i++)
        {
            float d = Vector3.Distance(nodes[i - 1].position, nodes[i].position);
            if (left <= d && d > 0f) return Vector3.Lerp(nodes[i - 1].position, nodes[i].position, left / d);
            left -= d;
        }
        return nodes[nodes.Length - 1].position;
    }
}
