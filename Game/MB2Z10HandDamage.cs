/*
 * A trigger hitbox that passes the damage set by Init to the HP method of the player ship or the
 * player support when either one enters it.
 */
using UnityEngine;

public class MB2Z10HandDamage : MonoBehaviour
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
            GameController.Instance.shipController.HP(damage);
        }
        else if (other.CompareTag("PlayerSupport"))
        {
            GameController.Instance.playerSupport.HP(damage);
        }
    }
}
