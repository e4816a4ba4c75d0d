namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is fory the Scrolling changed event.
    /// It will return a reference to the scroller and
    /// a boolean value indicating true or false.
    /// </summary>
    public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);
}
