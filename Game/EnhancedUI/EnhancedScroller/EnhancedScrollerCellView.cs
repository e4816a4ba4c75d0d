using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	/// <summary>
	/// The EnhancedScroller will pool and reuse this cell view within the EnhancedScroller,
	/// so when coding requests for new cell views it won't instantiate more, but will reuse
	/// already created cell views.
	/// </summary>
	public class EnhancedScrollerCellView : MonoBehaviour
	{
		/// <summary>
		/// When setting up each cell for use on a prefab, the cellIdentifier
		/// is a string value that you give to identify different types of cells.
		/// This way, you can create different cell types and limit the scroller
		/// to only reuse the same type.
		/// </summary>
		public string cellIdentifier;

		/// <summary>
		/// The index that this cell occupies within the scroller.
		/// </summary>
		[System.NonSerialized]
		public int cellIndex;

        /// <summary>
        /// The index that this cell represents.  The dataIndex can represent
        /// a non-linear sequencing in how the cells are displayed.  This allows
        /// you to have special effects that rearrange the cells based on their
        /// dataIndex in the scroller.
        /// </summary>
        [System.NonSerialized]
        public int dataIndex;

        /// <summary>
        /// Because the cell views are pooled and reused, when they are
        /// activated they are hidden but still reside within the scroller.
        /// When this happens it's best to identify the cell as not active.
        /// </summary>
        [System.NonSerialized]
        public bool active;

		/// <summary>
		/// This is a virtual function that you override within your code.
		/// RefreshCellView is called when this cell is retrieved from the
		/// pooled cells to be reused with fresh data.  You should get the
		/// data for this cell from your various data structures, then set
		/// all the proper values within your UI cell.
		/// </summary>
		public virtual void RefreshCellView()
		{
		}
	}
} // namespace EnhancedUI.EnhancedScroller
