/*
 * Void callback signature that passes a single string to each subscribed handler.
 */
namespace EnhancedScrollerDemos.CellEvents
{
    public delegate void CellButtonTextClickedDelegate(string value);
}
