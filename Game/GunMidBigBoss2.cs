/*
 * Runs the boss's middle gun, which picks one of three attack patterns and blocks new attacks
 * until the running pattern ends. Each frame, UpdateEnemy calls Shoot when isCheckEnemyShoot
 * allows it. Shoot waits out timeShoot, rolls shootPercent, then RandomShoot starts a coroutine.
 * The coroutine clears isShoting and mirrors it to boss.isGunMidShooting when it ends. Shot3 also
 * raises boss.isGunMidShootingLaser, which GunRandomBoss2 reads to hold its fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunMidBigBoss2 : PartEnemy
{
    public List<GameObject> listLaserBoss;
    public float timeDelay;
    private MultiBulletController bullet;
    private BigBoss2 boss;
    /// <summary>
    /// True while a pattern coroutine runs, which stops the shot timer in Shoot.
    /// </summary>
    private bool isShoting;
    /// <summary>
    /// Makes the first pick at or below 72% HP the laser pattern.
    /// </summary>
    private bool isFisrtState2;

    public override void InitPartEnemy(EnemyController enemy)
    {
        base.InitPartEnemy(enemy);
        bullet = (MultiBulletController)bulletController;
        boss = (BigBoss2)enemy;
        isShoting = false;
        isFisrtState2 = true;
    }

    protected override void Shoot()
    {
        if (!isShoting)
        {
            // The timer only advances while idle, so each pattern's own duration comes on top of
            // timeShoot.
            tmpTimeShot += Time.deltaTime;
            if (tmpTimeShot > timeShoot)
            {
                tmpTimeShot = 0;
                if (Random.Range(0, 100) < shootPercent)
                {
                    RandomShoot();
                    isShoting = true;
                    boss.isGunMidShooting = isShoting;
                }
            }
        }
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        if (isCheckEnemyShoot())
        {
            Shoot();
        }
    }

    protected override void Die()
    {
        // Turns off the four laser objects so a laser that is firing does not outlive the gun.
        for (int i = 0; i < 4; i++)
        {
            listLaserBoss[i].SetActive(false);
        }
        base.Die();
    }

    private void RandomShoot()
    {
        int random = Random.Range(0, 100);
        // Above 72% HP the rolls 0–54 give Shot1 and 55–99 give Shot2. The return after this line
        // ends the method either way.
        if (boss.hp > boss.hpMax * 0.72f)
        {
            if (random < 55) StartCoroutine(Shot1());
            else StartCoroutine(Shot2()); return;
        }

        if (isFisrtState2)
        {
            isFisrtState2 = false;
            StartCoroutine(Shot3());
            return;
        }

        // At or below 72% HP the rolls 0–34 give the laser, 35–74 give Shot1 and 75–99 give Shot2.
        if (random < 35) StartCoroutine(Shot3());
        else
            if (random < 75) StartCoroutine(Shot1());
        else StartCoroutine(Shot2());
    }

    /// <summary>
    /// Fires wave 0, starts the animation 0.2s later, then fires wave 1 after timeDelay. The 3s
    /// wait lets the pattern play out before the gun is free.
    /// </summary>
    public IEnumerator Shot1()
    {
        bullet.listWave[0].Shot();
        yield return new WaitForSeconds(0.2f);
        boss.SetAnimShotGunMid1();
        yield return new WaitForSeconds(timeDelay);
        bullet.listWave[1].Shot();
        yield return new WaitForSeconds(3f);
        isShoting = false;
        boss.isGunMidShooting = isShoting;
    }

    public IEnumerator Shot2()
    {
        bullet.listWave[2].Shot();
        bullet.listWave[3].Shot();
        bullet.listWave[4].Shot();
        bullet.listWave[5].Shot();
        yield return new WaitForSeconds(1.5f);
        boss.SetAnimShotGunMid2();
        // The opening volley plus ten more makes eleven volleys of waves 2–5, 1.5s apart, about
        // 16.5s in all.
        for (int i = 0; i < 10; i++)
        {
            bullet.listWave[2].Shot();
            bullet.listWave[3].Shot();
            bullet.listWave[4].Shot();
            bullet.listWave[5].Shot();
            yield return new WaitForSeconds(1.5f);
        }
        isShoting = false;
        boss.isGunMidShooting = isShoting;
    }

    public IEnumerator Shot3()
    {
        // Set before the lasers turn on so GunRandomBoss2 stops firing for the whole 3s warm-up
        // and the 13s the lasers stay on.
        boss.isGunMidShootingLaser = true;
        for (int i = 0; i < 4; i++)
        {
            listLaserBoss[i].SetActive(true);
        }

        yield return new WaitForSeconds(3f);
        boss.SetAnimShotGunMid3();
        yield return new WaitForSeconds(13f);
        for (int i = 0; i < 4; i++)
        {
            listLaserBoss[i].SetActive(false);
        }
        isShoting = false;
        boss.isGunMidShooting = isShoting;
        boss.isGunMidShootingLaser = false;
    }
}
