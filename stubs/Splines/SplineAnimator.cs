// Stand-in for the spline path library's SplineAnimator: each frame UpdateSpline moves the object
// along its path; with WrapMode.Clamp, reaching the end of the path calls CompletePath.
using UnityEngine;

public class SplineAnimator : MonoBehaviour
{
    public enum WrapMode { Once, Clamp, Repeat, PingPong }

    public WrapMode wrapMode = WrapMode.Clamp;
    public float speed = 0.1f;
    public float passedTime;
    public Transform rotatiomEnemy;
    protected Vector3 target;
    protected float rotationZ;
    protected bool isComplete;

    protected virtual void Update()
    {
        UpdateSpline();
        if ((wrapMode == WrapMode.Clamp || wrapMode == WrapMode.Once) && passedTime >= 1f)
        {
            CompletePath();
        }
    }

    public virtual void UpdateSpline()
    {
    }

    public virtual void CompletePath()
    {
    }

    protected float WrapValue(float v, float start, float end, WrapMode mode)
    {
        switch (mode)
        {
            case WrapMode.Repeat:
                return start + Mathf.Repeat(v - start, end - start);
            case WrapMode.PingPong:
                return start + Mathf.PingPong(v - start, end - start);
            default:
                return Mathf.Clamp(v, start, end);
        }
    }
}
