/*
 * Plain property bags for list entries: a name, an id, a colour, two untyped data slots and a
 * Class value that ClassificationManager parses as a number. ColorValue and the four byte channels
 * are separate properties with nothing keeping them in step. The group subclass adds a list of
 * child items.
 */
using System.Windows.Media;
using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.ViewModels;
namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// Source list Drag able item
    /// </summary>
    public class DragableItem : IDragableItem
    {
        /// <inheritdoc />
        public string ItemName { get; set; }

        /// <inheritdoc />
        public string ItemId { get; set; }

        /// <inheritdoc />
        public Color ColorValue { get; set; }

        /// <inheritdoc />
        public object ItemData1 { get; set; }

        /// <inheritdoc />
        public object ItemData2 { get; set; }

        /// <inheritdoc />
        public object Class { get; set; }

        /// <inheritdoc />
        public byte RedColor { get; set; }

        /// <inheritdoc />
        public byte GreenColor { get; set; }

        /// <inheritdoc />
        public byte BlueColor { get; set; }

        /// <inheritdoc />
        public byte AlphaColor { get; set; }
    }

    /// <inheritdoc />
    public class DragableGroupItem : DragableItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DragableGroupItem()
        {
            // The child list starts empty, so callers can add to it without a null check.
            DragableItemsList = new List<IDragableItem>();
        }

        /// <inheritdoc />
        public IList<IDragableItem> DragableItemsList { get; set; }
    }
}
