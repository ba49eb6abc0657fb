/*
 * An application exception holding the paper-unit string passed to its constructor, readable
 * through PaperUnit.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidPaperUnitException : System.ApplicationException 
	{
		private string _paperUnit ;

		public InvalidPaperUnitException (string paperUnit) 
		{
			_paperUnit = paperUnit ;
		}

		public string PaperUnit
		{
			get
			{
				return _paperUnit ;
			}
		}
	}
}
