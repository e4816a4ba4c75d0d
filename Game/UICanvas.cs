using UnityEngine;

/// <summary>
/// A screen shown and hidden by enabling its Canvas; the object itself stays active.
/// </summary>
public class UICanvas : MonoBehaviour
{
    public Canvas canvas;
    public bool isShow;

    protected virtual void Awake()
    {
        if (canvas == null)
        {
            canvas = GetComponent<Canvas>();
        }
    }

    public void Show()
    {
        Show(true);
    }

    public void Hide()
    {
        Show(false);
    }

    public virtual void Show(bool _isShown, bool isShowAnimation = false)
    {
        isShow = _isShown;
        canvas.enabled = _isShown;
        if (_isShown)
        {
            OnEnableCanvas();
        }
        else
        {
            OnDisableCanvas();
        }
    }

    public virtual void OnEnableCanvas()
    {
    }

    public virtual void OnDisableCanvas()
    {
    }
}
