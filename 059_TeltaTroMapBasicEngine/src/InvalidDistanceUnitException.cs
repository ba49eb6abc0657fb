/*
 * An application exception holding the distance-unit string passed to its constructor, exposed
 * read-only through DistanceUnit.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidDistanceUnitException : System.ApplicationException 
	{
		private string _distanceUnit ;

		public InvalidDistanceUnitException (string distanceUnit) 
		{
			_distanceUnit = distanceUnit ;
		}

		public string DistanceUnit
		{
			get
			{
				return _distanceUnit ;
			}
		}
	}
}
