/*
 * Deals the damage set by Init on each trigger entry, to the ship for a Player-tagged collider or
 * to the player support for a PlayerSupport-tagged one.
 */
using DG.Tweening;
using UnityEngine;

public class OctopusLaserDamage : MonoBehaviour
{
    float damage;

    public void Init(float damage)
    {
        this.damage = damage;
    }

    private void OnTriggerEnter2D(Collider2D other)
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
