using UnityEngine;

/// <summary>
/// Moves a transform by an amount in its local space.
/// </summary>
public static class TransformExtension
{
    public static void AddLocalPositionX(this Transform transform, float x)
    {
        AddLocalPosition(transform, x, 0, 0);
    }

    public static void AddLocalPosition(this Transform transform, float x, float y, float z)
    {
        transform.localPosition += new Vector3(x, y, z);
    }
}
