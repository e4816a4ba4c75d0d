/*
 * Lobby display ship: InitInfor prepares the base ship and any assigned bullet controller, and
 * Shoot fires through that controller on a timer. Movement, effects and sound do nothing.
 */
using UnityEngine;

public class SELobby : BaseShip
{
    public BaseBulletController baseBulletController;
    protected float tmpTimeShot;
    [SerializeField]
    protected float timeShotCountdown = 1.0f;

    public override void ActiveFxShoot(bool isActive)
    {
    
    }

    public override void SoundShoot()
    {
    
    }

    public override void InitInfor()
    {
        base.InitInfor();

        if(baseBulletController != null)
        {
            baseBulletController.InitBullet(this, true);
        }
    }

    public override void Move(Vector3 direction)
    {
        
    }

    public override void Shoot()
    {
        // Example: at 0.3 s per frame, the fourth call reaches 1.2 and fires, then the timer
        // restarts from zero.
        tmpTimeShot += Time.deltaTime;

        if(tmpTimeShot > timeShotCountdown)
        {
            baseBulletController.Shoot();
            tmpTimeShot = 0.0f;
        }
    }

    public virtual void DisableBullet()
    {
    }
}
