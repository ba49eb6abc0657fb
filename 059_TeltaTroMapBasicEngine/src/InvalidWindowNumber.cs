/*
 * An application exception that records an integer window number, exposed read-only through
 * WindowNumber.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidWindowNumber : System.ApplicationException 
	{
		private int _windowNumber ;

		public InvalidWindowNumber (int windowNumber) 
		{
			_windowNumber = windowNumber ;
		}

		public int WindowNumber
		{
			get
			{
				return _windowNumber ;
			}
		}
	}
}
