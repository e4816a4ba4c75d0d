/// <summary>
/// A popup of the main menu, shown and hidden by its canvas; popups tick in Update.
/// </summary>
public class UIPopup : UICanvas
{
    protected virtual void Update()
    {
    }
}
