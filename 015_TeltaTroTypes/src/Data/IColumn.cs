using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An interface for a column.
    /// </summary>
    [MapBasicExclude]
    public interface IColumn
    {
        /// <summary>
        /// Gets the name of the column as it is defined in the database.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the unique column id.
        /// </summary>
        short Num { get; }
        /// <summary>
        /// Gets the column type.
        /// </summary>
        ColumnType Type { get; }
        /// <summary>
        /// Gets the width of the column for character columns.
        /// </summary>
        int Width { get; }
        /// <summary>
        /// Gets the decimal places number of the column for decimal columns.
        /// </summary>
        short DecimalPlaces { get; }
        /// <summary>
        /// Returns True if the underlying table is indexed on this column.
        /// Returns False if this column is not indexed.
        /// </summary>
        bool Indexed { get; }
        /// <summary>
        /// Returns True if the this column is editable.
        /// Returns False otherwise.
        /// </summary>
        bool Editable { get; }

        /// <summary>
        /// Returns an ITable reference to the table that contains the column.
        /// </summary>
        ITable Table { get; }
    }
}
