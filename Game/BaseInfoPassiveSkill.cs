using SkyForce;
using UnityEngine;

/// <summary>
/// A passive skill on a ship: Init gives it its ship and type, and its value (info) grows with its
/// level from the passive data: indexStart at level 1, indexBonus more each level after.
/// </summary>
public class BaseInfoPassiveSkill : MonoBehaviour
{
    public int levelPassiveSkill = 1;
    public float info;
    public TypeSkillPassive typeSkillPassive;
    protected ShipController ship;

    public void Init(ShipController _ship, TypeSkillPassive type)
    {
        ship = _ship;
        typeSkillPassive = type;
        SetupSkill();
    }

    protected virtual void SetupSkill()
    {
        info = 0;
        if (levelPassiveSkill > 0)
        {
            InfoPassiveSkill data = Singleton<GameManager>.Instance.GetInfoPassiveSkill(typeSkillPassive);
            info = data.indexStart + (levelPassiveSkill - 1) * data.indexBonus;
        }
    }

    public virtual void ActiveSkill()
    {
    }
}
