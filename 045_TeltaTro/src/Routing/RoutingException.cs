using System;
using System.Runtime.Serialization;

namespace TeltaTro.Routing
{
	/// <summary> 
    /// The RoutingException is thrown if
    /// there is a problem accessing and/or parsing the return from the RJS.
	/// </summary> 
    [Serializable()] 

    public class RoutingException : System.ApplicationException
    {
        #region Private Members
        /// <summary>
        /// Code stays 0 unless a constructor that takes a code is used. Route uses 5000 when
        /// directions or geometry are missing from the reply.
        /// </summary>
        private readonly int _code;
        #endregion

        #region Public Members
        /// <summary>
        /// Code returned by exception.
        /// </summary>
        public int Code
        {
            get { return _code; }
        }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Constructor which accepts a Message and Code as a parameter
        /// </summary>
        /// <param name="msg"></param> - Message to attach to the exception
        /// <param name="code"></param> - Error code to attach to the exception
        public RoutingException(string msg, int code) : base(msg)
        {
            _code = code;
        }

        /// <summary>
        /// Constructor which accepts a Message as a parameter
        /// </summary>
        /// <param name="msg"></param> - Message to attach to the exception
        public RoutingException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Constructor which accepts a message and an exception, and "wraps"
        /// the exception in the RoutingException
        /// </summary>
        /// <param name="msg"></param> - Message
        /// <param name="e"></param> - Exception to wrap with the RoutingException
        public RoutingException(string msg, Exception e) : base(msg, e)
        {
        }

        /// <summary>
        /// Constructor which accepts a message, code and an exception, and "wraps"
        /// the exception in the RoutingException
        /// </summary>
        /// <param name="msg"></param> - Message
        /// <param name="code"></param> - Error code
        /// <param name="e"></param> - Exception to wrap with the RoutingException
        public RoutingException(string msg, int code, Exception e) : base(msg, e)
        {
            // The wrapped exception becomes InnerException, so connection failures keep their
            // original WebException as the inner exception.
            _code = code;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RoutingException()
        {
        }

        /// <summary>
        /// Special constructor for SerializableInfo members
        /// </summary>
        /// <param name="info"></param> - SerializableInfo object
        /// <param name="context"></param> - Context of the stream
        /// <returns> Nothing</returns>
        protected RoutingException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        #endregion
    }
}
