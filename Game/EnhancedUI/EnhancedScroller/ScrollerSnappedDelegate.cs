namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is for the Snapped event.
    /// It returns a reference to the scroller, the
    /// snapped cell index, and the snapped data index.
    /// </summary>
    public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);
}
