using System;
using MarketplaceContentManagement.Properties;

namespace MarketplaceContentManagement.Exceptions
{
    /// <summary>
    /// Exception specific to missing product installation information
    /// </summary>
    public class ClientInstallInfoException : Exception
    {
        /// <summary>
        /// Title of the notification
        /// </summary>
        public string Title { get; } = Resources.Notifications_ClientProductInfo_Title;

        /// <summary>
        /// Exception specific to missing product installation information
        /// </summary>
        /// <param name="innerException">optional inner exception</param>
        public ClientInstallInfoException(Exception innerException = null) :
                base(Resources.ClientInstallInfo_Error, innerException) { }
    }

}
