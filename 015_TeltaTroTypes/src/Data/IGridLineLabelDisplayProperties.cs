using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the Label Display Properties for a grid line TeltaTro Layer/>.
    /// </summary>
    [MapBasicExclude]
    public interface IGridLineLabelDisplayProperties : ILabelDisplayProperties
    {
        /// <summary>
        /// Gets or sets the distance in paper units of a vertical or horizontal grid line from the edge of the mapper.
        /// </summary>
        double MapEdgeOffset { get; set; }
        /// <summary>
        /// Gets or sets the label direction (reading north, inside, outside).
        /// </summary>
        LabelDirectionality LabelDirectionality { get; set; }
        /// <summary>
        /// Gets or sets the position of the horizontal labels for a grid line.
        /// </summary>
        GridLineLabelPosition HorizontalLabel { get; set; }
        /// <summary>
        /// Gets or sets the position of the vertical labels.
        /// </summary>
        GridLineLabelPosition VerticalLabel { get; set; }
    }
}
