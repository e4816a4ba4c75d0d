using UnityEngine;

/// <summary>
/// A weapon mounted at the ship's side; each weapon's firing is its own subclass's.
/// </summary>
public class AEController : MonoBehaviour
{
    public virtual void Shoot()
    {
    }
}
