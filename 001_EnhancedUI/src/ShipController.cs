using UnityEngine;

/// <summary>
/// The player's ship in a level: its HP, its move within the screen and its side units. Each
/// ship's firing is its own subclass's.
/// </summary>
public class ShipController : MonoBehaviour
{
    public float maxHp = 100;
    public float currentHp;
    public ShipData shipData;
    public AEController aeLeftController;
    public AEController aeRightController;
    public SEController seController;

    public bool isDie;

    /// <summary>Back in play with the given part of its HP.</summary>
    public void Reset(float percent)
    {
        currentHp = maxHp * percent;
        isDie = false;
        gameObject.SetActive(true);
    }

    /// <summary>Moves by the finger's move, kept inside the screen's sides.</summary>
    public void Move(Vector3 direction)
    {
        GameManager gameManager = Singleton<GameManager>.Instance;
        Vector3 pos = transform.position + (Time.time < timeAffectSpecialEnd ? direction * speedAffectSpecial : direction);
        pos.x = Mathf.Clamp(pos.x, gameManager.tranSideLeft.position.x, gameManager.tranSideRight.position.x);
        pos.y = Mathf.Clamp(pos.y, gameManager.tranSideBottom.position.y, gameManager.tranSideTop.position.y);
        pos.z = 0;
        transform.position = pos;
    }

    public virtual void Shoot()
    {
    }

    /// <summary>Eases toward the start point by step of the distance each call.</summary>
    public void PrepareStartGame(Vector3 positionStart, float step)
    {
        transform.position = Vector3.Lerp(transform.position, positionStart, step);
    }

    /// <summary>Hits lower HP unless the revive shield is up; at 0 the ship goes down.</summary>
    public void HP(float damage)
    {
        if (isDie || shipData.isShieldRivive) return;
        currentHp -= damage;
        EventManager.Instance.Raise(new EventUpdateHp(Mathf.Max(currentHp, 0) / maxHp));
        if (currentHp <= 0)
        {
            isDie = true;
            gameObject.SetActive(false);
            Singleton<GameController>.Instance.ShipDie();
        }
    }

    // Job 12 (enemies): the enemies' bullets and rockets hit the ship this way.
    public void HP(float damage, bool isDamagePerSecond, object obj = null)
    {
        HP(damage);
    }

    // Job 8 (guild war): the ship's skin; 0 is the plain ship, above 0 an owned skin
    public int idSkin;

    // Job 13 (the Octopus): the ink the ship flies through slows its moves for a while.
    public float speedAffectSpecial = 0.5f;
    private float timeAffectSpecialEnd;

    public void SetAffectSpecial(float time)
    {
        timeAffectSpecialEnd = Time.time + time;
    }
}
