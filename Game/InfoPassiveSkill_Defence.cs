/*
 * Alternates a waiting phase and an active phase on one timer that ActiveSkill advances by the
 * frame time, setting the ship's isImperishable flag while active.
 */
using UnityEngine;

/// <summary>
/// Defence: every timeCountdown seconds the ship is unhurt for info seconds.
/// </summary>
public class InfoPassiveSkill_Defence : BaseInfoPassiveSkill
{
    public float timeCountdown = 10f;
    private float tmpTime;
    private bool isActive;

    public override void ActiveSkill()
    {
        // An info of zero or less turns the skill off entirely; the timer does not even advance.
        if (info <= 0) return;
        tmpTime += Time.deltaTime;
        // With timeCountdown 10 and info 3, the ship becomes imperishable at 10 s, loses it at 13
        // s and gains it again at 23 s, because tmpTime restarts at each switch.
        if (!isActive && tmpTime >= timeCountdown)
        {
            isActive = true;
            tmpTime = 0;
            ship.parameterShip.isImperishable = true;
        }
        else if (isActive && tmpTime >= info)
        {
            isActive = false;
            tmpTime = 0;
            ship.parameterShip.isImperishable = false;
        }
    }
}
