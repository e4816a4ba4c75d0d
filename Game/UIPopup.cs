/// <summary>
/// A popup of the main menu, shown and hidden by its canvas; popups tick in Update. A shown popup
/// is on the close stack, so Back hides it, and leaves the stack when hidden.
/// </summary>
public class UIPopup : UICanvas
{
    protected virtual void Update()
    {
    }

    public override void Show(bool _isShown, bool isShowAnimation = false)
    {
        if (_isShown && !isShow)
        {
            Singleton<GameManager>.Instance.m_objectCloseStack.Push(Hide);
        }
        else if (!_isShown && isShow)
        {
            Singleton<GameManager>.Instance.PopStack();
        }
        base.Show(_isShown, isShowAnimation);
    }
}
