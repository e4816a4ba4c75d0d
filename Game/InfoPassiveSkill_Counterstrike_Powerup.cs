using UnityEngine;

/// <summary>
/// Once the ship has taken info damage, it is powered up (as by the Pow item) for timePow seconds;
/// then it rests timeDelay seconds.
/// </summary>
public class InfoPassiveSkill_Counterstrike_Powerup : InfoPassiveSkill_Counterstrike_Delay
{
    private float damage_taking;
    private bool isPowerup;
    private float tmpTime;
    private float timePow = 5f;

    protected override void SetupSkill()
    {
        base.SetupSkill();
        damage_taking = 0;
        isPowerup = false;
        timeDelay = 5f;
    }

    public void GetDamage(float _damage_taking)
    {
        if (isPowerup || isDelay || info <= 0 || _damage_taking <= 0) return;
        damage_taking += _damage_taking;
        if (damage_taking >= info)
        {
            isDelay = true;
            isPowerup = true;
            damage_taking = 0;
            tmpTime = 0;
            ship.parameterShip.isPow = true;
            ship.ActiveWing(true);
        }
    }

    public override void ActiveSkill()
    {
        if (!isPowerup)
        {
            base.ActiveSkill();
            return;
        }
        tmpTime += Time.deltaTime;
        if (tmpTime >= timePow)
        {
            isPowerup = false;
            ship.parameterShip.isPow = false;
            ship.ActiveWing(false);
        }
    }
}
