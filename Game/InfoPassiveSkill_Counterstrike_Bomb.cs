using UnityEngine;

/// <summary>
/// Once the ship has taken info damage, a blast around it hits every enemy within distanceColision
/// for twice the ship's damage; then it rests timeDelay seconds.
/// </summary>
public class InfoPassiveSkill_Counterstrike_Bomb : InfoPassiveSkill_Counterstrike_Delay
{
    private float damage_taking;
    private float distanceColision = 7f;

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
                if (Vector3.Distance(transform.position, enemy.transform.position) <= distanceColision)
                {
                    enemy.CollisionBomb(ship.Damage * 2);
                }
            }
        }
    }
}
