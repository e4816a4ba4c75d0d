/*
 * Reusable message dialog: Show fills the title and body text, and both buttons, plus the Android
 * back key when enabled, close it through Hide, which first runs any callback set by SetOnHide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Singleton("Popup/Popup")]
public class Popup : SingletonUICanvasAutoClose<Popup>
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text content;

    [SerializeField]
    private Button exitButton;

    [SerializeField]
    private Button confirmButton;

    /// <summary>
    /// Cleared in OnDisableCanvas, so SetOnHide must be called again for each showing.
    /// </summary>
    private Action _onHide;

    private bool enableBackAndroid = true;

    private void Awake()
    {
        base.Awake();
        Helper.AddListenerWithSound(this.exitButton, new Action(this.Hide));
        Helper.AddListenerWithSound(this.confirmButton, new Action(this.Hide));
        base.OnBackAndroid = delegate
        {
            if (this.enableBackAndroid)
            {
                this.Hide();
            }
        };
    }

    public void Show(string title, string content, bool enableBackAndroid = true)
    {
        this.title.text = title;
        this.content.text = content;
        Show(true, false);
        // Set on every call, so passing false lasts only until the next Show restores the default
        // true.
        this.enableBackAndroid = enableBackAndroid;
    }

    /// <summary>
    /// Declared with new, so a call through a base-class reference reaches the base Hide and skips
    /// _onHide.
    /// </summary>
    public new void Hide()
    {
        if (this._onHide != null)
        {
            this._onHide();
        }
        Show(false, false);
    }

    public override void OnDisableCanvas()
    {
        base.OnDisableCanvas();
        this._onHide = null;
    }

    public void SetOnHide(Action callback)
    {
        this._onHide = callback;
    }
}
