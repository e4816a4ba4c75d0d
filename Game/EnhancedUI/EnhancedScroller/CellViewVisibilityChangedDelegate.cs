namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is for the CellViewBecameVisible and 
    /// the CellViewWillBecomeInvisible events. It passes in
    /// a reference to the cell view as a parameter.
    /// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
}
