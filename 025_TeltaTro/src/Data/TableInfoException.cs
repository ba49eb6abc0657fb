using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// The exception raised for errors concerning a TableInfo.
	/// </summary>
	public class TableInfoException : ApplicationException
	{
		/// <summary>
		/// Null when the exception was built by a constructor that does not take a TableInfo.
		/// </summary>
		private TableInfo m_TableInfo;

		internal TableInfoException() { }

		internal TableInfoException(TableInfo tableInfo) { m_TableInfo = tableInfo; }

		internal TableInfoException(string message) : base(message) { }

		internal TableInfoException(string message, TableInfo tableInfo) : base(message) { m_TableInfo = tableInfo; }

		internal TableInfoException(string message, Exception inner) : base(message, inner) { }

		internal TableInfoException(string message, Exception inner, TableInfo tableInfo) : base(message, inner) { m_TableInfo = tableInfo; }

		/// <summary>
		/// The TableInfo the error concerns.
		/// </summary>
		public TableInfo TableInfo
		{
			get { return m_TableInfo; }
		}
	}
}
