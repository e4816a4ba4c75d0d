using UnityEngine;

/// <summary>
/// A ship shown in the hangar: fires its gun every timeShot seconds while shown and stays in place.
/// </summary>
public class ShipLobby : BaseShip
{
    public InfoShip infoShip;
    protected float timeShot;
    protected float tmpTimeShot;

    public override void InitInfor()
    {
        base.InitInfor();
        timeShot = infoShip.timeShot;
        tmpTimeShot = 0f;
        infoShip.baseBulletController.InitBullet(this, true);
    }

    /// <summary>
    /// The bullets of a volley; the ships whose gun takes a count set it.
    /// </summary>
    public virtual void SetAoe(int bulletNum)
    {
    }

    public override void Shoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            tmpTimeShot = 0f;
            infoShip.baseBulletController.Shoot();
        }
    }

    public override void Move(Vector3 direction)
    {
    }

    /// <summary>
    /// Removes the bullets still flying, as the showcase is hidden.
    /// </summary>
    public virtual void RemoveBullet()
    {
        foreach (var bullet in FindObjectsOfType<UbhBullet>())
        {
            Destroy(bullet.gameObject);
        }
    }
}
