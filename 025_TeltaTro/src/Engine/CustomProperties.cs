using System;
using System.Runtime.Serialization;
using System.Collections;

namespace TeltaTro.Engine
{
    /// <summary>
    /// A CustomProperties can hold name/value pairs <see cref="string"/>.
    /// </summary>
    /// <remarks>
    /// A CustomProperties is a <see cref="System.Collections.Hashtable"/>.
    /// It is intended to be used by applications for storing application-specific
    /// values.
    /// </remarks>
	[Serializable]
    public class CustomProperties : System.Collections.Hashtable
	{
        /// <summary>
        /// Default constructor for users.
        /// </summary>
		public CustomProperties() { }

        /// <summary>
        /// Constructor for serialization infrastructure.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo">SerializationInfo</see> for Serialization</param>
        /// <param name="context">A <see cref="StreamingContext">StreamingContext</see> for Serialization</param>
        protected CustomProperties(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
