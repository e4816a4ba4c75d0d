/*
 * Lobby preview ship firing from a multi-wave bullet controller on a timer: InitInfor casts the
 * ship's controller, starts at one bullet and sets a 0.15 s interval, SetAoe records the count,
 * and each Shoot call decides from that count which waves fire.
 */
using UnityEngine;

public class ParrotAircraftLobby : ShipLobby
{
    private MultiBulletController multiBulletController;
    private int bulletnum;

    public override void InitInfor()
    {
        base.InitInfor();
        multiBulletController = (MultiBulletController)infoShip.baseBulletController;
        SetAoe(1);
        timeShot = 0.15f;
    }

    public override void SetAoe(int bulletNum)
    {
        base.SetAoe(bulletNum);
        bulletnum = bulletNum;
    }

    public override void Shoot()
    {
        // Time builds up across calls from the frame delta and resets to zero once it passes
        // timeShot, dropping any remainder; at 0.15 s and 60 fps a volley fires on every tenth
        // call (10 × 0.0167 ≈ 0.167).
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            tmpTimeShot = 0f;
            // Count to waves: 3 fires 0 and 2, 4 fires 1 and 2, 5 fires 0 to 2, 6 fires 1 to 4, 7
            // fires 0 to 4; any other count, including the starting 1, falls back to 0 and 2, so
            // counts 6 and 7 need at least five waves.
            switch (bulletnum)
            {
                case 3:
                    {
                        multiBulletController.listWave[0].Shot();
                        multiBulletController.listWave[2].Shot();
                        break;
                    }
                case 4:
                    {
                        multiBulletController.listWave[1].Shot();
                        multiBulletController.listWave[2].Shot();
                        break;
                    }
                case 5:
                    {
                        multiBulletController.listWave[0].Shot();
                        multiBulletController.listWave[1].Shot();
                        multiBulletController.listWave[2].Shot();
                        break;
                    }
                case 6:
                    {
                        multiBulletController.listWave[1].Shot();
                        multiBulletController.listWave[2].Shot();
                        multiBulletController.listWave[3].Shot();
                        multiBulletController.listWave[4].Shot();
                        break;
                    }
                case 7:
                    {
                        multiBulletController.listWave[0].Shot();
                        multiBulletController.listWave[1].Shot();
                        multiBulletController.listWave[2].Shot();
                        multiBulletController.listWave[3].Shot();
                        multiBulletController.listWave[4].Shot();
                        break;
                    }
                default:
                    {
                        multiBulletController.listWave[0].Shot();
                        multiBulletController.listWave[2].Shot();
                        break;
                    }
            }
        }


    }

}
