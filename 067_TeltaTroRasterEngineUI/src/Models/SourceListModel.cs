/*
 * Holds the list of draggable items that ClassificationManager turns into one interval line each.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// Souce list model.
    /// </summary>
    public class SourceListModel
    {
        /// <summary>
        /// _dragableSourceList
        /// </summary>
        private IList<IDragableItem> _dragableSourceList;

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceListModel()
        {
            // Starts with an empty list; the setter stores the caller's list itself, including
            // null, so later changes to that list show here.
            _dragableSourceList = new List<IDragableItem>();
        }

        /// <summary>
        /// DragableSourceList
        /// </summary>
        public IList<IDragableItem> DragableSourceList
        {
            get
            {
                return _dragableSourceList;
            }

            set
            {
                _dragableSourceList = value;
            }
        }
    }
}
