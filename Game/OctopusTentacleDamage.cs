/*
 * When the player ship or the support ship enters the trigger, it takes one hit. The hit is
 * damagePerSecond times the ship's maxHp, read once at Start, and each entry applies it once.
 */
using UnityEngine;

public class OctopusTentacleDamage : MonoBehaviour
{
    [SerializeField][Range(0,1)] private float damagePerSecond;
    private float damage;

    private void Start()
    {
        damage = damagePerSecond * GameController.Instance.shipController.maxHp;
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
