using System;
using TeltaTro.Engine ;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Exception raised by map operations.
	/// </summary>
	public class MapException : System.ApplicationException
	{
		#region Construction
		/// <summary>
		/// Default constructor
		/// </summary>
		public MapException()
			: base()
		{
		}

		/// <summary>
		/// Constructor taking a message and an argument
		/// </summary>
		/// <param name="message">The message to display to the user</param>
		/// <param name="arg">The argument that caused the error</param>
		public MapException(string message, string arg)
			: base(message)
		{
			// The message also goes to the base exception, so Message returns it.
			_strMsg = message;
			// Arg stays null when the default constructor is used.
			_strArg = arg;
		}

		/// <summary>
		/// Constructor taking a message, an argument and an inner exception
		/// </summary>
		/// <param name="message">The message to display to the user</param>
		/// <param name="arg">The argument that caused the error</param>
		/// <param name="inner">the inner Exception</param>
		public MapException(string message, string arg, Exception inner)
			: base(message, inner)
		{
			_strMsg = message;
			_strArg = arg;
		}
		#endregion

		#region Members
		private string _strMsg;
		private string _strArg;

		/// <summary>
		/// The argument that caused the error.
		/// </summary>
		public string Arg
		{
			// Read-only. It is set only through the constructors.
			get
			{
				return _strArg ;
			}
		}
		#endregion
	}
}
