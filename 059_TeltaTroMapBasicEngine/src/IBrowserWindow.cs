using TeltaTro.Geometry;
using TeltaTro.Windows;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IBrowserWindow Interface
    /// </summary>
    public interface IBrowserWindow 
    {
        /// <summary>
        /// Sets the row number for default record.
        /// </summary>
        int Row { set; }

        /// <summary>
        /// Sets the column number for default column.
        /// </summary>
        int Column { set; }

        /// <summary>
        /// Sets the grid visibility for browser window
        /// </summary>
        bool Grid { set; }
    }
}
