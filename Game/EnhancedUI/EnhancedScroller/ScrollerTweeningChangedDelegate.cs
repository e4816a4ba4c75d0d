namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is for the Tweening changed event.
    /// It will return a reference to the scroller and
    /// a boolean value indicating true or false.
    /// </summary>
    public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);
}
