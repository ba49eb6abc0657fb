using TeltaTro.Types.Data;
using System;

namespace TeltaTro.Types.AddInBase
{
    /// <summary>
    /// An enum value that defines commerce server error types
    /// </summary>
    [Serializable, MapBasicExclude]
    public enum CommerceCloudErrorType
    {
        /// <summary>Unknown error</summary>
        Unknown = 0,
        /// <summary>The server does not recognize this token</summary>
        BadCredentials = 0x02,
        /// <summary>The server hasn't encountered this unknown user before.</summary>
        UnkownUser = 0x04,
        /// <summary>The user isn't subscribed to an application.</summary>
        NoSubscription = 0x08,
    }
}
