/*
 * Keeps this object following a target at a fixed offset, either snapped or smoothed, with z held
 * at 0 and optionally copying the target's rotation.
 */
using UnityEngine;
using UnityEngine.UI;
public class FolowTarget : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public Transform newParent;
    public bool isRotationFolow;
    public bool isLefpPos;
    public float smoothSpeed = 0.12f;


    void Awake()
    {
        Vector3 worldPos = transform.position;
        if (newParent != null)
        {
            transform.parent = newParent;
            transform.position = worldPos;
        }
        // A set target replaces any inspector offset with the current gap, so the object starts
        // where it already is.
        if (target != null)
        {
            offset = transform.position - target.position;
        }
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }
        var desiredPosition = target.position + offset;
        if (!isLefpPos)
        {
            transform.position = new Vector3(desiredPosition.x, desiredPosition.y, 0);
        }
        else
        {
            // At 60 fps the factor is about 0.025, closing roughly 2.5% of the remaining gap each
            // frame.
            transform.position = Vector3.Lerp(transform.position, desiredPosition, 1.5f * Time.deltaTime);
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }

        if (isRotationFolow)
        {
            transform.rotation = target.transform.rotation;
        }
    }
}
