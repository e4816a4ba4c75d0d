/*
 * Base for a scene object that calls UpdateEvent each frame while isRunEvent is true and destroys
 * itself in EndEvent.
 */
using UnityEngine;

public class EventGame : MonoBehaviour
{
    protected bool isRunEvent;

    public virtual void StartEvent()
    {

    }
    private void Update()
    {
        if (isRunEvent)
        {
            UpdateEvent();
        }
    }
    protected virtual void UpdateEvent()
    {

    }

    protected virtual void EndEvent()
    {
        Destroy(gameObject);
    }
}
