/*
 * Lobby preview ship: InitInfor casts the ship's bullet controller to BulletController and starts
 * at one bullet, SetAoe writes each count straight into that controller's bullet, and Shoot hands
 * firing to the controller.
 */
using UnityEngine;

public class DragonflyAircraftLobby : ShipLobby
{
    BulletController bulletController;
    int bulletnum;

    public override void InitInfor()
    {
        base.InitInfor();
        bulletController = (BulletController)infoShip.baseBulletController;
        SetAoe(1);
    }

    public override void SetAoe(int bulletNum)
    {
        base.SetAoe(bulletNum);
        bulletnum = bulletNum;
        bulletController.bullet.m_bulletNum = bulletNum;
    }

    public override void Shoot()
    {
        bulletController.Shoot();
    }
    
}
