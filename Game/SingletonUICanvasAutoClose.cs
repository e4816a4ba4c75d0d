using System;

/// <summary>
/// A singleton screen that Back closes: while shown, its OnBackAndroid action (Hide when unset)
/// is on top of GameManager's close stack.
/// </summary>
public class SingletonUICanvasAutoClose<T> : SingletonUICanvas<T> where T : UICanvas
{
    protected Action OnBackAndroid;

    private bool isOnStack;

    public override void OnEnableCanvas()
    {
        base.OnEnableCanvas();
        if (!isOnStack)
        {
            isOnStack = true;
            Singleton<GameManager>.Instance.m_objectCloseStack.Push(OnBackAndroid ?? Hide);
        }
    }

    public override void OnDisableCanvas()
    {
        base.OnDisableCanvas();
        if (isOnStack)
        {
            isOnStack = false;
            Singleton<GameManager>.Instance.PopStack();
        }
    }
}
