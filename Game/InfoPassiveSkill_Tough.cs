using UnityEngine;

/// <summary>
/// Toughness: after a hit, the ship is unhurt by further hits for info seconds.
/// </summary>
public class InfoPassiveSkill_Tough : BaseInfoPassiveSkill
{
    private float tmpTime;
    private bool isActive;

    public override void ActiveSkill()
    {
        if (info <= 0 || ship.parameterShip.isImperishable) return;
        isActive = true;
        tmpTime = 0;
        ship.parameterShip.isImperishable = true;
    }

    private void Update()
    {
        if (!isActive) return;
        tmpTime += Time.deltaTime;
        if (tmpTime >= info)
        {
            isActive = false;
            ship.parameterShip.isImperishable = false;
        }
    }
}
