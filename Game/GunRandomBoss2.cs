/// <summary>
/// Boss gun that fires through the base PartEnemy logic only when the boss is at or below 72% HP
/// and the middle gun's laser is not active.
/// </summary>
public class GunRandomBoss2 : PartEnemy
{
    private BigBoss2 boss;

    public override void InitPartEnemy(EnemyController enemy)
    {
        base.InitPartEnemy(enemy);
        boss = (BigBoss2)enemy;
    }

    protected override void Shoot()
    {
        if (boss.isGunMidShootingLaser)
        {
            return;
        }

        if (battleShipEnemy.hp <= battleShipEnemy.hpMax * 0.72f)
        {
            base.Shoot();
        }
    }
}
