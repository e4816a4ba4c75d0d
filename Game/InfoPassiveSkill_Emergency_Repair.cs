/*
 * Heals a ship once when its health falls to a fifth of maximum or below. SetupSkill fixes the
 * threshold and the heal amount from the ship's maxHp, and each ActiveSkill call checks the ship's
 * health.
 */
using UnityEngine;

public class InfoPassiveSkill_Emergency_Repair : BaseInfoPassiveSkill
{
    #region ¡êÒÃÊèÇ¹¢Í§ Class

    private bool isActive;
    private float hpCheck;
    private float hpBonus;

    #endregion

    #region Êè§¤èÒµèÒ§æ

    protected override void SetupSkill()
    {
        base.SetupSkill();

        isActive = false;
        hpCheck = 0.2f * ship.maxHp;

        // info is a percentage of maxHp; for example, info 30 with maxHp 500 gives 150 HP.
        hpBonus = (info * ship.maxHp) / 100f;
    }

    public override void ActiveSkill()
    {
        base.ActiveSkill();

        // isActive is reset only in SetupSkill, so the heal fires at most once per setup.
        if (!isActive)
        {
            // A ship already at zero or below is skipped.
            if (ship.currentHp <= hpCheck && ship.currentHp > 0)
            {
                isActive = true;
                ship.currentHp += hpBonus;

                if (ship.currentHp > ship.maxHp)
                {
                    ship.currentHp = ship.maxHp;
                }

                ship.UpdateUIHp();
            }
        }
    }

    #endregion
}
