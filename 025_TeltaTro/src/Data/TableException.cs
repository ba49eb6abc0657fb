using System;

namespace TeltaTro.Data
{
	/// <summary>
	///  Retained for backwards compatability (and for internal cleanliness).
	/// Most errors are reported by the CoreEngine through its own exceptions.  
	/// Please change any code to catch the CoreEngineException which can be found in the 
	/// TeltaTro.Engine namespace -- it exposes additional information about the exception.
	/// </summary>
	public class TableException : ApplicationException
	{
		/// <summary>
		/// Stays null unless one of the constructors that take a Table is used, so Table can return
		/// null.
		/// </summary>
		Table _table = null;
		/// <summary>
		/// constructor with no parameters
		/// </summary>
		internal TableException() : base()
		{
		}
		/// <summary>
		/// constructor with parameters supplied for exception
		/// </summary>
		/// <param name="table"></param>
		internal TableException(Table table) : base()
		{
			// The table is stored as given. A null argument gives the same result as the
			// constructor without a table.
			_table = table;
		}
		/// <summary>
		/// constructor with message supplied
		/// </summary>
		/// <param name="message"></param>
		internal TableException(string message) : base( message )
		{
		}
		/// <summary>
		/// constructor with message and table supplied
		/// </summary>
		/// <param name="message"></param>
		/// <param name="table"></param>
		internal TableException(string message, Table table) : base( message )
		{
			_table = table;
		}
		/// <summary>
		/// constructor with message and inner exception supplied
		/// </summary>
		/// <param name="message"></param>
		/// <param name="inner"></param>
		internal TableException(string message, Exception inner) : base( message, inner )
		{
		}
		/// <summary>
		/// constructor with message, inner exception and table supplied
		/// </summary>
		/// <param name="message"></param>
		/// <param name="inner"></param>
		/// <param name="table"></param>
		internal TableException(string message, Exception inner, Table table) : base( message, inner )
		{
			_table = table;
		}

		/// <summary>
		/// Property representing the Table associated with the error.
		/// </summary>
		public Table Table
		{
			// Read-only, so the table can only be set when the exception is constructed.
			get
			{
				return _table;
			}
		}
	}
}
