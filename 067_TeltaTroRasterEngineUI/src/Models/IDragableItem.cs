using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// An entry of a class table that can be dragged between the source list and the groups of
    /// the reclassify tree.
    /// </summary>
    public interface IDragableItem
    {
        /// <summary>Name of the class.</summary>
        string ItemName { get; set; }

        /// <summary>Colour of the class.</summary>
        Color ColorValue { get; set; }

        /// <summary>Value of the class in the grid.</summary>
        object Class { get; set; }
    }
}
