/*
 * Laser hit trigger: passes the damage set by Init to the ship's or support's HP when their
 * collider enters.
 */
using SkyForce.Singleton;
using UnityEngine;

public class CrabLaserDamage : MonoBehaviour
{
    private float damage;

    public void Init (float damage)
    {
        this.damage = damage;
    }

    /// <summary>
    /// Only entry counts; staying inside the beam calls nothing here.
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
