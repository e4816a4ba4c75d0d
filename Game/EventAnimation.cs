/*
 * Component with one public method that deactivates its own GameObject.
 */
using UnityEngine;

public class EventAnimation : MonoBehaviour
{
    public EventAnimation() { }

    public void DisableWarning()
    {
        gameObject.SetActive(false);
    }
}
