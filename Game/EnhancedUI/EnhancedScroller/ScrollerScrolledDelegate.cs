using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is for the Scroller Scrolled event.
    /// It sends a reference to the scroller,
    /// along with the normalized and actual scroll position.
    /// </summary>
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);
}
