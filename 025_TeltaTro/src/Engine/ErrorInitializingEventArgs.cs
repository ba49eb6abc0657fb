/*
 * Event data holding a non-null array of session initialisation errors.
 */
using System;

namespace TeltaTro.Engine
{
    public class ErrorInitializingEventArgs : System.EventArgs
    {
		private SessionInitErrorInfo[] _errorList;

		public ErrorInitializingEventArgs(SessionInitErrorInfo[] errorList)
		{
			// Null throws ArgumentException; an empty array is accepted.
			if (errorList == null)
				throw new System.ArgumentException();
            _errorList = errorList;
		}

		public SessionInitErrorInfo[] SessionInitErrors
		{
			get
			{
				return _errorList;
			}
		}

	}
}
