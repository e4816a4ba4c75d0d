/*
 * Runs a player skill bullet in two phases. First it slows from its launch speed by 2 per frame
 * until it reaches speedReal, then it homes on an enemy collider. The target comes from InitFollow
 * or, while none is held, from a radius-17 circle search on the EnemySky and EnemyWater layers
 * every timeFindEnemy seconds. Homing turns the bullet toward the target's position with its
 * collider offset and sets the Rigidbody2D velocity. If the target goes inactive, loses its
 * enabled collider or is unmarked, the bullet drops it and searches again.
 */
using SkyForce;
using UnityEngine;

public class BulletSkillShipDragonfly : ShipBullet
{
    private GameObject target;
    private Vector3 targetVitual = Vector3.zero;
    private Vector3 posOffset = Vector3.zero;
    private Collider2D col;
    private bool isTarget;
    private Rigidbody2D body;
    private Quaternion newRotation;
    private bool isStart;
    /// <summary>
    /// Seconds between target searches. GetTarget adds Time.deltaTime and searches once this is
    /// passed.
    /// </summary>
    private float timeFindEnemy = 0.1f;
    private float tmpTime;
    private float speedReal;

    public void InitFollow(Vector3 pos, Collider2D _target)
    {
        isStart = false;
        if (body == null)
        {
            body = GetComponent<Rigidbody2D>();
        }
        if (_target != null && _target.enabled)
        {
            col = _target;
            posOffset.x = col.offset.x;
            posOffset.y = col.offset.y;
            target = _target.gameObject;
            // A target whose position Helper.isCheckEnemyTarget rejects is dropped, leaving the
            // bullet to find one later.
            if (!Helper.isCheckEnemyTarget(target.transform.position))
            {
                target = null;
                isTarget = false;
            }
            else
            {
                isTarget = true;
            }
        }
        else
        {
            target = null;
            isTarget = false;
        }
        tmpTime = 0;
    }

    public void SetSpeedReal(float _speedReal)
    {
        this.speedReal = _speedReal;
    }

    private void FindTarget()
    {
        if (target == null)
        {
            // OverlapCircle returns a single collider in range, not necessarily the nearest one.
            col = Physics2D.OverlapCircle(transform.position, 17, LayerMask.GetMask("EnemySky", "EnemyWater"));
            if (col != null)
            {
                target = col.gameObject;
                posOffset.x = col.offset.x;
                posOffset.y = col.offset.y;
                if (!Helper.isCheckEnemyTarget(target.transform.position))
                {
                    target = null;
                    isTarget = false;
                }
                else
                {
                    isTarget = true;
                }
            }
        }
    }

    private void GetTarget()
    {
        tmpTime += Time.deltaTime;
        if (tmpTime > timeFindEnemy)
        {
            tmpTime = 0;
            FindTarget();
        }
    }
    public void InitDamage (int percent)
    {
        // Scales atk by a percentage; for example, atk 40 with percent 150 gives 60. Each call
        // compounds on the current atk.
        atk = atk * percent / 100f;
    }

    public override void UpdateMove()
    {
        if (isStart)
        {
            if (target == null)
            {
                base.UpdateMove();
                GetTarget();
            }
            else if (target.activeInHierarchy && col.enabled && isTarget)
            {                
                // As in the rocket, the look vector runs from the aim point to the bullet, and
                // only the z turn is kept.
                newRotation = Quaternion.LookRotation(transform.position - target.transform.position - posOffset, Vector3.forward);
                newRotation.x = 0.0f;
                newRotation.y = 0.0f;
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.15f);
                body.velocity = transform.up* speedReal;                
            }
            else
            {
                isTarget = false;
                target = null;
            }
        }
        else
        {
            base.UpdateMove();
            // This slowdown counts frames, not time. For example, m_speed 20 and speedReal 10
            // reach homing after 5 frames, with m_speed then clamped to speedReal.
            m_speed -= 2;
            if (m_speed <= speedReal)
            {
                isStart = true;
                m_speed = speedReal;
            }
        }
    }

    public override void ShowExploision()
    {
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(posExploision, TypeEffectExploision.EffectE_xploision_Enemy_Sky1);
    }
}
