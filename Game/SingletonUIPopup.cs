/// <summary>
/// A popup that exists once, found or made as SingletonUICanvas does.
/// </summary>
public class SingletonUIPopup<T> : SingletonUICanvasAutoClose<T> where T : UICanvas
{
}
