using UnityEngine;

/// <summary>
/// A ship that fires and moves: the player's ships, wingmen and their hangar showcases.
/// </summary>
public abstract class BaseShip : MonoBehaviour
{
    public virtual void InitInfor()
    {
    }

    public abstract void Shoot();

    public abstract void Move(Vector3 direction);

    public virtual void ActiveFxShoot(bool isActive)
    {
    }

    public virtual void SoundShoot()
    {
    }
}
