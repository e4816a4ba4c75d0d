using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A big enemy made of parts: it flies in straight, runs its guns while they stand, and its parts
/// take their own hits.
/// </summary>
public class BattleShip : EnemyMoveStraight
{
    public List<PartEnemy> listGuns = new List<PartEnemy>();
    protected int countGuns;

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        countGuns = listGuns.Count;
        for (int i = 0; i < countGuns; i++)
        {
            listGuns[i].InitPartEnemy(this);
        }
    }

    /// <summary>Each gun still standing aims and fires.</summary>
    protected override void Shoot()
    {
        for (int i = 0; i < countGuns; i++)
        {
            if (!listGuns[i].isDie)
            {
                listGuns[i].UpdateEnemy(Vector3.zero);
            }
        }
    }

    /// <summary>A gun has fallen: it leaves the guns still standing; a boss answers it in its own way.</summary>
    public override void UpdateListGun(PartEnemy gun)
    {
        listGuns.Remove(gun);
        countGuns = listGuns.Count;
    }

    protected override void Die()
    {
        for (int i = 0; i < countGuns; i++)
        {
            listGuns[i].isDie = true;
        }
        base.Die();
    }

    // Whether the ship's bullets can hit its body (col), and its guns with it.
    public void ActiveCollider(bool isActive, bool isActiveGuns = true)
    {
        if (col != null) col.enabled = isActive;
        if (!isActiveGuns) return;
        for (int i = 0; i < listGuns.Count; i++) listGuns[i].ActiveBoxCollider(isActive);
    }
}
