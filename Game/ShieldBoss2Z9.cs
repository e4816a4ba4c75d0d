/*
 * Shield enemy tied to the zone-9 miniboss. ActiveShield sets its HP to hpRatio of the boss's max
 * HP and shows it. Each hit lowers HP, updates the bar and plays the attack animation. At zero HP
 * the shield hides itself and lowers the boss's shield count.
 */
using UnityEngine;

public class ShieldBoss2Z9 : EnemyController
{
    public bool isActive;

    public float hpRatio;

    [SerializeField]
    private Animator animator;

    private Miniboss2Zone9Controller boss;

    public void ActiveShield(Miniboss2Zone9Controller parent)
    {
        this.boss = parent;
        this.scaleHp = Vector3.one;
        this.isDie = false;
        // e.g. boss hpMax 1000 with hpRatio 0.2 gives a 200 HP shield.
        this.hp = parent.hpMax * this.hpRatio;
        this.hpMax = this.hp;
        // Bar reset to full and kept hidden until the first hit.
        if (this.progressHp != null && this.g_Hp != null)
        {
            this.progressHp.localScale = this.scaleHp;
            if (this.g_Hp.activeSelf)
            {
                this.g_Hp.SetActive(false);
            }
        }
        this.isActive = true;
        this.gameObject.SetActive(true);
    }

    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (this.hp <= 0f)
        {
            return;
        }
        // Follows the same DPS rule as the parts: a null source is logged and ignored, a known
        // source is ignored, and a new source takes the first free slot or still deals damage if
        // none is free.
        if (_isDamagePerSecond)
        {
            if (obj == null)
            {
                Debug.LogError("Bug DPS roi");
                return;
            }
            for (int i = 0; i < this.listOjbDPS.Length; i++)
            {
                if (obj.Equals(this.listOjbDPS[i]))
                {
                    return;
                }
            }
            for (int j = 0; j < this.listOjbDPS.Length; j++)
            {
                if (!this.isDamagePerSecond[j])
                {
                    this.listOjbDPS[j] = obj;
                    this.isDamagePerSecond[j] = true;
                    break;
                }
            }
        }
        this.hp -= atk;
        if (!this.g_Hp.activeSelf)
        {
            this.g_Hp.SetActive(true);
        }
        if (this.hp <= 0f)
        {
            this.Die();
        }
        else
        {
            // e.g. 50 HP left of 200 gives a bar at 0.25.
            this.scaleHp.x = this.hp / this.hpMax;
        }
        this.progressHp.localScale = this.scaleHp;
        this.animator.Play("Attack");
    }

    protected override void Die()
    {
        this.isDie = true;
        this.isActive = false;
        // Relies on ActiveShield having set boss first.
        this.boss.numberShield--;
        this.gameObject.SetActive(false);
    }
}
