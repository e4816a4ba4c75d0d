/*
 * Lobby preview ship driving an inspector-assigned lightning controller: InitInfor starts at one
 * bullet, SetAoe forwards each count to the controller, Shoot triggers its shot, and RemoveBullet
 * hides all its bullets after the base removal.
 */
using UnityEngine;

public class ThunderAircraftLobby : ShipLobby
{
    public BulletLightningController bulletController;
    private int bulletnum;
    public override void InitInfor()
    {
        base.InitInfor();
        SetAoe(1);
    }

    public override void SetAoe(int bulletNum)
    {
        base.SetAoe(bulletNum);
        bulletnum = bulletNum;
        bulletController.SetAOE(bulletnum);
    }

    public override void Shoot()
    {
        bulletController.Shot();
    }

    public override void RemoveBullet()
    {
        base.RemoveBullet();
        bulletController.HideAll();
    }
}
