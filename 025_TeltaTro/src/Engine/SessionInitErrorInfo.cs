/*
 * Immutable pair of a session initialisation error code and the exception behind it, if there is
 * one.
 */
using System;

namespace TeltaTro.Engine
{
    public class SessionInitErrorInfo
    {
        private SessionInitError _initError;
        private Exception _exception;

        public SessionInitErrorInfo(SessionInitError initError, Exception exception) : this (initError)
        {
			_exception = exception;
        }
        /// <summary>
        /// This constructor leaves Exception null. The two-argument constructor chains here and
        /// then records the exception.
        /// </summary>
        public SessionInitErrorInfo(SessionInitError initError)
        {
			_initError = initError;
        }

        public SessionInitError SessionInitError
		{
			get
			{
				return _initError;
			}
		}

        public Exception Exception
		{
			get
			{
				return _exception;
			}
		}
	}

}
