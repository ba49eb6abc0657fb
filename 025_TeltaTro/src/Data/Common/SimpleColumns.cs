using System;
using System.Collections;
using System.Collections.Generic;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// Intended as a base class, but may be use directly.
	/// </summary>
	public class SimpleColumns : IColumns, IEnumerable<IColumn>
	{
		List<IColumn> _columns;

		public SimpleColumns()
		{
			_columns = new List<IColumn>();
		}

		public int Count
		{
			get { return _columns.Count; }
		}

		/// <summary>
		/// The search is ordinal and ignores case. The first alias that matches wins, and -1 means
		/// there is no such column.
		/// </summary>
		public int GetOrdinal(string columnAlias)
		{
			var index = 0;
			foreach ( var column in _columns )
			{
				// compare (using ordinal comparison because IETS resources may not be initialized when this runs and CurrentCulture defaults to neutral)
				if ( string.Compare( column.Alias, columnAlias, StringComparison.OrdinalIgnoreCase ) == 0 )
					return index;
				index ++;
			}
			return -1;
		}

		public IColumn this[string columnAlias]
		{
			get
			{
				foreach ( var column in _columns )
					// compare (using ordinal comparison because IETS resources may not be initialized when this runs and CurrentCulture defaults to neutral)
					if ( string.Compare( column.Alias, columnAlias, StringComparison.OrdinalIgnoreCase ) == 0 )
						return column;
				// An alias that is not found throws, unlike GetOrdinal, which returns -1.
				throw new ArgumentException( "TeltaTro.Data.MissingColumn " + columnAlias );
			}
			set
			{
				var i = 0;
				foreach ( var column in _columns )
				{
					// The setter matches aliases exactly, case included. If there is no match, i
					// ends up equal to Count and the assignment throws
					// ArgumentOutOfRangeException.
					if ( column.Alias == columnAlias )
						break;
					i++;
				}
				_columns[i] = value;
			}
		}

		IColumn IColumns.this[string columnAlias]
		{
			get { return this[columnAlias]; }
		}

		public IColumn this[int index]
		{
			get { return _columns[index]; }
			set { _columns[index] = value; }
		}

		IColumn IColumns.this[int index]
		{
			get { return this[index]; }
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _columns.GetEnumerator();
		}

		IEnumerator<IColumn> IEnumerable<IColumn>.GetEnumerator()
		{
			return _columns.GetEnumerator();
		}

		/// <summary>
		/// A single null column is refused. The array overload below only checks the array, so null
		/// entries inside it are added as they are.
		/// </summary>
		public void Add(IColumn column)
		{
			if ( column == null )
				throw new ArgumentNullException("column");
			_columns.Add( column );
		}

		public void Add( IColumn[] columns )
		{
			if ( columns == null )
				throw new ArgumentNullException("columns");
			for ( var i = 0 ; i < columns.Length; i ++ )
				_columns.Add( columns[i] );
		}
	}
}
