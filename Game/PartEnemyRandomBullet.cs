/*
 * A gun part that picks one bullet wave at random when initialized and then fires only that wave,
 * on a timer with a shootPercent roll.
 */
using UnityEngine;

public class PartEnemyRandomBullet : PartEnemy
{
    int idBulletRandom;
    MultiBulletController multiBulletController;
    public override void InitPartEnemy(EnemyController enemy)
    {
        base.InitPartEnemy(enemy);

        // The cast throws if bulletController is not a MultiBulletController; the integer range
        // then picks an index from 0 to Count - 1.
        multiBulletController = (MultiBulletController)bulletController;
        idBulletRandom = UnityEngine.Random.Range(0, multiBulletController.listWave.Count);
    }

    protected override void Shoot()
    {
        tmpTimeShot += Time.deltaTime;

        if (tmpTimeShot > timeShoot)
        {
            tmpTimeShot = 0;

            if (UnityEngine.Random.Range(0, 100) < shootPercent)
            {
                if (animatorGun != null)
                {
                    animatorGun.SetTrigger(Helper.gun);
                }

                multiBulletController.listWave[idBulletRandom].Shot();
            }
        }
    }
}
