using UnityEngine;

/// <summary>
/// Not a scratch: a hit has info percent chance to leave the ship with the HP it had before it.
/// </summary>
public class InfoPassiveSkill_Not_A_Scratch : BaseInfoPassiveSkill
{
    private float hpLast;

    private void LateUpdate()
    {
        hpLast = ship.currentHp;
    }

    public override void ActiveSkill()
    {
        if (info > 0 && Random.value * 100f < info)
        {
            ship.currentHp = Mathf.Max(ship.currentHp, hpLast);
            ship.UpdateUIHp();
        }
    }
}
