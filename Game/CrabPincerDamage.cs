/*
 * Pincer hit trigger: when a Player or PlayerSupport collider enters, passes the damage from Init
 * to that one's HP.
 */
using SkyForce.Singleton;
using UnityEngine;

public class CrabPincerDamage : MonoBehaviour
{
    private float damage;

    public void Init(float damage)
    {
        this.damage = damage;
    }

    /// <summary>
    /// Colliders with any other tag are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameController.Instance.shipController.HP(damage);
        }
        else if (other.CompareTag("PlayerSupport"))
        {
            GameController.Instance.playerSupport.HP(damage);
        }
    }
}
