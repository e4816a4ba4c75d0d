using UnityEngine;

/// <summary>
/// A wingman flying with the ship; each wingman's firing is its own subclass's.
/// </summary>
public class SEController : MonoBehaviour
{
    /// <summary>A volley each timeShot seconds.</summary>
    public virtual void Shoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            bulletController.Shoot();
            tmpTimeShot = 0;
        }
    }

    // The wingman's gun
    public BaseBulletController bulletController;
    public float timeShot = 0.5f;
    private float tmpTimeShot;

    private void Start()
    {
        InitInfor();
    }

    public virtual void InitInfor()
    {
        bulletController.InitBullet(this);
    }
}
