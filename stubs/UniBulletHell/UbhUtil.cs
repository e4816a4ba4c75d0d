// Stand-in for Uni Bullet Hell (UbhUtil): the move axis, waiting on engine time, the angle from one
// transform to another and the transform of a tag.
using System.Collections;
using UnityEngine;

public static class UbhUtil
{
    public enum AXIS
    {
        X_AND_Y,
        X_AND_Z
    }

    public static IEnumerator WaitForSeconds(float waitTime)
    {
        float elapsed = 0f;
        while (elapsed < waitTime)
        {
            yield return null;
            elapsed += Time.deltaTime;
        }
    }

    /// <summary>The angle in degrees (0 is right, 90 up) from one transform to the other.</summary>
    public static float GetAngleFromTwoPosition(Transform fromTrans, Transform toTrans, AXIS axisMove)
    {
        Vector3 d = toTrans.position - fromTrans.position;
        float y = axisMove == AXIS.X_AND_Z ? d.z : d.y;
        return Mathf.Atan2(y, d.x) * Mathf.Rad2Deg;
    }

    public static Transform GetTransformFromTagName(string tagName)
    {
        GameObject go = GameObject.FindWithTag(tagName);
        return go != null ? go.transform : null;
    }
}
