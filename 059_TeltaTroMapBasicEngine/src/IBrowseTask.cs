using TeltaTro.Geometry;
using TeltaTro.Windows;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IBrowseTask Interface
    /// </summary>
    public interface IBrowseTask : IWindowTask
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
		/// Add a column to the browse window.
		/// </summary>
		/// <param name="alias">The alias of the column.</param>
		/// <param name="expression">The expression to use</param>
		void AddColumnExpression(string alias, string expression);
	}
}
