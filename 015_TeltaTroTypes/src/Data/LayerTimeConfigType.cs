/*
 * Ways time can be configured on a layer: none, row filter, visibility expression or WMS, each
 * with a Description.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    public enum LayerTimeConfigType
    {
        [Description("None")]
        None = 0,

        [Description("Row")]
        RowFilter = 1,

        [Description("Visibility")]
        VisibilityExpression = 2,

        [Description("Wms")]
        Wms = 3,
    }
}
