/// <summary>
/// Once the ship has taken info damage, it strikes back at every enemy in the level for twice its
/// damage; then it rests timeDelay seconds.
/// </summary>
public class InfoPassiveSkill_Counterstrike : InfoPassiveSkill_Counterstrike_Delay
{
    private float damage_taking;

    protected override void SetupSkill()
    {
        base.SetupSkill();
        damage_taking = 0;
        timeDelay = 3f;
    }

    public void GetDamage(float _damage_taking)
    {
        if (isDelay || info <= 0 || _damage_taking <= 0) return;
        damage_taking += _damage_taking;
        if (damage_taking >= info)
        {
            isDelay = true;
            damage_taking = 0;
            foreach (EnemyController enemy in Singleton<GameController>.Instance.listEnemy.ToArray())
            {
                enemy.CollisionBomb(ship.Damage * 2);
            }
        }
    }
}
