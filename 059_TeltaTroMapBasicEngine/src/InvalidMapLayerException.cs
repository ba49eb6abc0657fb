/*
 * An application exception that keeps a layer name string, readable through Name.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidMapLayerException : System.ApplicationException 
	{
		private string _name ;

		public InvalidMapLayerException (string name) 
		{
			_name = name ;
		}

		public string Name
		{
			get
			{
				return _name ;
			}
		}
	}
}
