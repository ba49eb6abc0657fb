/*
 * An application exception that stores the area-unit string given at construction, for callers to
 * read back.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidAreaUnitException : System.ApplicationException 
	{
		private string _areaUnit ;
 
		public InvalidAreaUnitException (string areaUnit) 
		{
			_areaUnit = areaUnit ;
		}

		public string AreaUnit
		{
			get
			{
				return _areaUnit ;
			}
		}
	}
}
