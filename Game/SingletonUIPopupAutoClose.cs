/// <summary>
/// A popup that exists once and that Back closes, found or made as SingletonUICanvas does.
/// </summary>
public class SingletonUIPopupAutoClose<T> : SingletonUIPopup<T> where T : UICanvas
{
}
