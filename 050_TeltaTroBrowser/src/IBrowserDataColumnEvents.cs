using System;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Defines event data when one or more columns have been inserted into the collection.
	/// </summary>
	public class BrowserDataColumnsInsertedEventArgs : EventArgs 
	{
		private IBrowserDataColumn _column = null;
		/// <summary>
		/// Minus one marks an index that was never set.
		/// </summary>
		private int _index = -1;

        /// <summary>
        /// Creates a new instance of the event data when one or more columns are inserted.
        /// </summary>
        /// <param name="index">The index of the first column inserted.</param>
        /// <param name="column">The newly inserted column.</param>
		public BrowserDataColumnsInsertedEventArgs(int index, IBrowserDataColumn column)
        {
            _index = index;
            _column = column;
        }

        /// <summary>
        /// The index within the collection of the first column that was inserted.
        /// </summary>
        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// The column that was inserted.
        /// </summary>
        public IBrowserDataColumn Column
        {
            get { return _column; }
        }
	}
    
    /// <summary>
    /// Defines event data when a column has been set.
    /// </summary>
	public class BrowserDataColumnsSetEventArgs : EventArgs
	{
		private IBrowserDataColumn _oldColumn = null;
		private IBrowserDataColumn _newColumn = null;
		/// <summary>
		/// Minus one marks an index that was never set.
		/// </summary>
		private int _index = -1;

        /// <summary>
        /// Creates a new instance of the event data when an existing column is set to a 
        /// different column.
        /// </summary>
        /// <param name="index">The index of the replaced column.</param>
        /// <param name="oldColumn">The old column that was set.</param>
		public BrowserDataColumnsSetEventArgs(int index, IBrowserDataColumn oldColumn, IBrowserDataColumn newColumn)
		{
            _index = index;
            _oldColumn = oldColumn;
            _newColumn = newColumn;
        }

        /// <summary>
        /// The index within the collection of the replaced column.
        /// </summary>
        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// The old column that was set.
        /// </summary>
        public IBrowserDataColumn OldColumn
        {
            get { return _oldColumn; }
        }

        /// <summary>
        /// The new value.
        /// </summary>
        public IBrowserDataColumn NewColumn
        {
            get { return _newColumn; }
        }
	}
}
