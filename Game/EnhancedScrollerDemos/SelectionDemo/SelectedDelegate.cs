/*
 * Void callback signature that hands its handlers one scroller cell view instance.
 */
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
}
