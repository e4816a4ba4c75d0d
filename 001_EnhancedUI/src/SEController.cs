using UnityEngine;

/// <summary>
/// A wingman flying with the ship; each wingman's firing is its own subclass's.
/// </summary>
public class SEController : MonoBehaviour
{
    public virtual void Shoot()
    {
    }
}
