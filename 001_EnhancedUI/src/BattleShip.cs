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

    /// <summary>A gun has fallen; a boss answers it in its own way.</summary>
    public virtual void UpdateListGun(PartEnemy gun)
    {
    }

    protected override void Die()
    {
        if (isDie) return;
        for (int i = 0; i < countGuns; i++)
        {
            listGuns[i].isDie = true;
        }
        base.Die();
    }

    // Jobs 13 and 14 (the Octopus and the Crab): whether the ship's bullets can hit the battleship
    // itself (its own colliders; its parts have theirs).
    public void ActiveCollider(bool isActive)
    {
        foreach (Collider2D collider in GetComponents<Collider2D>())
        {
            collider.enabled = isActive;
        }
    }
}
