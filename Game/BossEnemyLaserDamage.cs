/*
 * Trigger that deals the damage value set by Init to the player ship or the support ship when
 * either enters it; damage is applied once per entry, not per frame.
 */
using UnityEngine;

public class BossEnemyLaserDamage : MonoBehaviour
{
    private float damage;
    public void Init(float damage)
    {
        this.damage = damage;
    }
    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.HP(damage, false);
        }
        else if (other.CompareTag("PlayerSupport"))
        {
            Singleton<GameController>.Instance.playerSupport.HP(damage, false);
        }
    }
}
