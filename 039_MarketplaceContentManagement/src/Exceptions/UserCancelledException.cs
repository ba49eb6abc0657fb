using System;

namespace MarketplaceContentManagement.Exceptions
{
    /// <summary>
    /// Exception specific to user's request to cancel a download
    /// </summary>
    public class UserCancelledException : Exception
    {
        /// <summary>
        /// Exception specific to user's request to cancel a download
        /// </summary>
        public UserCancelledException()
        { }
    }
}
