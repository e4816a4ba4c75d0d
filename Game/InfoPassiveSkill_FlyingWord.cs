/*
 * Switches a passive skill on and off on a repeating timer. When levelPassiveSkill is above zero,
 * SetupSkill reads both phase lengths from GameManager's dataSkillPH90 and sets the skill damage
 * to info plus the ship's Damage. Each ActiveSkill call adds Time.deltaTime and flips
 * skillPassivePH90 between its off and on phases.
 */
using UnityEngine;

public class InfoPassiveSkill_FlyingWord : BaseInfoPassiveSkill
{
    #region ¡êÒÃÊèÇ¹¢Í§ Class

    public SkillPassivePH90 skillPassivePH90;

    private float timeActiveSkill;
    private float durationSkill;

    private bool isUsingSkillPassive;
    private float tmpTimeSkillPassive;

    #endregion

    #region Êè§¤èÒµèÒ§æ

    protected override void SetupSkill()
    {
        base.SetupSkill();

        isUsingSkillPassive = false;
        tmpTimeSkillPassive = 0f;

        // At level 0 the timings stay unset, and ActiveSkill does nothing.
        if (levelPassiveSkill > 0)
        {
            timeActiveSkill = Singleton<GameManager>.Instance.dataSkillPH90.timeActiveSkill;
            durationSkill = Singleton<GameManager>.Instance.dataSkillPH90.durationSkill;

            ship.dameSkillPassive = info + ship.Damage;

            skillPassivePH90.dame = info + ship.Damage;
        }
    }

    public override void ActiveSkill()
    {
        base.ActiveSkill();

        if (levelPassiveSkill > 0)
        {
            // One timer serves both phases and is reset at each switch. For example,
            // timeActiveSkill 5 and durationSkill 2 give 5 s off and then 2 s on, repeating.
            tmpTimeSkillPassive += Time.deltaTime;

            if (isUsingSkillPassive)
            {
                if (tmpTimeSkillPassive > durationSkill)
                {
                    skillPassivePH90.ActiveSkill(false);
                    isUsingSkillPassive = false;
                    tmpTimeSkillPassive = 0f;
                }
            }
            else
            {
                if (tmpTimeSkillPassive > timeActiveSkill)
                {
                    skillPassivePH90.ActiveSkill(true);
                    isUsingSkillPassive = true;
                    tmpTimeSkillPassive = 0f;
                }
            }
        }
    }

    #endregion
}
