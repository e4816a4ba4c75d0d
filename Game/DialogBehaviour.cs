/*
 * One shared popup serves every confirm or single-button message. ShowDialog fills the texts,
 * stores the two callbacks and shows the popup. The listeners wired once in Awake send each button
 * through Close, which hides the popup and then runs the stored callback. The callbacks live in
 * fields, so calling ShowDialog while a dialog is open replaces that dialog's callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The yes/no dialog: a title and a message by type, two buttons with their texts and callbacks.
/// Either button closes it first.
/// </summary>
[Singleton("Popup/DialogBehaviour")]
public class DialogBehaviour : SingletonUIPopup<DialogBehaviour>
{
    [SerializeField] private Text txtTitle;
    [SerializeField] private Text txtContent;
    [SerializeField] private Button btnYes;
    [SerializeField] private Button btnNo;
    [SerializeField] private Text txtYes;
    [SerializeField] private Text txtNo;

    private Action onYes;
    private Action onNo;

    public override void Awake()
    {
        base.Awake();
        // The lambdas read onYes and onNo when clicked, not when wired, so they always run
        // whatever the latest ShowDialog stored.
        Helper.AddListenerWithSound(btnYes, () => Close(onYes));
        Helper.AddListenerWithSound(btnNo, () => Close(onNo));
    }

    public void ShowDialog(TypeTitlePopup title, TypeContentPopup content, Action yes, Action no,
        string textYes, string textNo, TypeButtonPopup typeYes, TypeButtonPopup typeNo)
    {
        // The localization keys are the prefix plus the enum name; for example,
        // TypeTitlePopup.Warning looks up "title_Warning".
        txtTitle.text = Localization.Get("title_" + title);
        txtContent.text = Localization.Get("content_" + content);
        txtYes.text = textYes;
        txtNo.text = textNo;
        onYes = yes;
        onNo = no;
        Show(true);
    }

    /// <summary>
    /// A message with one button; closing the no-network message (id 99) raises
    /// EventCloseNoEnternet.
    /// </summary>
    public void ShowDialog(TypeTitlePopup title, TypeContentPopup content, TypeButtonPopup typeButton, int id)
    {
        ShowDialog(title, content, () =>
        {
            if (id == 99)
            {
                EventManager.Instance.Raise(new EventCloseNoEnternet());
            }
        }, null, Localization.Get("btn_ok"), "", typeButton, typeButton);
        // Hidden after the inner call has shown the popup, so only the ok button is left visible;
        // the empty no text and the null no callback are never reached.
        btnNo.gameObject.SetActive(false);
    }

    public void ShowDialogExit()
    {
        // Yes quits the application; no only closes the popup, because its callback is null.
        ShowDialog(TypeTitlePopup.Warning, TypeContentPopup.Exit, Application.Quit, null,
            Localization.Get("btn_yes"), Localization.Get("btn_no"), TypeButtonPopup.Red, TypeButtonPopup.Blue);
    }

    /// <summary>
    /// The popup is hidden before the callback runs, so a callback that opens this same dialog
    /// again leaves it shown rather than closed.
    /// </summary>
    private void Close(Action action)
    {
        Show(false);
        if (action != null)
        {
            action();
        }
    }
}
