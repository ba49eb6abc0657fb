/*
 * Exception that carries a CommerceCloudErrorType beside its message and keeps it through runtime
 * serialization: GetObjectData stores it under the key "ErrorType", and the protected constructor
 * reads that key back as an int and casts it to the enum.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Types.AddInBase
{
    /// <summary>
    /// Class for reporting Commerce Cloud exception
    /// </summary>
    [Serializable]
    [MapBasicExclude]
    public class CommerceCloudException : Exception
    {
        public CommerceCloudErrorType ErrorType { get; }



        public CommerceCloudException(string message, CommerceCloudErrorType errorType) : base(message)
        {
            this.ErrorType = errorType;
        }

        protected CommerceCloudException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key must match the one written in GetObjectData; renaming either one alone makes
            // deserialization fail.
            this.ErrorType = (CommerceCloudErrorType) info.GetInt32("ErrorType");
        }

        [SecurityPermissionAttribute( SecurityAction.Demand,SerializationFormatter=true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("ErrorType", this.ErrorType);            
            base.GetObjectData( info, context );
        }
    }
}
