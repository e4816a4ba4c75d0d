/*
 * Holds the damage given by Init and deals it each time a trigger collider enters, to the player's
 * ship or to player support as chosen by the other collider's tag.
 */
using UnityEngine;

public class MB2Z11ArmDamage : MonoBehaviour
{
    private float damage;

    public void Init(float dmg)
    {
        damage = dmg;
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
