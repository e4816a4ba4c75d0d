using UnityEngine;

/// <summary>
/// Once the ship has taken info damage, it is unhurt for timeInvincible seconds and gets back the
/// HP that damage cost; then it rests timeDelay seconds.
/// </summary>
public class InfoPassiveSkill_Counterstrike_Invincible_HP : InfoPassiveSkill_Counterstrike_Delay
{
    private float damage_taking;
    private bool isInvincible;
    private float tmpTime;
    private float timeInvincible = 3f;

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
            ship.currentHp = Mathf.Min(ship.currentHp + damage_taking, ship.maxHp);
            ship.UpdateUIHp();
            damage_taking = 0;
            tmpTime = 0;
        }
    }

    public override void ActiveSkill()
    {
        if (isInvincible)
        {
            tmpTime += Time.deltaTime;
            if (tmpTime >= timeInvincible)
            {
                isInvincible = false;
                ship.parameterShip.isImperishable = false;
            }
            return;
        }
        base.ActiveSkill();
    }
}
