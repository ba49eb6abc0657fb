/*
 * An application exception that keeps a table string, exposed read-only through Table.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidTableException : System.ApplicationException 
	{
		private string _table ;

		public InvalidTableException (string table) 
		{
			_table = table ;
		}

		public string Table
		{
			get
			{
				return _table ;
			}
		}
	}
}
