using System;
using System.Collections;
using System.Collections.Generic;
using TeltaTro.Engine;

namespace TeltaTro.Data.Common
{
	public class ColumnCollection<TColumn>: IColumns, IEnumerable, IEnumerable<TColumn> where TColumn:IColumn
	{
#region IColumns

		/// <summary>
		/// Adds the specified column to the table.
		/// </summary>
		/// <param name="column">Column to be added</param>
		public void AddColumn( TColumn column )
		{
			// Aliases must be unique; a duplicate throws before either store is changed, so the
			// list and dictionary stay in step.
			if( _columnNames.ContainsKey( column.Alias ) )
				throw new ArgumentException( Resources.ResourceManager.GetString( "DuplicateColumnName", column.Alias ) );
			// The list keeps insertion order for index access, and the dictionary gives lookup by
			// alias.
			_columns.Add( column );
			_columnNames.Add( column.Alias, column );
		}

		/// <summary>
		/// Gets the number of columns in the table.
		/// </summary>
		public int Count { get { return _columns.Count; } }

		/// <summary>
		/// Gets the specified column.
		/// </summary>
		public TColumn this[int index] { get { return _columns[index]; } }
		IColumn IColumns.this[int index] { get { return _columns[index];  } }

		/// <summary>
		/// Gets the column with the specified name. 
		/// </summary>
		public TColumn this[string columnAlias]
		{
			get
			{
				// An unknown alias is rethrown as an ArgumentException with a localized message.
				try
				{
					return _columnNames[columnAlias];
				}
				catch( KeyNotFoundException )
				{
					throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Data.MissingColumn", columnAlias ) );
				}
			}
		}
		IColumn IColumns.this[string columnAlias] { get { return this[columnAlias]; } }

		/// <summary>
		/// Indicates whether the table contains a column with the specified name.
		/// </summary>
		/// <param name="columnAlias">Name of the column for which to test for membership in the collection</param>
		/// <returns><see langword="true"/> if the table contains a column with the given name; otherwise, <see langword="false"/>.</returns>
		public bool Contains( string columnAlias ) { return _columnNames.ContainsKey( columnAlias ); }

		/// <summary>
		/// Retrieves the name for a given column index.
		/// </summary>
		/// <param name="columnAlias">Name of a column whose index will be found</param>
		/// <returns>The ordinal index of the specified column name.</returns>
		public int GetOrdinal( string columnAlias ) { return _columns.IndexOf( _columnNames[columnAlias] ); }
#endregion

#region Query the Collection
		/// <summary>
		/// Gets an enumerator for use in using 'foreach' constructs.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator GetEnumerator() { return _columns.GetEnumerator(); }
		IEnumerator<TColumn> IEnumerable<TColumn>.GetEnumerator() { return _columns.GetEnumerator(); }
#endregion

		private List<TColumn> _columns = new List<TColumn>();
		private Dictionary<string, TColumn> _columnNames = new Dictionary<string, TColumn >();
	}
}
