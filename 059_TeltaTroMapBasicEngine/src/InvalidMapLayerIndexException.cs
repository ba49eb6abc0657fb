/*
 * An application exception that records an integer layer index, readable afterwards through Index.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidMapLayerIndexException : System.ApplicationException 
	{
		private int _index ;

		public InvalidMapLayerIndexException (int index) 
		{
			_index = index ;
		}

		public int Index
		{
			get
			{
				return _index ;
			}
		}
	}
}
