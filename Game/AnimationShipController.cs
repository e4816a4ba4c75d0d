using UnityEngine;

/// <summary>
/// The ship's animation: idle until it starts attacking.
/// </summary>
public class AnimationShipController : MonoBehaviour
{
    public bool isAttack;

    public void Attack()
    {
        isAttack = true;
    }

    // The wings of a powered-up ship
    public bool isPow;

    public void PowOn()
    {
        isPow = true;
    }

    public void PowOff()
    {
        isPow = false;
    }
}
