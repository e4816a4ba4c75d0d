using UnityEngine;

/// <summary>
/// Once the ship has taken info damage, it is unhurt for timeInvincible seconds and a laser from it
/// hits the enemies straight ahead for twice its damage every half second; then it rests timeDelay
/// seconds.
/// </summary>
public class InfoPassiveSkill_Counterstrike_Invincible_Laser : InfoPassiveSkill_Counterstrike_Delay
{
    private float damage_taking;
    private bool isInvincible;
    private float tmpTime;
    private float tmpLaser;
    private float timeInvincible = 3f;
    private float widthLaser = 1f;

    protected override void SetupSkill()
    {
        base.SetupSkill();
        damage_taking = 0;
        isInvincible = false;
        timeDelay = 5f;
    }

    public void GetDamage(float _damage_taking)
    {
        if (isInvincible || isDelay || info <= 0 || _damage_taking <= 0) return;
        damage_taking += _damage_taking;
        if (damage_taking >= info)
        {
            isDelay = true;
            isInvincible = true;
            ship.parameterShip.isImperishable = true;
            damage_taking = 0;
            tmpTime = 0;
            tmpLaser = 0.5f;
        }
    }

    public override void ActiveSkill()
    {
        if (!isInvincible)
        {
            base.ActiveSkill();
            return;
        }
        tmpTime += Time.deltaTime;
        tmpLaser += Time.deltaTime;
        if (tmpLaser >= 0.5f)
        {
            tmpLaser = 0;
            foreach (EnemyController enemy in Singleton<GameController>.Instance.listEnemy.ToArray())
            {
                Vector3 pos = enemy.transform.position;
                if (pos.y > transform.position.y && Mathf.Abs(pos.x - transform.position.x) <= widthLaser)
                {
                    enemy.CollisionBomb(ship.Damage * 2);
                }
            }
        }
        if (tmpTime >= timeInvincible)
        {
            isInvincible = false;
            ship.parameterShip.isImperishable = false;
        }
    }
}
