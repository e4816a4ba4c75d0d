using UnityEngine;

/// <summary>
/// The ship's look in a level: its animation and the revive shield.
/// </summary>
public class ShipData : MonoBehaviour
{
    public AnimationShipController animationShipController;
    public GameObject shieldRivive;
    public float timeShieldRivive = 5f;
    public bool isShieldRivive;

    /// <summary>While set, hits do the ship no harm.</summary>
    public void SetShieldWhenRivive(bool isActive)
    {
        isShieldRivive = isActive;
    }

    /// <summary>Shows the revive shield; it drops after timeShieldRivive seconds.</summary>
    public void ActiveShieldRivive(bool isActive)
    {
        shieldRivive.SetActive(isActive);
        CancelInvoke("EndShieldRivive");
        if (isActive)
        {
            Invoke("EndShieldRivive", timeShieldRivive);
        }
    }

    private void EndShieldRivive()
    {
        SetShieldWhenRivive(false);
        shieldRivive.SetActive(false);
    }

    public void SetAnimationStartShoot()
    {
        animationShipController.Attack();
    }

    /// <summary>The ship's body, where the lasers look for it.</summary>
    public Transform transformShip { get { return transform; } }

    // Its gun
    public BaseBulletController bulletController;
}
