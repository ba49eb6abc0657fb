/*
 * An application exception that keeps the expression string it was constructed with, readable
 * through Expression.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidExpressionException : System.ApplicationException 
	{
		private string _expression ;

		public InvalidExpressionException (string expression) 
		{
			_expression = expression ;
		}
	
		public string Expression
		{
			get
			{
				return _expression ;
			}
		}
	}
}
