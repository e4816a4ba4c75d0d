using UnityEngine;

/// <summary>
/// The finger that steers the ship: direction is its move in the world since the last frame.
/// </summary>
public class PlayerInput : MonoBehaviour
{
    public Vector3 direction;
    private Vector3 lastPos;
    private bool isTouching;

    public void CheckUserInput()
    {
        direction = Vector3.zero;
        if (!Input.GetMouseButton(0))
        {
            isTouching = false;
            return;
        }
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        if (isTouching)
        {
            direction = pos - lastPos;
        }
        lastPos = pos;
        isTouching = true;
    }
}
