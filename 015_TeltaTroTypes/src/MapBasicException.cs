using TeltaTro.Types;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Types
{
    /// <summary>
    /// An exception that occurred while evaluating a SQL script, standard function or expression
    /// </summary>
    [Serializable]
    [MapBasicExclude]
    public class MapBasicException : Exception
    {
        /// <summary>
        /// The error code returned
        /// </summary>
        public int ErrorCode
        {
            // The setter is private, so the code is fixed once the exception is built or
            // deserialized.
            get;
            private set;
        }

        /// <summary>
        /// An error with no code (0).
        /// </summary>
        public MapBasicException(string message)
            : this(message, 0)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the MapBasicException class
        /// </summary>
        /// <param name="message">The long form error message</param>
        /// <param name="errorCode">The short form error code</param>
        public MapBasicException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Standard serialization constructor
        /// </summary>
        /// <param name="info">The serialization info object</param>
        /// <param name="context">The streaming context</param>
        protected MapBasicException(
               SerializationInfo info,
               StreamingContext context) : base(info, context)
        {
            // Reads the same "ErrorCode" key that GetObjectData writes. Renaming one key without
            // the other makes deserialization throw.
            ErrorCode = info.GetInt32("ErrorCode");
        }

        /// <summary>
        /// Standard serialization of this exception object
        /// </summary>
        /// <param name="info">The serialization info object</param>
        /// <param name="context">The streaming context</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info,
                        StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Stored before the base call so the code survives serialization, for example when the
            // exception crosses an app domain.
            info.AddValue("ErrorCode", ErrorCode);

            base.GetObjectData(info, context);
        }
    }
}
