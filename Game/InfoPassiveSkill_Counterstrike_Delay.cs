using UnityEngine;

/// <summary>
/// A counterstrike that, once set off (isDelay), rests timeDelay seconds before it can be set off again.
/// </summary>
public class InfoPassiveSkill_Counterstrike_Delay : BaseInfoPassiveSkill
{
    protected bool isDelay;
    protected float timeDelay;
    private float tmpTimeDelay;

    protected override void SetupSkill()
    {
        base.SetupSkill();
        isDelay = false;
        tmpTimeDelay = 0;
    }

    public override void ActiveSkill()
    {
        base.ActiveSkill();
        if (isDelay)
        {
            tmpTimeDelay += Time.deltaTime;
            if (tmpTimeDelay >= timeDelay)
            {
                isDelay = false;
                tmpTimeDelay = 0;
            }
        }
    }
}
