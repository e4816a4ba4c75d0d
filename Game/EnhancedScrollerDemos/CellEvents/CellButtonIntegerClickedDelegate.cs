/*
 * Void callback signature that passes a single int to each subscribed handler.
 */
namespace EnhancedScrollerDemos.CellEvents
{
    public delegate void CellButtonIntegerClickedDelegate(int value);
}
